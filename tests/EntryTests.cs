/*
 * Drives the request voucher form end to end through App and Db. Each test seeds saved requests
 * with Db.AddVoucher and runs the program with App.Run. Inside the body it clicks toolbar buttons,
 * types into boxes and grid cells, and queues answers with App.Answer or App.Expect in the order
 * the dialogs will open. Assertions read the form's state through the static voucherlib members:
 * the mode, the header row, the header view at ListDataViews[0] and the line view at
 * ListDataViews[1]. After Run returns, when the program has ended, they read the stored rows back
 * from ph67, ct67 and dmct.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from the reset catalogue
        /// and empty voucher tables. The database and the voucherlib statics are shared, which is
        /// why the assembly turns test parallelization off.
        /// </summary>
        public EntryTests() { Db.Reset(); }

        /// <summary>
        /// Searches the whole control tree of the form. If no control has the name, [0] throws, and
        /// a control of another type throws on the cast.
        /// </summary>
        private static T Box<T>(voucher.voucher f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        private static FAGrid Grid => vl.ListGridDetails[0];
        /// <summary>
        /// i counts from 0 in the line view, while EditCell counts grid rows from 1, so grid row 1
        /// is Line(0).
        /// </summary>
        private static DataRowView Line(int i) => vl.ListDataViews[1][i];

        /// <summary>Types a new line: item, then the other cells, and leaves the line.</summary>
        private static void AddLine(params string[] cells)
        {
            // The last grid row is the new-row line, so the cells typed there make a new line.
            int row = Grid.Rows.Count - 1;
            // cells holds column/value pairs; an odd count throws on cells[i + 1].
            for (int i = 0; i < cells.Length; i += 2) App.EditCell(Grid, row, cells[i], cells[i + 1]);
            // Moving the cursor to the first line leaves the typed line, as a user would, before
            // the next line starts at the new last row.
            Grid.Select(1, 1);
        }

        [Fact]
        public void NewVoucherIsEnteredAndSavedWithItsLinesPosted()
        {
            Db.AddVoucher("RQ2A", "RQ0001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2B", "RQ0002", new DateTime(2026, 12, 5), lines: new object[] { "VT01", 1, 1000 });
            // The dmct counter is set to RQ0009, so the new voucher must get RQ0010, on the form
            // and in dmct after saving. The two saved requests, dated 1 and 5 December, are its
            // neighbours.
            Db.Exec("UPDATE dmct SET so_ct = 'RQ0009' WHERE ma_ct = 'RQ2'");
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("New");
                // New puts the form into add mode 'A' and fills the header defaults checked below;
                // focus starts on the transaction code box.
                Assert.Equal('A', vl.M_MODE);
                Assert.Equal("RQ0010", vl.drvPh["so_ct"]);
                Assert.Equal(DateTime.Today, vl.drvPh["ngay_ct"]);
                Assert.Equal("VND", vl.drvPh["ma_nt"]);
                Assert.Equal(1m, vl.drvPh["ty_gia"]);
                Assert.Equal("CTY", vl.drvPh["ma_dvcs"]);
                Assert.True(f.txtMa_Gd.Focused);
                // Each Type leaves its box, so validation runs. The names asserted after it are
                // lookups: the NCC01 name and address come from the dmkh row that Db.Reset seeds.
                App.Type(f.txtMa_Gd, "1");
                Assert.Equal("Yêu cầu mua hàng", vl.drvPh["ten_gd"]);
                App.Type(f.txtMa_Kh, "NCC01");
                Assert.Equal("Nhà cung cấp 1", vl.drvPh["ten_kh"]);
                Assert.Equal("Hà Nội", vl.drvPh["dia_chi"]);
                // A date that moves the new voucher among the loaded ones.
                App.Type(Box<FADateTime>(f, "txtNgay_Ct"), "03/12/2026");
                Assert.Equal(new DateTime(2026, 12, 3), vl.drvPh["ngay_ct"]);
                // Worked line: 3 of VT02 at 16777217 each. VT02's unit HOP converts at 12 in
                // dmqddvt, so so_luong1 = 3 × 12 = 36 and tien_nt0 = 3 × 16777217 = 50331651.
                AddLine("ma_vt", "VT02", "so_luong", "3", "gia_nt0", "16777217");
                AddLine("ma_vt", "VT01", "so_luong", "2");
                // Enter on the new-row line adds the line and goes down to the next new-row line.
                App.EditCell(Grid, Grid.Rows.Count - 1, "ma_vt", "VT01", Keys.Enter);
                Assert.Equal(Grid.Rows.Count - 1, Grid.Row);
                // Rows.Count - 2 is now the line that Enter just made; giving it a quantity
                // completes the third line.
                App.EditCell(Grid, Grid.Rows.Count - 2, "so_luong", "1");
                Assert.Equal(3, vl.ListDataViews[1].Count);
                Assert.Equal("HOP", Line(0)["dvt"]);
                Assert.Equal(12m, Line(0)["he_so"]);
                Assert.Equal(36m, Line(0)["so_luong1"]);
                Assert.Equal(50331651m, Line(0)["tien_nt0"]);
                // The first line gets ln -32768, the same numbering Db.AddVoucher uses (-32768 +
                // 256 per line).
                Assert.Equal((short)-32768, Line(0)["ln"]);
                // Only the VT02 line has a price, so the header total equals its amount.
                Assert.Equal(50331651m, FA.Global.Public.Get_Decimal(vl.drvPh["t_tt"]));
                // After a successful save the form is back in mode 'U'.
                App.Click("Save");
                Assert.Equal('U', vl.M_MODE);
            });
            // Exactly one header is stored under the new number. It has status '0' and user_id2 1,
            // the only user Db.Reset leaves in users.
            DataTable ph = Db.Query("SELECT * FROM ph67 WHERE so_ct = 'RQ0010'");
            Assert.Equal(1, ph.Rows.Count);
            Assert.Equal("NCC01", ph.Rows[0]["ma_kh"]);
            Assert.Equal("0", ph.Rows[0]["status"]);
            Assert.Equal(1, ph.Rows[0]["user_id2"]);
            Assert.Equal(50331651m, ph.Rows[0]["t_tt"]);
            // The neighbouring voucher RQ2B keeps its own total.
            Assert.Equal(1000m, Db.Scalar("SELECT t_tt FROM ph67 WHERE stt_rec = 'RQ2B'"));
            DataTable ct = Db.Query("SELECT * FROM ct67 WHERE stt_rec = @p0 ORDER BY ln", ph.Rows[0]["stt_rec"]);
            // The lines are stored in entry order by ln, and each carries the header's number.
            Assert.Equal("VT02 VT01 VT01", string.Join(" ", ct.Rows.Cast<DataRow>().Select(r => r["ma_vt"])));
            Assert.Equal("RQ0010", ct.Rows[0]["so_ct"]);
            Assert.Equal("VT02", ct.Rows[0]["ma_vt"]);
            Assert.Equal("RQ0010", Db.Scalar("SELECT so_ct FROM dmct WHERE ma_ct = 'RQ2'"));
        }
    
        [Fact]
        public void SaveIsStoppedByABlankFieldAnUnknownAccountOrAnApprovalAboveTheRequestAndAFailedSavePostsNothing()
        {
            // One saved request holds 2 × VT01 at 1000. Each Save below is refused by one rule and
            // answered with OK, and the captured text names the rule.
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("Edit");
                f.txtMa_Kh.Value = "";
                var blank = App.Answer(DialogResult.OK);
                App.Click("Save");
                Assert.Equal("Chưa nhập: Ma_Kh", blank.Single());
                f.txtMa_Kh.Value = "NCC01";
                // Editing the line view directly: a blank stock account on VT01 must stop the
                // save.
                Line(0)["tk_vt"] = "";
                var account = App.Answer(DialogResult.OK);
                App.Click("Save");
                Assert.Equal("Vật tư VT01 chưa có tài khoản kho", account.Single());
                Line(0)["tk_vt"] = "152";
                // An approved 3 against a requested 2 is refused, and the form stays in edit mode
                // 'E'.
                Line(0)["sl_duyet"] = 3m;
                var approved = App.Answer(DialogResult.OK);
                App.Click("Save");
                Assert.Equal("Số lượng duyệt lớn hơn số lượng yêu cầu!", approved.Single());
                Assert.Equal('E', vl.M_MODE);
                // A line the database refuses: the save fails and the header's new date is not posted to the lines.
                Line(0)["sl_duyet"] = 0m;
                App.Type(Box<FADateTime>(f, "txtNgay_Ct"), "05/12/2026");
                // Grid row 1 is Line(0). The warehouse code typed here is the value the database
                // refuses, and the resulting message starts with the save-error prefix.
                App.EditCell(Grid, 1, "ma_kho", "KHO-QUA-DAI-12345678");
                var failed = App.Answer(DialogResult.OK);
                App.Click("Save");
                Assert.StartsWith("Lỗi khi lưu: ", failed.Single());
            });
            // After the program ends, ct67 still has the first date, no approval and account 152.
            // None of the refused attempts, nor the failed save, wrote the line.
            Assert.Equal(new DateTime(2026, 12, 1), Db.Scalar("SELECT ngay_ct FROM ct67"));
            Assert.Equal(0m, Db.Scalar("SELECT sl_duyet FROM ct67"));
            Assert.Equal("152", Db.Scalar("SELECT tk_vt FROM ct67"));
        }

        [Fact]
        public void EditIsRefusedWhenALaterDocumentRefersToTheVoucher()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            // A ctlvc row whose stt_rec_rq names RQ2A is the later document. Edit is answered by
            // one message, the form stays in 'U' and the supplier box stays disabled.
            Db.Exec("INSERT INTO ctlvc (stt_rec, ln, stt_rec_rq) VALUES ('LVC1', 1, 'RQ2A')");
            App.Run(new[] { "RQ2" }, f =>
            {
                var msg = App.Answer(DialogResult.OK);
                App.Click("Edit");
                Assert.StartsWith("YC: Da co phieu xuat tra lai NCC", msg.Single());
                Assert.Equal('U', vl.M_MODE);
                Assert.False(f.txtMa_Kh.Enabled);
            });
        }

        [Fact]
        public void DeleteAsksThenRemovesTheHeaderAndItsLinesUnlessAnIssueRefersToIt()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000, "VT02", 1, 5 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 2), lines: new object[] { "VT01", 1, 1000 });
            // ct66 refers to RQ2B, the voucher the form opens on. The first Delete is therefore
            // refused with one OK message and asks nothing.
            Db.Exec("INSERT INTO ct66 (stt_rec, ln, stt_rec_px, ma_vt, so_luong) VALUES ('RQ2B', 1, 'PX1', 'VT01', 1)");
            App.Run(new[] { "RQ2" }, f =>
            {
                var refused = App.Answer(DialogResult.OK);
                App.Click("Delete");
                Assert.Equal("Đã có phiếu xuất đổi, trả. Không thể sửa xóa!", refused.Single());
                // Next moves to RQ2A. Its Delete asks first and is answered Yes; afterwards one
                // voucher stays loaded and the form shows RQ2B.
                App.Click("Next");
                App.Answer(DialogResult.Yes);
                App.Click("Delete");
                Assert.Equal(1, vl.ListDataViews[0].Count);
                Assert.Equal("RQ2B", vl.curVoucherID);
            });
            // RQ2A's header and both of its lines are gone; only RQ2B's single line is left in
            // ct67.
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM ph67 WHERE stt_rec = 'RQ2A'"));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM ct67 WHERE stt_rec = 'RQ2A'"));
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM ct67"));
        }

        [Fact]
        public void CancelPutsBackTheStoredValuesAndAddedLines()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 5), lines: new object[] { "VT01", 1, 1000 });
            App.Run(new[] { "RQ2" }, f =>
            {
                // Next moves from RQ2B to RQ2A, the voucher that the second Cancel must return to.
                App.Click("Next");
                App.Click("Edit");
                App.Type(Box<FATextBox>(f, "txtDien_giai"), "changed");
                AddLine("ma_vt", "VT01", "so_luong", "5");
                Assert.Equal(2, vl.ListDataViews[1].Count);
                // Cancel drops both the typed description and the added line. The view, the box
                // and the total quantity show the stored values again, and the data set holds no
                // changes.
                App.Click("Cancel");
                Assert.Equal('U', vl.M_MODE);
                Assert.Equal("", vl.drvPh["dien_giai"]);
                Assert.Equal("", Box<FATextBox>(f, "txtDien_giai").Text);
                Assert.Equal(0m, FA.Global.Public.Get_Decimal(Box<FANumeric>(f, "txtT_So_Luong").Value));
                Assert.Equal(1, vl.ListDataViews[1].Count);
                Assert.False(vl.dsVoucher.HasChanges());
                // A new voucher gets one line left behind and one typed on the new-row line.
                // Cancel drops the voucher and both lines, leaving RQ2A, two loaded vouchers and
                // RQ2A's one line.
                App.Click("New");
                App.Type(f.txtMa_Gd, "1");
                AddLine("ma_vt", "VT01");
                App.EditCell(Grid, Grid.Rows.Count - 1, "ma_vt", "VT02");
                App.Click("Cancel");
                Assert.Equal("RQ2A", vl.curVoucherID);
                Assert.Equal(2, vl.ListDataViews[0].Count);
                Assert.Equal(1, vl.ListDataViews[1].Count);
                Assert.Null(vl.dsVoucher.GetChanges(DataRowState.Added));
            });
        }

        [Fact]
        public void ApprovalActionsApproveOrRejectEveryLineAndSetTheStatusOnSave()
        {
            // Two lines request 2 and 4.
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000, "VT02", 4, 10 });
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("Edit");
                var action = Box<FACombo>(f, "cboAction");
                // Item 6 of the action combo clears sl_duyet on every line. Item 2 then copies
                // each requested quantity into sl_duyet and sets app_yn_i to 1.
                action.SelectedIndex = 6;
                Assert.All(Enumerable.Range(0, 2), i => Assert.Equal(0m, FA.Global.Public.Get_Decimal(Line(i)["sl_duyet"])));
                action.SelectedIndex = 2;
                Assert.Equal(2m, Line(0)["sl_duyet"]);
                Assert.Equal(4m, Line(1)["sl_duyet"]);
                Assert.Equal(1, FA.Global.Public.Get_Int(Line(1)["app_yn_i"]));
                // Save sets the status box to '2'. Afterwards the header and the lines are stored
                // with status '2', and the approvals sum to 2 + 4 = 6.
                App.Click("Save");
                Assert.Equal("2", Box<FACombo>(f, "txtStatus").Value);
            });
            Assert.Equal("2", Db.Scalar("SELECT status FROM ph67"));
            Assert.Equal("2", Db.Scalar("SELECT max(status) FROM ct67"));
            Assert.Equal(6m, Db.Scalar("SELECT sum(sl_duyet) FROM ct67"));
            // Opened again with an approval lowered: Edit then Save changes no line.
            Db.Exec("UPDATE ct67 SET sl_duyet = 2 WHERE ma_vt = 'VT02'");
            // VT02's approval is lowered to 2 in the database. Edit then Save, with no action
            // chosen, keeps it: the sum is 2 + 2 = 4 and the status stays '2'.
            App.Run(new[] { "RQ2" }, f => { App.Click("Edit"); App.Click("Save"); });
            Assert.Equal(4m, Db.Scalar("SELECT sum(sl_duyet) FROM ct67"));
            Assert.Equal("2", Db.Scalar("SELECT status FROM ph67"));
        }

        [Fact]
        public void LineRulesConvertUnitsAndComputeTaxDiscountAndDeliveryDates()
        {
            // Line(0) is VT02 (2 at 1000) and Line(1) is VT01 (1 at 10). VT02 is then set to boxes
            // of 12, so so_luong1 = 2 × 12 = 24.
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT02", 2, 1000, "VT01", 1, 10 });
            Db.Exec("UPDATE ct67 SET dvt = 'HOP', he_so = 12, so_luong1 = 24 WHERE ma_vt = 'VT02'");
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("Edit");
                // The lines show their definition (in VND the base-currency columns give way to the foreign ones); Tab visits them in that order.
                string[] shown = App.Defined("ct67").Except(new[] { "gia0", "tien0", "ck", "thue" }).ToArray();
                Assert.Equal(shown, App.Shown(Grid));
                Assert.Equal("Duyệt", Grid.Cols["app_yn_i"].Caption);
                Grid.Select(1, 1);
                // Starting at row 1, each Tab must land on the next shown column. The tuple
                // compares the row and the column name at every step.
                for (int i = 0; i < shown.Length; i++, App.Key(Grid, Keys.Tab)) Assert.Equal((1, shown[i]), (Grid.Row, Grid.Cols[Grid.Col].Name));
                // THUNG converts at 24 in dmqddvt, so he_so becomes 24 and so_luong1 becomes 2 ×
                // 24 = 48.
                App.EditCell(Grid, 1, "dvt", "THUNG");
                Assert.Equal(24m, Line(0)["he_so"]);
                Assert.Equal(48m, Line(0)["so_luong1"]);
                // Entering the converted quantity works backwards: 72 / 24 = 3 gives so_luong, and
                // 3 × 1000 = 3000 gives the amount.
                App.EditCell(Grid, 1, "so_luong1", "72");
                Assert.Equal(3m, Line(0)["so_luong"]);
                Assert.Equal(3000m, Line(0)["tien_nt0"]);
                // T10 has rate 10 and account 1331 in dmthue, so the tax is 10% × 3000 = 300.
                App.EditCell(Grid, 1, "ma_thue", "T10");
                Assert.Equal(300m, Line(0)["thue_nt"]);
                Assert.Equal("1331", Line(0)["tk_thue"]);
                // CK5 is 5%, so the discount is 5% × 3000 = 150. The header total is (3000 + 300 -
                // 150) plus the VT01 line's 10, which makes 3160.
                App.EditCell(Grid, 1, "ma_ck", "CK5");
                Assert.Equal(150m, Line(0)["ck_nt"]);
                Assert.Equal(3160m, FA.Global.Public.Get_Decimal(vl.drvPh["t_tt"]));
                // The date typed on the first line raises a question. Once it is answered Yes, the
                // second line holds the same date.
                App.Answer(DialogResult.Yes);
                App.EditCell(Grid, 1, "ngay_tra_hang", "20/12/2026");
                Assert.Equal(new DateTime(2026, 12, 20), Line(1)["ngay_tra_hang"]);
                // A third line gets ln -32768 + 2 × 256 = -32256, and today as its delivery date.
                AddLine("ma_vt", "VT01");
                Assert.Equal((short)-32256, Line(2)["ln"]);
                Assert.Equal(DateTime.Today, ((DateTime)Line(2)["ngay_tra_hang"]).Date);
                // An item without a conversion: the factor counts as 1.
                App.EditCell(Grid, 2, "ma_vt", "VT03");
                Assert.Equal((1m, 1m), (Line(1)["he_so"], Line(1)["so_luong1"]));
            });
        }

        [Fact]
        public void CurrencyChangeSetsTheRateAndHeaderLookUpsFillNames()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            // The line's foreign price 2 and amount 4 are the values the rate multiplies.
            Db.Exec("UPDATE ct67 SET gia_nt0 = 2, tien_nt0 = 4");
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("Edit");
                App.Type(Box<FATextBox>(f, "txtMa_Nt"), "USD");
                Assert.Equal("USD", vl.Ma_Nt);
                // With USD the rate box is enabled. Rate 25000 gives gia0 = 2 × 25000 = 50000,
                // tien0 = 4 × 25000 = 100000, and the same header base total.
                var rate = Box<FANumeric>(f, "txtTy_Gia");
                Assert.True(rate.Enabled);
                App.Type(rate, "25000");
                Assert.Equal(25000m, vl.drvPh["ty_gia"]);
                Assert.Equal(50000m, FA.Global.Public.Get_Decimal(Line(0)["gia0"]));
                Assert.Equal(100000m, FA.Global.Public.Get_Decimal(Line(0)["tien0"]));
                Assert.Equal(100000m, FA.Global.Public.Get_Decimal(vl.drvPh["t_tien0"]));
                // Back in VND the rate returns to 1 and the box is disabled again.
                App.Type(Box<FATextBox>(f, "txtMa_Nt"), "VND");
                Assert.Equal(1m, vl.drvPh["ty_gia"]);
                Assert.False(rate.Enabled);
                App.Type(f.txtMa_nvyc, "NV01");
                Assert.Equal("Nhân viên 1", vl.drvPh["ten_nvyc"]);
                // Province HN, then district HN01, fill so_km with 12 from the dmhuyen row that
                // Db.Reset seeds.
                App.Type(f.txtMa_tinh, "HN");
                App.Type(f.txtMa_huyen, "HN01");
                Assert.Equal(12m, vl.drvPh["so_km"]);
            });
        }

        [Fact]
        public void ViewListsTheLoadedVouchersAndMovesToTheChosenOne()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 2), lines: new object[] { "VT01", 2, 1000 });
            App.Run(new[] { "RQ2" }, f =>
            {
                // This handler is queued before View opens the modal look-up. It selects row 2 in
                // the so_ct column and presses Enter, after which the form must show RQ2A.
                App.Expect<FA.Form.frmLookUp>(v => { v.grid.Select(2, v.grid.Cols["so_ct"].Index); App.Key(v.grid, Keys.Enter); });
                App.Click("View");
                Assert.Equal("RQ2A", vl.curVoucherID);
            });
        }
    }
}
