/*
 * Caches name/value texts read over the system connection. Options holds the options table; it
 * loads on the first read or when Load is called, and a reload replaces it. Message holds the
 * texts of one system id, and SysMessage holds those of SYS, each in the language set when they
 * are loaded. Lookups of Options and of loaded texts ignore case, and a missing key gives "", so
 * Options.Int gives 0. Message.Str finds nothing until InitMessage has run; SysMessage loads on
 * first use and then keeps its texts.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    /// <summary>The suite's options (rounding, formats, base currency, texts) from the options table.</summary>
    public class Options
    {
        private static Dictionary<string, string> values;

        public static void Load()
        {
            // Load replaces the whole cache. Names are trimmed, so a later row whose trimmed name
            // repeats an earlier one overwrites it.
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow dr in Sql.Query(Public.syscn, "SELECT name, val FROM options").Rows)
                values[Public.Get_String(dr["name"]).Trim()] = Public.Get_String(dr["val"]);
        }

        public static string Str(string name)
        {
            if (values == null) Load();
            string v;
            return values.TryGetValue(name, out v) ? v : "";
        }

        public static int Int(string name)
        {
            return Public.Get_Int(Str(name));
        }
    }

    /// <summary>Texts of one system id in the session language.</summary>
    public class Message
    {
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        internal static Dictionary<string, string> Load(string sysId)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // The column is chosen once, at load time, so texts already cached keep their language
            // if M_LAN changes later.
            string col = Public.M_LAN == "V" ? "text_v" : "text_e";
            foreach (DataRow dr in Sql.Query(Public.syscn, "SELECT id, " + col + " FROM messages WHERE sysid = @p0", sysId).Rows)
                d[Public.Get_String(dr[0]).Trim()] = Public.Get_String(dr[1]);
            return d;
        }

        public static void InitMessage(string sysId)
        {
            texts = Load(sysId);
        }

        public static string Str(string id)
        {
            string v;
            return texts.TryGetValue(id, out v) ? v : "";
        }
    }

    /// <summary>System-wide texts (system id SYS).</summary>
    public class SysMessage
    {
        private static Dictionary<string, string> texts;

        public static string Str(string id)
        {
            // Loaded once and kept for the session; there is no reload.
            if (texts == null) texts = Message.Load("SYS");
            string v;
            return texts.TryGetValue(id, out v) ? v : "";
        }
    }
}
