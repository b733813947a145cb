using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using Xunit;
using vl = voucherlib.voucherlib;

namespace VoucherTests
{
    public class EntryTests
    {
        public EntryTests() { Db.Reset(); }

        private static T Box<T>(voucher.voucher f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        private static FAGrid Grid => vl.ListGridDetails[0];
        private static DataRowView Line(int i) => vl.ListDataViews[1][i];

        /// <summary>Types a new line: item, then the other cells, and leaves the line.</summary>
        private static void AddLine(params string[] cells)
        {
            int row = Grid.Rows.Count - 1;
            for (int i = 0; i < cells.Length; i += 2) App.EditCell(Grid, row, cells[i], cells[i + 1]);
            Grid.Select(1, 1);
        }

        [Fact]
        public void NewVoucherIsEnteredAndSavedWithItsLinesPosted()
        {
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("New");
                Assert.Equal('A', vl.M_MODE);
                Assert.Equal("1", vl.drvPh["so_ct"]);
                Assert.Equal(DateTime.Today, vl.drvPh["ngay_ct"]);
                Assert.Equal("VND", vl.drvPh["ma_nt"]);
                Assert.Equal(1m, vl.drvPh["ty_gia"]);
                Assert.Equal("CTY", vl.drvPh["ma_dvcs"]);
                Assert.True(f.txtMa_Gd.Focused);
                App.Type(f.txtMa_Gd, "1");
                Assert.Equal("Yêu cầu mua hàng", vl.drvPh["ten_gd"]);
                App.Type(f.txtMa_Kh, "NCC01");
                Assert.Equal("Nhà cung cấp 1", vl.drvPh["ten_kh"]);
                Assert.Equal("Hà Nội", vl.drvPh["dia_chi"]);
                AddLine("ma_vt", "VT02", "so_luong", "3", "gia_nt0", "1000");
                Assert.Equal(1, vl.ListDataViews[1].Count);
                Assert.Equal("HOP", Line(0)["dvt"]);
                Assert.Equal(12m, Line(0)["he_so"]);
                Assert.Equal(36m, Line(0)["so_luong1"]);
                Assert.Equal(3000m, Line(0)["tien_nt0"]);
                Assert.Equal((short)-32768, Line(0)["ln"]);
                Assert.Equal(3000m, FA.Global.Public.Get_Decimal(vl.drvPh["t_tt"]));
                App.Click("Save");
                Assert.Equal('U', vl.M_MODE);
            });
            DataTable ph = Db.Query("SELECT * FROM ph67");
            Assert.Equal(1, ph.Rows.Count);
            Assert.Equal("NCC01", ph.Rows[0]["ma_kh"]);
            Assert.Equal("0", ph.Rows[0]["status"]);
            Assert.Equal(1, ph.Rows[0]["user_id2"]);
            Assert.Equal(3000m, ph.Rows[0]["t_tt"]);
            DataTable ct = Db.Query("SELECT * FROM ct67");
            Assert.Equal("1", ct.Rows[0]["so_ct"]);
            Assert.Equal("VT02", ct.Rows[0]["ma_vt"]);
            Assert.Equal("1", Db.Scalar("SELECT so_ct FROM dmct WHERE ma_ct = 'RQ2'"));
        }
    }
}
