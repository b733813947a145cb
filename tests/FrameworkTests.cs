/*
 * Exercises FA.Data.Table directly, without the form. One test reads ph67 with a filter, an order,
 * a row limit and a joined name. The other saves a mix of changed, deleted and added ct67 rows and
 * reads them back through Db.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace VoucherTests
{
    /// <summary>Rules of the framework the jobs rest on: reading and writing tables.</summary>
    public class FrameworkTests
    {
        /// <summary>
        /// The tables are used without running the program, so the connection and the public state
        /// are created here, after the reset.
        /// </summary>
        public FrameworkTests()
        {
            Db.Reset();
            FA.Global.Public.CreateConnection();
            FA.Global.Public.CreatePublic();
        }

        [Fact]
        public void ReadAppliesTheFilterAndRowLimitBeforeTheLookUpJoins()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 2), ma_kh: "NCC02", lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("RQ2C", "000003", new DateTime(2026, 12, 3), lines: new object[] { "VT01", 1, 1 });
            // Only RQ2A and RQ2C have NCC01. Ordered newest first and cut to one row, RQ2C is
            // left, and it still carries ten_kh from dmkh.
            FA.Data.Table t = new FA.Data.Table("ph67") { Where = "ma_kh = 'NCC01'", Order = "ngay_ct DESC", First = 1 };
            t.SetDataRelation("ten_kh", "ten_kh", "dmkh", "ma_kh", "dmkh", "ma_kh", "ph67", null, null, false);
            DataTable dt = t.ReadData();
            Assert.Equal("ph67", dt.TableName);
            Assert.Equal("RQ2C", Assert.Single(dt.Rows.Cast<DataRow>())["stt_rec"]);
            Assert.Equal("Nhà cung cấp 1", dt.Rows[0]["ten_kh"]);
        }

        [Fact]
        public void SaveWritesOwnColumnsByKeyAndANullGoesBackToTheDefault()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 1, 1, "VT02", 2, 2 });
            FA.Data.Table t = new FA.Data.Table("ct67");
            t.SetDataRelation("ten_vt", "ten_vt", "dmvt", "ma_vt", "dmvt", "ma_vt", "ct67", null, null, false);
            DataTable dt = t.ReadData();
            // Key on stt_rec and ln, the pair Db.AddVoucher numbers lines with.
            dt.PrimaryKey = new[] { dt.Columns["stt_rec"], dt.Columns["ln"] };
            // Row 0 gets a null ma_kh, an edited ln and a value in the joined ten_vt. Row 1 is
            // deleted and a VT03 line is added, so three changes give AffectedRecords 3.
            dt.Rows[0]["ma_kho"] = DBNull.Value;
            dt.Rows[0]["ln"] = (short)0;
            dt.Rows[0]["ten_vt"] = "not a column of ct67";
            dt.Rows[1].Delete();
            DataRow added = dt.NewRow();
            added["stt_rec"] = "RQ2A";
            added["ln"] = (short)256;
            added["ma_vt"] = "VT03";
            dt.Rows.Add(added);
            t.SaveData(dt.GetChanges());
            Assert.Null(t.Exception);
            Assert.Equal(3, t.AffectedRecords);
            // Two rows remain. VT01 reads back an empty ma_kho for the null, and VT03 reads back
            // he_so 1, though it was never set.
            DataTable saved = Db.Query("SELECT ln, ma_vt, ma_kho, he_so FROM ct67 ORDER BY ln");
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal("VT01", saved.Rows[0]["ma_vt"]);
            Assert.Equal("", saved.Rows[0]["ma_kho"]);
            Assert.Equal("VT03", saved.Rows[1]["ma_vt"]);
            Assert.Equal(1m, saved.Rows[1]["he_so"]);
        }
    }
}
