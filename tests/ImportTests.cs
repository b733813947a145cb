/*
 * Drives the RQ2 request voucher through its import menu commands against source rows each test
 * inserts, then checks the imported lines, their computed amounts and the ct67 rows Save writes.
 * Each test seeds the database and queues answers for the dialogs the command will open with
 * App.Expect, then runs the program and clicks buttons and menu items inside App.Run. The
 * constructor resets the database and the static ProcessData and frmList state, because static
 * fields keep their values from one test to the next in the same process. The helpers send window
 * messages or call protected key handlers, so the grids' own input handling runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using Processlib;
using Xunit;
using vl = voucherlib.voucherlib;

namespace VoucherTests
{
    /// <summary>The five import commands of the voucher menu, each run on source documents inserted here.</summary>
    public class ImportTests
    {
        /// <summary>
        /// Shared voucher date: PR1 and AddReceipt date their source documents on it, and Retail
        /// dates its sale one day earlier.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        public ImportTests()
        {
            Db.Reset();
            // A fresh program starts with these import settings (they are static).
            ProcessData.List2Browse = ProcessData.AutoSelectCt = ProcessData.FormFilter = ProcessData.Ma_Kh_Visible = false;
            ProcessData.MultiSelect = true;
            // frmList.dv and drv are static as well, so clearing them keeps a view left by an
            // earlier test out of this one.
            frmList.dv = null;
            frmList.drv = null;
        }

        private static decimal D(object v) => FA.Global.Public.Get_Decimal(v);
        private static string S(object v) => FA.Global.Public.Get_String(v).Trim();
        /// <summary>
        /// Row i of the voucher's detail view; the loaded headers are at ListDataViews[0] and the
        /// lines at [1].
        /// </summary>
        private static DataRowView Line(int i) => vl.ListDataViews[1][i];

        [Fact]
        public void PR1()
        {
            // Both requests start with one line. The assert inside Run expects RQ2B to be the
            // voucher shown first.
            Db.AddVoucher("RQ2A", "000001", Day, lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("RQ2B", "000002", Day, lines: new object[] { "VT01", 1, 1 });
            // PR1A of supplier NCC01 has two lines. Line -32768 is 10 VT02 in boxes (HOP) at 1000,
            // with discount code CK5 at 5% and tax T10 at 10%.
            Db.Exec("INSERT INTO ph77 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, ma_kh, dia_chi, ma_nt, ty_gia, status) VALUES ('PR1A', 'PR1', 'CTY', 'PR0001', @p0, 'NCC01', 'Hà Nội', 'VND', 1, '1')", Day);
            Db.Exec(@"INSERT INTO ct77 (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, ma_kho, so_luong, gia_mua_nt, gia_mua, ma_thue, thue_suat, ma_ck, pt_ck, po_khsx, dau_tuan, tk_vt)
                VALUES ('PR1A', -32768, 'PR0001', @p0, 'VT02', 'HOP', 'K2', 10, 1000, 1000, 'T10', 10, 'CK5', 5, 'PO1', 'W1', '152'),
                       ('PR1A', -32512, 'PR0001', @p0, 'VT01', 'CAI', 'K1', 2, 100, 100, '', 0, '', 0, '', '', '152')", Day);
            App.Run(new[] { "RQ2" }, f =>
            {
                Assert.Equal("RQ2B", vl.curVoucherID);
                App.Click("Edit");
                // The filter opens with NCC01 already in its supplier box and is accepted as it
                // stands.
                App.Expect<frmFilter>(d => { Assert.Equal("NCC01", S(d.txtMa_Kh.Value)); d.DialogResult = DialogResult.OK; });
                App.Expect<frmBrowse>(d =>
                {
                    // The columns the grids show must be the ones defined for PR1TranRQ2_PH and
                    // PR1TranRQ2.
                    Assert.Equal(App.Defined("PR1TranRQ2_PH"), App.Shown(d.grdPh));
                    Assert.Equal(App.Defined("PR1TranRQ2"), App.Shown(d.grdCt));
                    Assert.Equal(10m, D(d.dvCt[0]["so_luong"]));
                    // A click on the current tick cell opens no editor: Space then ticks the header (and its lines).
                    d.grdPh.Select(1, d.grdPh.Cols["tag"].Index);
                    Click(d.grdPh, 1, "tag");
                    Space(d.grdPh);
                    // The header and its first detail line are both ticked, and no cell editor is
                    // left open.
                    Assert.Equal((1, 1, false), (FA.Global.Public.Get_Int(d.dvPh[0]["tag"]), FA.Global.Public.Get_Int(d.dvCt[0]["tag"]), d.grdPh.IsCurrentCellInEditMode));
                    d.DialogResult = DialogResult.OK;
                });
                App.Menu("RetrieveItemsFromPR1");
                Assert.Equal(2, vl.ListDataViews[1].Count);
                Assert.Equal((1m, 2m), (D(Line(1)["he_so"]), D(Line(1)["so_luong1"])));
                DataRowView l = Line(0);
                Assert.Equal(("VT02", "PR1A", -32768, "PR0001", "PO1"), (S(l["ma_vt"]), S(l["stt_rec_pr1"]), (int)FA.Global.Public.Get_Int(l["ln_pr1"]), S(l["so_ct_pr1"]), S(l["po_khsx"])));
                // Worked: 10 × 1000 = 10000 in both currencies; 5% discount is 500; 10% tax on
                // 10000 is 1000; factor 12 for HOP gives so_luong1 = 10 × 12 = 120.
                Assert.Equal(new[] { 10m, 12m, 120m, 1000m, 10000m, 10000m, 500m, 1000m },
                    new[] { "so_luong", "he_so", "so_luong1", "gia0", "tien_nt0", "tien0", "ck", "thue" }.Select(c => D(l[c])));
                // 10000 − 500 + 1000 for VT02, plus 2 × 100 for VT01, gives 10700.
                Assert.Equal(10700m, D(vl.drvPh["t_tt"]));
                // The user takes 4 of the 10 and saves.
                App.EditCell(vl.ListGridDetails[0], 1, "so_luong", "4");
                App.Click("Save");
                Assert.Equal('U', vl.M_MODE);
                DataTable saved = Db.Query("SELECT stt_rec_pr1, ln_pr1, so_luong, tien0 FROM ct67 WHERE stt_rec = 'RQ2B' ORDER BY ln");
                Assert.Equal(2, saved.Rows.Count);
                // ln comes back boxed as a short, so it is unboxed as short before widening; a
                // direct (int) unbox of a boxed short throws InvalidCastException.
                Assert.Equal(("PR1A", -32768, 4m), (S(saved.Rows[0][0]), (int)(short)saved.Rows[0][1], D(saved.Rows[0][2])));

                // Another request is offered only the 6 that remain; Cancel leaves it as it was.
                App.Click("Next");
                Assert.Equal("RQ2A", vl.curVoucherID);
                App.Click("Edit");
                decimal offered = 0;
                App.Expect<frmFilter>(d => d.DialogResult = DialogResult.OK);
                // The PR line ordered 10 and RQ2B saved 4 of them, so 10 − 4 = 6 is offered.
                // Cancel then closes the browse.
                App.Expect<frmBrowse>(d => { offered = D(d.dvCt[0]["so_luong"]); d.DialogResult = DialogResult.Cancel; });
                App.Menu("RetrieveItemsFromPR1");
                Assert.Equal(6m, offered);
                // After the cancelled browse no import data set is left, and RQ2A keeps its own
                // VT01 line.
                Assert.Null(ProcessData.dsImp);
                Assert.Equal("VT01", S(Line(0)["ma_vt"]));
                App.Click("Cancel");
            });
        }

        /// <summary>A receipt (ph71/ct71 or ph72/ct72) of NCC01 dated Day with two lines, the first from PR1A's line.</summary>
        private static void AddReceipt(string n)
        {
            // n picks the table pair ph7n/ct7n and builds the ids PNn and PN000n, for example PN1
            // and PN0001 for "1".
            Db.AddVoucher("RQ2A", "000001", Day, lines: new object[] { "VT03", 1, 1 });
            Db.Exec("INSERT INTO ph7" + n + " (stt_rec, so_ct, ngay_ct, ma_kh, ten_kh, dia_chi, ma_nt, ty_gia, status) VALUES (@p1, @p2, @p0, 'NCC01', 'Supplier 1', 'Hà Nội', 'VND', 1, '1')", Day, "PN" + n, "PN000" + n);
            // The first receipt line points back to PR1A line -32768 through stt_rec_pr1/ln_pr1.
            // The second line has no PR link.
            Db.Exec("INSERT INTO ct7" + n + @" (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, so_luong, gia_nt0, gia0, ma_ck, pt_ck, ma_thue, thue_suat, tk_vt, stt_rec_pr1, ln_pr1)
                VALUES (@p1, -32768, @p2, @p0, 'VT01', 'CAI', 3, 2000, 2000, 'CK5', 5, 'T10', 10, '152', 'PR1A', -32768), (@p1, -32512, @p2, @p0, 'VT02', 'HOP', 2, 500, 500, '', 0, '', 0, '152', '', 0)", Day, "PN" + n, "PN000" + n);
            // The imported line takes po_khsx PO1 from this PR line. Its price is 1500, but the
            // amounts asserted later use the receipt's price of 2000.
            Db.Exec("INSERT INTO ct77 (stt_rec, ln, ma_vt, so_luong, po_khsx, gia_nt0, pt_ck, ma_thue, thue_suat) VALUES ('PR1A', -32768, 'VT01', 10, 'PO1', 1500, 5, 'T10', 10)");
        }

        /// <summary>Asserts the voucher's lines imported from receipt PN{n} and, after Save, the saved rows.</summary>
        private static void AssertReceiptLines(string n)
        {
            Assert.Equal(2, vl.ListDataViews[1].Count);
            // The receipt's ids land in the header's stt_rec_dh/so_dh, and the supplier in ma_kh.
            Assert.Equal(("PN" + n, "PN000" + n, "NCC01"), (S(vl.drvPh["stt_rec_dh"]), S(vl.drvPh["so_dh"]), S(vl.drvPh["ma_kh"])));
            Assert.Equal(("VT01", "PO1", "PN" + n, "PN000" + n, -32768), (S(Line(0)["ma_vt"]), S(Line(0)["po_khsx"]), S(Line(0)["stt_rec_dh"]), S(Line(0)["so_dh"]), FA.Global.Public.Get_Int(Line(0)["ln_dh"])));
            // Worked: 3 × 2000 = 6000, 5% discount 300, 10% tax 600; VT02 is 2 × 500 = 1000, with
            // factor 12 giving so_luong1 24.
            Assert.Equal(new[] { 3m, 3m, 6000m, 6000m, 300m, 600m, 2m, 24m, 1000m },
                new[] { D(Line(0)["so_luong"]), D(Line(0)["so_luong1"]), D(Line(0)["tien_nt0"]), D(Line(0)["tien0"]), D(Line(0)["ck"]), D(Line(0)["thue"]), D(Line(1)["so_luong"]), D(Line(1)["so_luong1"]), D(Line(1)["tien0"]) });
            // 6000 − 300 + 600 + 1000 = 7300.
            Assert.Equal(7300m, D(vl.drvPh["t_tt"]));
            App.Click("Save");
            DataTable saved = Db.Query("SELECT ma_vt, stt_rec_dh, ln_dh, tien0 FROM ct67 WHERE stt_rec = 'RQ2A' ORDER BY ln");
            // Each saved row is joined as ma_vt, stt_rec_dh, ln_dh and tien0, for example VT01 +
            // PN1 + -32768 + 6000.
            Assert.Equal(new[] { "VT01PN" + n + "-327686000", "VT02PN" + n + "-325121000" },
                saved.Rows.Cast<DataRow>().Select(r => S(r[0]) + S(r[1]) + r[2] + D(r[3]).ToString("0")));
        }

        /// <summary>
        /// Opens the import list for the given menu method and checks it holds one receipt header
        /// and its two detail lines.
        /// </summary>
        private static void OpenReceipts(string method)
        {
            App.Click("Edit");
            App.Expect<voucher.frmDataFilter>(d => ((Button)d.Controls.Find("btnOk", true)[0]).PerformClick());
            App.Menu(method);
            // Lets queued messages run so the list form is shown before its state is checked.
            Application.DoEvents();
            Assert.True(frmList.FormList.Visible);
            Assert.Equal(1, frmList.dv.Count);
            Assert.Equal(2, voucher.voucher.ImportDetailView.Count);
        }

        [System.Runtime.InteropServices.DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [System.Runtime.InteropServices.DllImport("libX11")] private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [System.Runtime.InteropServices.DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>Makes a form the active one as a window manager does when the user clicks it (Xvfb runs none).</summary>
        private static void Activate(Form f)
        {
            // With a null name, Xlib opens the display given by the DISPLAY environment variable.
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(d, f.Handle, 1, IntPtr.Zero);
            XCloseDisplay(d);
            Application.DoEvents();
            // Fails unless the program now sees the form as the active one.
            Assert.Same(f, Form.ActiveForm);
        }

        /// <summary>Space pressed and let go on a grid, as the window's key messages bring it.</summary>
        private static void Space(FAGrid g)
        {
            g.Focus();
            // Sends key-down, char and key-up for Space through the protected ProcessKeyEventArgs,
            // so the grid sees the same sequence that typing gives.
            foreach (int msg in new[] { 0x100, 0x102, 0x101 })
                typeof(Control).GetMethod("ProcessKeyEventArgs", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(g, new object[] { Message.Create(g.Handle, msg, (IntPtr)Keys.Space, IntPtr.Zero) });
        }

        /// <summary>A left click on a grid cell, as the window's mouse messages bring it.</summary>
        private static void Click(FAGrid g, int row, string col)
        {
            // The grid's row and Cols indexes run one ahead of those GetCellDisplayRectangle
            // takes, so both are reduced by 1; row 1 is display row 0.
            Rectangle r = g.GetCellDisplayRectangle(g.Cols[col].Index - 1, row - 1, false);
            // lParam carries the cell centre with y in the high 16 bits and x in the low 16 bits,
            // as mouse messages pack it.
            IntPtr at = (IntPtr)((r.Y + r.Height / 2) << 16 | (r.X + r.Width / 2));
            // Left button down, then up. wParam 1 on the down message marks the left button as
            // held.
            foreach (int msg in new[] { 0x201, 0x202 })
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(g, new object[] { Message.Create(g.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), at) });
        }

        /// <summary>
        /// Calls only OnKeyUp, so handlers on key-down or key-press do not run; PNA uses it for
        /// Space and Ctrl+U.
        /// </summary>
        private static void Key(Control c, Keys k) =>
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(k) });

        [Fact]
        public void PNA()
        {
            AddReceipt("1");
            App.Run(new[] { "RQ2" }, f =>
            {
                OpenReceipts("RetrieveItemsFromPNA");
                frmList l = frmList.FormList;
                // A click on a header's tick cell ticks it, Space clears it again.
                Click(l.grdLookUp, 1, "tag");
                Assert.Equal(1, FA.Global.Public.Get_Int(frmList.dv[0]["tag"]));
                Key(l.grdLookUp, Keys.Space);
                Assert.Equal(0, FA.Global.Public.Get_Int(frmList.dv[0]["tag"]));
                // Ticks the header again, then ticks both of its detail lines in the import detail
                // grid.
                Click(l.grdLookUp, 1, "tag");
                App.EditCell(voucher.voucher.gridLookUp1, 1, "tag", "1");
                App.EditCell(voucher.voucher.gridLookUp1, 2, "tag", "1");
                // The first item of the first menu runs, and the list stays open.
                l.Menu.MenuItems[0].MenuItems[0].PerformClick();
                Assert.True(l.Visible);
                // Ctrl+U clears the header's tag, which is read from the table's row rather than
                // from the view.
                Key(l.grdLookUp, Keys.Control | Keys.U);
                Assert.Equal(0, FA.Global.Public.Get_Int(frmList.dv.Table.Rows[0]["tag"]));
                // The list is made the active form before its third menu item, which closes it and
                // fills the voucher.
                Activate(l);
                l.Menu.MenuItems[0].MenuItems[2].PerformClick();
                Application.DoEvents();
                Assert.False(l.Visible);
                AssertReceiptLines("1");
            });
        }

        [Fact]
        public void PNB()
        {
            AddReceipt("2");
            App.Run(new[] { "RQ2" }, f =>
            {
                OpenReceipts("RetrieveItemsFromPNB");
                frmList l = frmList.FormList;
                // Tags are set directly on the header and detail rows instead of through the
                // grids.
                frmList.dv[0].Row["tag"] = 1;
                foreach (DataRowView r in voucher.voucher.ImportDetailView) r.Row["tag"] = 1;
                // OnButtonClick is protected; invoking it raises ButtonClick for the first toolbar
                // button as a real click would.
                typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(l.tbList, new object[] { new ToolBarButtonClickEventArgs(l.tbList.Buttons[0]) });
                Application.DoEvents();
                Assert.False(l.Visible);
                AssertReceiptLines("2");
            });
        }

        [Fact]
        public void QC1()
        {
            Db.AddVoucher("RQ2A", "000001", Day, lines: new object[] { "VT03", 1, 1 });
            // QC1A has status '2'. Its lines carry links to PR1A and to order DH1.
            Db.Exec("INSERT INTO phqc (stt_rec, ma_dvcs, so_ct, ngay_ct, ma_kh, ten_kh, dia_chi, ma_bp, status) VALUES ('QC1A', 'CTY', 'QC0001', @p0, 'NCC01', 'Supplier 1', 'Huế', 'BP1', '2')", Day);
            Db.Exec(@"INSERT INTO ctqc (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, sl_tra, loai_vt_xuat, po_khsx, stt_rec_pr1, ln_pr1, stt_rec_dh, so_dh, ln_dh)
                VALUES ('QC1A', -32768, 'QC0001', @p0, 'VT02', 'HOP', 4, 'A', 'PO9', 'PR1A', -32768, 'DH1', 'DH0001', 5),
                       ('QC1A', -32512, 'QC0001', @p0, 'VT01', 'CAI', 1, 'A', '', 'PR1A', -32512, 'DH1', 'DH0001', 6)", Day);
            // The PR lines supply the price 1500 and the tax. Their ma_ck is empty, so CK5 on the
            // imported line comes from the dmct default set next.
            Db.Exec("INSERT INTO ct77 (stt_rec, ln, so_ct, ma_vt, so_luong, gia_nt0, ma_ck, pt_ck, ma_thue, thue_suat) VALUES ('PR1A', -32768, 'PR0001', 'VT02', 10, 1500, '', 5, 'T10', 10), ('PR1A', -32512, 'PR0001', 'VT01', 1, 10, '', 0, '', 0)");
            Db.Exec("UPDATE dmct SET ma_ck = 'CK5' WHERE ma_ct = 'RQ2'");
            // The finally block puts dmct's ma_ck back to empty even when an assert fails.
            try
            {
                App.Run(new[] { "RQ2" }, f =>
                {
                    App.Click("Edit");
                    // No filter opens for this command. The browse offers the returned quantity 4
                    // as so_luong, and both lines are ticked.
                    App.Expect<frmBrowse>(d => { Assert.Equal(4m, D(d.dvCt[0]["so_luong"])); d.dvCt[0]["tag"] = d.dvCt[1]["tag"] = 1; d.DialogResult = DialogResult.OK; });
                    App.Menu("RetrieveItemsFromQC1");
                    Assert.Equal(2, vl.ListDataViews[1].Count);
                    Assert.Equal((1m, 1m), (D(Line(1)["he_so"]), D(Line(1)["so_luong1"])));
                    DataRowView l = Line(0);
                    Assert.Equal("VT02 QC1A QC0001 DH1 DH0001 PR1A PR0001 CK5 A PO9", string.Join(" ",
                        new[] { "ma_vt", "stt_rec_qc1", "so_ct_qc1", "stt_rec_dh", "so_dh", "stt_rec_pr1", "so_ct_pr1", "ma_ck", "loai_vt_xuat", "po_khsx" }.Select(c => S(l[c]))));
                    // Worked: 4 × 1500 = 6000, so_luong1 = 4 × 12 = 48, 5% discount 300, 10% tax
                    // 600.
                    Assert.Equal(new[] { 4m, 48m, 1500m, 6000m, 6000m, 300m, 600m }, new[] { "so_luong", "so_luong1", "gia0", "tien_nt0", "tien0", "ck", "thue" }.Select(c => D(l[c])));
                    // 6000 − 300 + 600, plus VT01's 1 × 10, gives 6310.
                    Assert.Equal(6310m, D(vl.drvPh["t_tt"]));
                    // The import brings no inventory account: Save asks for it and the user enters it.
                    var msg = App.Answer(DialogResult.OK);
                    App.Click("Save");
                    Assert.Equal("Vật tư VT02 chưa có tài khoản kho", msg.Single());
                    App.EditCell(vl.ListGridDetails[0], 1, "tk_vt", "152");
                    App.EditCell(vl.ListGridDetails[0], 2, "tk_vt", "152");
                    App.Click("Save");
                    DataTable saved = Db.Query("SELECT stt_rec_qc1, ln_qc1, stt_rec_dh, ln_dh, stt_rec_pr1, so_luong FROM ct67 WHERE stt_rec = 'RQ2A' ORDER BY ln");
                    // Decimals print without decimals and other values are trimmed; the first
                    // saved line keeps both the QC link and the DH link.
                    Assert.Equal("QC1A -32768 DH1 5 PR1A 4", string.Join(" ", saved.Rows[0].ItemArray.Select(v => v is decimal m ? m.ToString("0") : S(v))));
                });
            }
            finally { Db.Exec("UPDATE dmct SET ma_ck = '' WHERE ma_ct = 'RQ2'"); }
        }

        [Fact]
        public void Retail()
        {
            Db.AddVoucher("RQ2A", "000001", Day, lines: new object[] { "VT03", 1, 1 });
            // Sale BL1 is dated one day before Day.
            Db.Exec("INSERT INTO ph83 (stt_rec, so_ct, ngay_ct, ma_kh, ma_dvcs, status) VALUES ('BL1', 'BL0001', @p0, 'NCC01', 'CTY', '1')", Day.AddDays(-1));
            Db.Exec(@"INSERT INTO ct83 (stt_rec, ln, ngay_ct, so_ct, ma_vt, dvt, ma_kho, so_luong, tk_vt, gia_ban, tien_ban, ma_ck, ck, ma_thue, thue_suat, thue)
                VALUES ('BL1', -32768, @p0, 'BL0001', 'VT01', 'CAI', 'K1', 5, '152', 3000, 15000, 'CK5', 750, 'T10', 10, 1500),
                       ('BL1', -32512, @p0, 'BL0001', 'VT02', 'HOP', 'K2', 1, '152', 100, 100, '', 0, '', 0, 0)", Day.AddDays(-1));
            // An exchange/return line under this request already returned 2 of the sale.
            Db.Exec("INSERT INTO ct66 (stt_rec, ln, stt_rec_px, so_dh, ma_vt, so_luong) VALUES ('RQ2A', 1, 'BL1', 'DH9', 'VT03', 2)");
            App.Run(new[] { "RQ2" }, f =>
            {
                App.Click("Edit");
                App.Expect<FAForm>(d =>
                {
                    // The import dialog is a plain FAForm holding exactly one grid, with the two
                    // sale lines.
                    FAGrid g = d.Controls.OfType<FAGrid>().Single();
                    Assert.Equal(App.Defined("ImportFromBL"), App.Shown(g));
                    Assert.Equal(2, ((DataView)g.DataSource).Count);
                    // Only the first sale line is ticked, so one line arrives.
                    App.EditCell(g, 1, "tag", "1");
                    d.DialogResult = DialogResult.OK;
                });
                App.Menu("RetrieveItemsFromOtherVoucher");
                Assert.Equal(1, vl.ListDataViews[1].Count);
                DataRowView l = Line(0);
                Assert.Equal(("VT01", "BL1", "K1", "T10"), (S(l["ma_vt"]), S(l["stt_rec_px"]), S(l["ma_kho"]), S(l["ma_thue"])));
                // The sold quantity 5 fills so_luong_yc and so_luong_ban, while so_luong is 2.
                Assert.Equal(new[] { 2m, 5m, 5m, 3000m, 750m, 1500m }, new[] { "so_luong", "so_luong_yc", "so_luong_ban", "gia_ban", "ck", "thue" }.Select(c => D(l[c])));
                Assert.Equal(750m, D(vl.drvPh["t_tt"]));
                App.Click("Save");
                DataTable saved = Db.Query("SELECT ma_vt, stt_rec_px, so_luong, thue FROM ct67 WHERE stt_rec = 'RQ2A'");
                Assert.Equal("VT01 BL1 2 1500", string.Join(" ", saved.Rows[0].ItemArray.Select(v => v is decimal m ? m.ToString("0") : S(v))));
            });
        }
    }
}
