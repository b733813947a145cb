using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using Npgsql;

namespace FA.Global
{
    /// <summary>
    /// Session-wide state: the two open connections, the language, the culture and the rounding
    /// options, read from the program's settings (voucher.exe.config) and the options table.
    /// </summary>
    public class Public
    {
        public static NpgsqlConnection cn;
        public static NpgsqlConnection syscn;
        public static CultureInfo ci = CultureInfo.InvariantCulture;
        public static string SysID = "";
        public static string M_LAN = "V";
        public static string Rpts_Path = "";
        public static string Print_Path = "";
        public static int M_ROUND_TIEN;
        public static int M_ROUND_TIEN_NT;

        private static Configuration settings;

        /// <summary>The settings of the program's own config file, wherever the assembly is loaded from.</summary>
        public static string Setting(string key)
        {
            if (settings == null)
                settings = ConfigurationManager.OpenExeConfiguration(typeof(Public).Assembly.Location);
            KeyValueConfigurationElement e = settings.AppSettings.Settings[key];
            return e == null ? "" : e.Value;
        }

        private static NpgsqlConnection Open(string name)
        {
            Setting("Language");
            ConnectionStringSettings cs = settings.ConnectionStrings.ConnectionStrings[name];
            NpgsqlConnection c = new NpgsqlConnection(cs.ConnectionString);
            c.Open();
            return c;
        }

        public static void CreateConnection()
        {
            cn = Open("cn");
            syscn = Open("syscn");
        }

        public static void CreatePublic()
        {
            M_LAN = Setting("Language") == "E" ? "E" : "V";
            // CodeBase, not Location: a shadow-copying host (the test runner) loads the assembly
            // from a copy that has no reports folder beside it.
            string baseDir = Path.GetDirectoryName(new Uri(typeof(Public).Assembly.CodeBase).LocalPath);
            Rpts_Path = Path.Combine(baseDir, Setting("ReportsPath")) + Path.DirectorySeparatorChar;
            Print_Path = Path.Combine(baseDir, Setting("PrintFolder"));
            Options.Load();
            M_ROUND_TIEN = Options.Int("M_ROUND_TIEN");
            M_ROUND_TIEN_NT = Options.Int("M_ROUND_TIEN_NT");
            // Numbers keep the invariant separators (they are written into SQL text); dates show
            // in the suite's format.
            CultureInfo c = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            string fd = Options.Str("FORMAT_DATE");
            if (fd != "") c.DateTimeFormat.ShortDatePattern = fd;
            ci = c;
            Thread.CurrentThread.CurrentCulture = ci;
        }

        public static void CloseConnection()
        {
            if (cn != null) cn.Close();
            if (syscn != null) syscn.Close();
        }

        public static void PrintError(Exception ex)
        {
            Console.Error.WriteLine(ex);
            // An error thrown out of a dialog's message loop leaves messages of that loop queued
            // (Mono); left there, they end the alert before it shows.
            System.Windows.Forms.Application.DoEvents();
            Msg.Alert(ex.Message);
        }

        public static string Get_String(object value)
        {
            if (value == null || value is DBNull) return "";
            return Convert.ToString(value, ci);
        }

        public static int Get_Int(object value)
        {
            return (int)System.Math.Truncate(Get_Decimal(value));
        }

        public static decimal Get_Decimal(object value)
        {
            if (value == null || value is DBNull) return 0;
            if (value is string s)
            {
                decimal d;
                if (decimal.TryParse(s.Trim(), NumberStyles.Any, ci, out d)) return d;
                return 0;
            }
            try { return Convert.ToDecimal(value, ci); }
            catch (Exception) { return 0; }
        }

        public static float Get_Single(object value)
        {
            return (float)Get_Decimal(value);
        }

        public static DateTime Get_DateTime(object value)
        {
            if (value is DateTime dt) return dt;
            DateTime d;
            if (value is string s && DateTime.TryParse(s, ci, DateTimeStyles.None, out d)) return d;
            return GetEmptyDate();
        }

        public static DateTime GetEmptyDate()
        {
            return DateTime.MinValue;
        }

        /// <summary>A date as a literal PostgreSQL reads, e.g. 2026-12-31.</summary>
        public static string Convert_to_en_US(object value)
        {
            return Get_DateTime(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
