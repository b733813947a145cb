using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using ReportStandIn;

namespace FA.Global
{
    /// <summary>
    /// The reports of a system id and the current report: its data, its variables, preview and print.
    /// The layout renderer and the printer are outside code (stand-in in stubs/).
    /// </summary>
    public class reportlib
    {
        public static DataTable dtReports;
        public static DataRow drReportData;
        private static ReportDocument document;
        private static System.Windows.Forms.Form owner;

        /// <summary>Lists the reports of sysId in the combo, in the order of dtReports.</summary>
        public static void InitComboReport(FACombo combo, string sysId)
        {
            dtReports = Sql.Query(Public.syscn, "SELECT stt, rep_file, title_v, title_e FROM dmreport WHERE sysid = @p0 ORDER BY stt", sysId);
            List<FAList> list = new List<FAList>();
            foreach (DataRow dr in dtReports.Rows)
                list.Add(new FAList { Value = Public.Get_String(dr["rep_file"]), Display = Public.Get_String(dr[Public.M_LAN == "V" ? "title_v" : "title_e"]) });
            combo.List = list.ToArray();
            if (list.Count > 0) combo.SelectedIndex = 0;
        }

        public reportlib(System.Windows.Forms.Form owner, string path, DataSet ds)
        {
            reportlib.owner = owner;
            document = new ReportDocument(path);
            document.SetDataSource(ds);
            drReportData = null;
        }

        public static void SetReportVar(string name, object value)
        {
            document.SetParameterValue(name, value);
        }

        /// <summary>The variables every report of the suite shows: the company's name and address.</summary>
        public static void SetReportVars(string sysId)
        {
            SetReportVar("f_ten_cty", Options.Str("M_TEN_CTY"));
            SetReportVar("f_dia_chi_cty", Options.Str("M_DIA_CHI"));
        }

        private static ReportDocument Prepared()
        {
            // The report shows the record it was opened for.
            if (drReportData != null && drReportData.Table.Columns.Contains("stt_rec"))
                document.RecordFilter = "stt_rec = '" + Public.Get_String(drReportData["stt_rec"]).Replace("'", "''") + "'";
            return document;
        }

        public static void ShowReport()
        {
            using (ReportViewer v = new ReportViewer(Prepared(), Public.Get_String(document.GetParameterValue("title"))))
                v.ShowDialog(owner);
        }

        public static string[] PrintReport(int copies)
        {
            return ReportPrinter.Print(Prepared(), Public.Print_Path, copies);
        }

        private static readonly string[] DigitsV = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
        private static readonly string[] SmallE = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        private static readonly string[] TensE = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        private static readonly string[] ScalesE = { "", "thousand", "million", "billion", "trillion", "quadrillion" };

        /// <summary>The whole part of the amount in words, in the session language, e.g. "Một trăm linh năm đồng".</summary>
        public static string Num2Words(object amount)
        {
            decimal value = System.Math.Round(Public.Get_Decimal(amount), 0, MidpointRounding.AwayFromZero);
            bool v = Public.M_LAN == "V";
            long n = (long)System.Math.Abs(value);
            string words = n == 0 ? (v ? DigitsV[0] : SmallE[0]) : v ? ReadV(n, false) : ReadE(n);
            string text = (value < 0 ? (v ? "âm " : "minus ") : "") + words + (v ? " đồng" : " dong");
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        /// <summary>Vietnamese: groups of three up to a billion (tỷ), the part above read again before "tỷ".
        /// higher: a part above precedes, so a group's zero hundreds are read ("không trăm").</summary>
        private static string ReadV(long n, bool higher)
        {
            const long Billion = 1000000000;
            if (n >= Billion)
            {
                string head = ReadV(n / Billion, higher) + " tỷ";
                return n % Billion == 0 ? head : head + " " + ReadV(n % Billion, true);
            }
            string[] scales = { "", " nghìn", " triệu" };
            List<string> groups = new List<string>();
            for (int i = 0; n > 0; i++, n /= 1000)
            {
                int g = (int)(n % 1000);
                if (g > 0) groups.Insert(0, TripleV(g, higher || n >= 1000) + scales[i]);
            }
            return string.Join(" ", groups);
        }

        private static string ReadE(long n)
        {
            List<string> groups = new List<string>();
            for (int i = 0; n > 0; i++, n /= 1000)
            {
                int g = (int)(n % 1000);
                if (g > 0) groups.Insert(0, TripleE(g) + (ScalesE[i] == "" ? "" : " " + ScalesE[i]));
            }
            return string.Join(" ", groups);
        }

        /// <summary>Reads 0..999; full reads the hundreds even when zero (a group after a higher one).</summary>
        private static string TripleV(int g, bool full)
        {
            int h = g / 100, t = g / 10 % 10, u = g % 10;
            List<string> w = new List<string>();
            if (h > 0 || full) w.Add(DigitsV[h] + " trăm");
            if (t == 0)
            {
                if (u > 0) { if (w.Count > 0) w.Add("linh"); w.Add(DigitsV[u]); }
            }
            else
            {
                w.Add(t == 1 ? "mười" : DigitsV[t] + " mươi");
                if (u == 5) w.Add("lăm");
                else if (u == 1 && t > 1) w.Add("mốt");
                else if (u > 0) w.Add(DigitsV[u]);
            }
            return string.Join(" ", w);
        }

        private static string TripleE(int g)
        {
            List<string> w = new List<string>();
            if (g >= 100) w.Add(SmallE[g / 100] + " hundred");
            int r = g % 100;
            if (r >= 20) w.Add(TensE[r / 10] + (r % 10 > 0 ? "-" + SmallE[r % 10] : ""));
            else if (r > 0) w.Add(SmallE[r]);
            return string.Join(" ", w);
        }
    }
}
