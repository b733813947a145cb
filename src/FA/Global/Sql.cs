using System;
using System.Data;
using Npgsql;

namespace FA.Global
{
    /// <summary>Plain SQL helpers on an open connection.</summary>
    public class Sql
    {
        /// <summary>Fills (or refills) the table tableName of ds with the rows of sql.</summary>
        public static void SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
        {
            if (ds == null) ds = new DataSet();
            if (ds.Tables.Contains(tableName)) ds.Tables[tableName].Clear();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, cn))
                da.Fill(ds, tableName);
        }

        /// <summary>Runs a statement and returns the number of rows it touched.</summary>
        public static int SQLExecute(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>The field of the first row of table matching where, or null when none.</summary>
        public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
        {
            DataRow dr = GetRow(cn, table, where, field);
            return dr == null ? null : dr[0];
        }

        public static DataRow GetRow(NpgsqlConnection cn, string table, string where)
        {
            return GetRow(cn, table, where, "*");
        }

        private static DataRow GetRow(NpgsqlConnection cn, string table, string where, string fields)
        {
            DataSet ds = new DataSet();
            SQLRetrieve(cn, string.Format("SELECT {0} FROM {1} WHERE {2} LIMIT 1", fields, table, where), table, ref ds);
            DataTable dt = ds.Tables[table];
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>Runs a query whose values are passed as parameters @p0, @p1, ...</summary>
        public static DataTable Query(NpgsqlConnection cn, string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (NpgsqlCommand cmd = Command(cn, sql, values))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                da.Fill(dt);
            return dt;
        }

        public static NpgsqlCommand Command(NpgsqlConnection cn, string sql, params object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }
    }
}
