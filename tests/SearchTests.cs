/*
 * Checks the RQ2 search dialog. Each queued answer empties the dialog's boxes, fills the named
 * ones and presses OK; where several vouchers match, a queued lookup answer picks one. Answers are
 * taken in queue order, one per Search click, so the list of expected results lines up with the
 * Search calls before Run. Loaded gives the sorted ids of the loaded headers, and curVoucherID is
 * the voucher on display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using vl = voucherlib.voucherlib;

namespace VoucherTests
{
    public class SearchTests
    {
        public SearchTests() { Db.Reset(); }

        private static readonly string[] Boxes = { "txtSo_Ct1", "txtSo_Ct2", "txtNgay_Lct1", "txtNgay_Lct2", "txtT_Tt1", "txtT_Tt2",
            "txtMa_Nt", "txtMa_Kh", "txtMa_Vt", "txtMa_Kho" };

        /// <summary>Queues the answer to the search form: the given boxes filled (the others emptied), then OK.</summary>
        private static void Search(params object[] boxValues)
        {
            App.Expect<voucher.search>(d =>
            {
                // Every box is emptied to DBNull first so that only the boxes named for this
                // answer filter. txtStatus "*" lets B (status "3") and D (status "0") match, which
                // status "1" excludes.
                foreach (string b in Boxes) SetValue(d, b, null);
                SetValue(d, "txtStatus", "*");
                for (int i = 0; i < boxValues.Length; i += 2) SetValue(d, (string)boxValues[i], boxValues[i + 1]);
                ((Button)d.Controls.Find("cmdOk", true)[0]).PerformClick();
            });
        }

        private static void SetValue(Form d, string box, object value)
        {
            Control c = d.Controls.Find(box, true)[0];
            Type t = c.GetType();
            while (t.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
            t.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(c, value ?? DBNull.Value);
        }

        /// <summary>
        /// Ids are sorted, so the result does not depend on the order of the loaded list.
        /// </summary>
        private static string Loaded() => string.Join(",", vl.ListDataViews[0].Cast<System.Data.DataRowView>().Select(r => (string)r["stt_rec"]).OrderBy(s => s));

        /// <summary>Several matches open the list (newest first); the given row is chosen. The list hides
        /// column 1 (stt_rec), so the row is selected in the so_ct column.</summary>
        private static void Choose(int row) => App.Expect<FA.Form.frmLookUp>(d => { d.grid.Select(row, d.grid.Cols["so_ct"].Index); d.DialogResult = DialogResult.OK; });

        [Fact]
        public void EachFilterNarrowsTheLoadedVouchersAndNoMatchKeepsThem()
        {
            // Numbers of different widths: the range 9..12 holds 9 and 12 only when both sides are padded.
            Db.AddVoucher("A", "8", new DateTime(2026, 1, 5), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("B", "9", new DateTime(2026, 2, 10), ma_kh: "NCC02", status: "3", lines: new object[] { "VT02", 1, 500 });
            Db.AddVoucher("C", "12", new DateTime(2026, 3, 15), lines: new object[] { "VT03", 3, 3000 });
            Db.AddVoucher("D", "100", new DateTime(2026, 4, 20), ma_kh: "NCC02", status: "0", lines: new object[] { "VT01", 1, 100 });
            // C is in USD. B's lines are in warehouse K2 and all other lines are in K1.
            Db.Exec("UPDATE ph67 SET ma_nt = 'USD' WHERE stt_rec = 'C'; UPDATE ct67 SET ma_kho = CASE WHEN stt_rec = 'B' THEN 'K2' ELSE 'K1' END");

            // The range 9..12 matches B and C. Newest first puts C at row 1, so Choose(2) picks B.
            Search("txtSo_Ct1", "9", "txtSo_Ct2", "12"); Choose(2);
            Search("txtNgay_Lct1", new DateTime(2026, 3, 1), "txtNgay_Lct2", new DateTime(2026, 4, 30)); Choose(1);
            // The totals are A 2000, B 500, C 9000 and D 100, so 500..2000 gives A and B.
            Search("txtT_Tt1", 500m, "txtT_Tt2", 2000m); Choose(1);
            // Only C is in USD; a single match opens no list.
            Search("txtMa_Nt", "USD");
            Search("txtMa_Kh", "NCC02"); Choose(1);
            Search("txtMa_Vt", "VT01"); Choose(1);
            Search("txtMa_Kho", "K2");
            Search("txtStatus", "1"); Choose(1);
            // VT02 exists only in B, which is in K2, so nothing matches. The message is answered,
            // and A and C stay loaded.
            Search("txtMa_Vt", "VT02", "txtMa_Kho", "K1");
            List<string> none = App.Answer(DialogResult.OK);
            // The list cancelled: the form shows the first match with its lines.
            Search("txtMa_Vt", "VT01"); App.Expect<FA.Form.frmLookUp>(d => d.DialogResult = DialogResult.Cancel);

            App.Run(new[] { "RQ2" }, f =>
            {
                Assert.Equal("A,B,C,D", Loaded());
                var got = new List<string>();
                for (int i = 0; i < 10; i++)
                {
                    App.Click("Search");
                    got.Add(Loaded() + ">" + vl.curVoucherID);
                }
                Assert.Equal(new[] { "B,C>B", "C,D>D", "A,B>B", "C>C", "B,D>D", "A,D>D", "B>B", "A,C>C", "A,C>C", "A,D>D" }, got);
                Assert.Equal("100", f.Controls.Find("txtSo_Ct", true)[0].Text.Trim());
                Assert.Equal(1, vl.ListDataViews[1].Count);
                // The status bar shows voucher 1 of the 2 loaded.
                Assert.Equal("1/2", vl.vlib.sbVoucher.Panels[1].Text);
            });
            Assert.Equal("Không tìm thấy dữ liệu thỏa mãn điều kiện", none.Single());
        }

        [Fact]
        public void AUserWithoutTheReadRightFindsOnlyTheirOwnVouchersInTheirUnits()
        {
            // User nv is not an admin, holds only the edit right on PORequest2 and may use units
            // CTY and CN2.
            Db.Exec(@"INSERT INTO users (user_id, user_name, password, is_admin, ma_dvcs, dvcs_rights) VALUES (2, 'nv', 'pw', 0, 'CTY', 'CTY,CN2');
                INSERT INTO user_rights VALUES (2, 'PORequest2', 'edit')");
            Db.AddVoucher("A", "1", new DateTime(2026, 1, 1), user: 1, lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("B", "2", new DateTime(2026, 1, 2), user: 2, lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("C", "3", new DateTime(2026, 1, 3), ma_dvcs: "CN2", user: 2, lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("D", "4", new DateTime(2026, 1, 4), ma_dvcs: "CN3", user: 2, lines: new object[] { "VT01", 1, 1 });
            App.Expect<voucher.search>(d =>
            {
                Control own = d.Controls.Find("txtLoc_NSD", true)[0];
                // The own-vouchers box is forced to 1 and cannot be changed.
                Assert.False(own.Enabled);
                Assert.Equal("1", own.Text);
                // Clearing the unit box widens the search past the current unit.
                SetValue(d, "txtMa_dvcs", null);
                ((Button)d.Controls.Find("cmdOk", true)[0]).PerformClick();
            });
            Choose(1);
            App.Run(new[] { "RQ2" }, f =>
            {
                // At start only nv's voucher in CTY is loaded; A belongs to user 1.
                Assert.Equal("B", Loaded());
                App.Click("Search");
                // C in CN2 now joins. D stays out, because CN3 is not one of nv's units.
                Assert.Equal("B,C", Loaded());
            }, "nv", "pw");
        }
    }
}
