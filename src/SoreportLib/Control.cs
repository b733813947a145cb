using System;
using System.Collections.Generic;
using System.Data;
using FA.Form.Control;
using FA.Global;
using Npgsql;

namespace SoreportLib
{
    public class Control
    {
        /// <summary>Fills the combo with the (id, name) rows of sql after an entry for all, which starts selected.</summary>
        public static void Init_Combobox(FACombo combo, NpgsqlConnection cn, string table, string sql, string all)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(cn, sql, table, ref ds);
            List<FAList> list = new List<FAList> { new FAList { Value = all, Display = Public.M_LAN == "V" ? "Tất cả" : "All" } };
            foreach (DataRow dr in ds.Tables[table].Rows)
                list.Add(new FAList { Value = Public.Get_String(dr["id"]).Trim(), Display = Public.Get_String(dr["name"]) });
            combo.List = list.ToArray();
            combo.SelectedIndex = 0;
        }
    }
}
