/*
 * Checks printing of the RQ2 voucher and the reading of amounts as words. Each print test queues
 * answers for the print dialog and the ReportViewer in the order they open, then runs the program.
 * The preview text is taken from the viewer's body, and printed copies are counted as files in
 * Public.Print_Path. The constructor resets the database and adds RQ2A, whose lines total 2 × 1000
 * + 3 × 100 = 2300, and RQ2B, which has one VT03 line.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FA.Global;
using ReportStandIn;
using Xunit;
using vl = voucherlib.voucherlib;

namespace VoucherTests
{
    public class PrintTests
    {
        public PrintTests()
        {
            Db.Reset();
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 1, 5), lines: new object[] { "VT01", 2, 1000, "VT02", 3, 100 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2025, 12, 1), lines: new object[] { "VT03", 1, 7 });
        }

        /// <summary>
        /// Counts printed files, giving 0 when the print folder does not exist.
        /// </summary>
        private static int Printed() => Directory.Exists(Public.Print_Path) ? Directory.GetFiles(Public.Print_Path).Length : 0;

        [Fact]
        public void PrintPreviewsThePrintsInMemoryAndPrintsEachCopy()
        {
            string preview = null;
            // The first dialog shows the title, 2 copies by default and two templates. Yes asks
            // for a preview.
            App.Expect<voucher.print>(d =>
            {
                Assert.Equal("PHIẾU YÊU CẦU MUA HÀNG", d.txtTitle.Value);
                Assert.Equal(2, Public.Get_Int(d.txtSo_Lien.Value));
                Assert.Equal(2, d.cboMau_Bao_Cao.List.Length);
                d.DialogResult = DialogResult.Yes;
            });
            App.Expect<ReportViewer>(v => { preview = v.Body.Text; v.Close(); });
            // The next three dialogs print 2 copies, then 0 copies, then cancel.
            App.Expect<voucher.print>(d => { d.txtSo_Lien.Value = 2m; d.DialogResult = DialogResult.OK; });
            App.Expect<voucher.print>(d => { d.txtSo_Lien.Value = 0m; d.DialogResult = DialogResult.OK; });
            App.Expect<voucher.print>(d => d.DialogResult = DialogResult.Cancel);
            App.Run(new[] { "RQ2" }, f =>
            {
                // Starts with no print folder, so only files from this test are counted.
                if (Directory.Exists(Public.Print_Path)) Directory.Delete(Public.Print_Path, true);
                vl.ListDataViews[1][1]["so_luong"] = 7m;   // an edit not saved yet
                App.Click("Print");
                Assert.Contains("title: PHIẾU YÊU CẦU MUA HÀNG", preview);
                Assert.Contains("t_Date: Ngày 5 tháng 1 năm 2026", preview);
                Assert.Contains("t_Number: Số: 000001", preview);
                // The words read 2300, the total before the edit; with the edited quantity of 7
                // the total would be 2700.
                Assert.Contains("s_byword: Bằng chữ: Hai nghìn ba trăm đồng", preview);
                Assert.Contains("f_ten_cty: Công ty mẫu", preview);
                Assert.Contains("| VT01 | CAI | 1.0000 |  |  | 2.0000 |", preview);
                // The unsaved quantity appears raw as 7, while saved quantities are formatted as
                // 2.0000.
                Assert.Contains("| VT02 | CAI | 1.0000 |  |  | 7 |", preview);
                Assert.DoesNotContain("VT03", preview);
                App.Click("Print");
                string[] files = Directory.GetFiles(Public.Print_Path);
                Assert.Equal(2, files.Length);
                Assert.Contains("VT02", File.ReadAllText(files[1]));
                App.Click("Print");
                App.Click("Print");
                // The run with 0 copies and the cancelled one add no files to the 2 already
                // printed.
                Assert.Equal(2, Printed());
            });
        }

        [Fact]
        public void Print2RereadsTheSavedVoucher()
        {
            Db.Exec("UPDATE ph67 SET so_seri = 'AB-12', ma_kh2 = 'NCC02', ten_kh2 = 'Nhà cung cấp 2', t_tien2 = 1500 WHERE stt_rec = 'RQ2A'");
            string preview = null;
            // Template index 1 gives the report porq2b.
            App.Expect<voucher.print>(d => { d.cboMau_Bao_Cao.SelectedIndex = 1; d.DialogResult = DialogResult.Yes; });
            App.Expect<ReportViewer>(v => { preview = v.Body.Text; v.Close(); });
            App.Run(new[] { "RQ2" }, f =>
            {
                vl.ListDataViews[1][1]["so_luong"] = 7m;
                App.Menu("Print2");
            });
            Assert.Contains("Report: porq2b", preview);
            Assert.Contains("t_seri: Số seri: AB-12", preview);
            Assert.Contains("f_kh: NCC02 - Nhà cung cấp 2", preview);
            // The words read 1500, the t_tien2 written by the update above.
            Assert.Contains("s_byword: Bằng chữ: Một nghìn năm trăm đồng", preview);
            // VT02 shows the saved 3.0000, not the unsaved 7.
            Assert.Contains("| VT02 | CAI | 1.0000 |  |  | 3.0000 |", preview);
            Assert.DoesNotContain("VT03", preview);
        }

        [Theory]
        [InlineData(0, "Không đồng")]
        [InlineData(15, "Mười lăm đồng")]
        [InlineData(11, "Mười một đồng")]
        [InlineData(21, "Hai mươi mốt đồng")]
        [InlineData(105, "Một trăm linh năm đồng")]
        [InlineData(1005, "Một nghìn không trăm linh năm đồng")]
        [InlineData(2000010, "Hai triệu không trăm mười đồng")]
        [InlineData(3000005000, "Ba tỷ không trăm linh năm nghìn đồng")]
        [InlineData(1250000000000, "Một nghìn hai trăm năm mươi tỷ đồng")]
        [InlineData(999.5, "Một nghìn đồng")]
        public void Num2WordsReadsVietnamese(decimal amount, string words)
        {
            // 999.5 reads as one thousand, so the amount is rounded up before it is read.
            Assert.Equal(words, Words("V", amount));
        }

        [Fact]
        public void Num2WordsReadsEnglish()
        {
            Assert.Equal("One million two hundred thirty-four thousand five hundred six dong", Words("E", 1234506m));
            Assert.Equal("Twelve thousand dong", Words("E", 12000m));
            Assert.Equal("Zero dong", Words("E", 0m));
        }

        private static string Words(string lan, decimal amount)
        {
            // M_LAN is static, so it is restored in finally and later tests keep the old language.
            string old = Public.M_LAN;
            Public.M_LAN = lan;
            try { return reportlib.Num2Words(amount); }
            finally { Public.M_LAN = old; }
        }
    }
}
