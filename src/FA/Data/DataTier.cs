/*
 * Reads one PostgreSQL table into a DataTable through an adapter the subclass builds, with extra
 * columns taken from joins that SetDataRelation registers beforehand. It writes a change set back
 * row by row as INSERT, UPDATE or DELETE statements built from the table's columns and primary
 * key, both read from information_schema. Table wraps the filtered, grouped, ordered and limited
 * select in a subquery named after the table, so the joins apply to the rows already chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using FA.Global;
using Npgsql;

namespace FA.Data
{
    /// <summary>
    /// Reads one table (with left-joined look-up columns) and writes its changes back. A subclass
    /// builds the read adapter in ConstructDataAdapter.
    /// </summary>
    public abstract class DataTier
    {
        protected string tableName;
        protected NpgsqlDataAdapter adapter;
        /// <summary>
        /// Grows by one entry per SetDataRelation call and is never cleared, so relations must be
        /// set before ReadData and are not undone by a later call.
        /// </summary>
        protected readonly List<string> joins = new List<string>();
        protected readonly List<string> joinFields = new List<string>();

        public string Group;
        public string Order;
        public string Where;
        /// <summary>
        /// -1 means no limit; 0 gives LIMIT 0 and so no rows.
        /// </summary>
        public int First = -1;
        /// <summary>
        /// Both ReadData and SaveData reset this; SaveData leaves its failure here instead of
        /// throwing, so callers check it afterwards.
        /// </summary>
        public Exception Exception;
        public int AffectedRecords;

        protected DataTier(string tablename)
        {
            tableName = tablename;
        }

        protected abstract void ConstructDataAdapter();

        /// <summary>
        /// Adds look-up columns: fields of table (joined as alias on keys = mainTable.mainKeys; with
        /// useWhere, only its rows matching where) appear under the names asFields.
        /// </summary>
        public void SetDataRelation(string fields, string asFields, string alias, string keys, string table,
            string mainKeys, string mainTable, string where, string joinType, bool useWhere)
        {
            // Lists are paired by position, so mainKeys needs at least as many entries as keys,
            // and asFields as many as fields, or the indexing throws.
            string[] f = fields.Split(','), a = asFields.Split(','), k = keys.Split(','), m = mainKeys.Split(',');
            StringBuilder on = new StringBuilder();
            // For keys "ma_kh,ma_dvcs", alias "kh", mainTable "ct" and the same main keys, this
            // builds "kh.ma_kh = ct.ma_kh AND kh.ma_dvcs = ct.ma_dvcs".
            for (int i = 0; i < k.Length; i++)
                on.AppendFormat("{0}{1}.{2} = {3}.{4}", i == 0 ? "" : " AND ", alias, k[i].Trim(), mainTable, m[i].Trim());
            string source = table;
            // Filtering inside a subquery narrows the joined rows without removing main rows from
            // a LEFT join.
            if (useWhere && !string.IsNullOrEmpty(where))
                source = "(SELECT * FROM " + table + " WHERE " + where + ")";
            // An empty joinType means LEFT, giving for example " LEFT JOIN dmkh kh ON kh.ma_kh =
            // ct.ma_kh".
            joins.Add(string.Format(" {0} JOIN {1} {2} ON {3}", string.IsNullOrEmpty(joinType) ? "LEFT" : joinType, source, alias, on));
            for (int i = 0; i < f.Length; i++)
                joinFields.Add(string.Format("{0}.{1} AS {2}", alias, f[i].Trim(), a[i].Trim()));
        }

        public virtual DataTable ReadData()
        {
            Exception = null;
            // The adapter is rebuilt on every read, so changes to Where, Order, First or the joins
            // show on the next call.
            ConstructDataAdapter();
            DataTable dt = new DataTable(tableName);
            AffectedRecords = adapter.Fill(dt);
            // New rows start with the table's own column defaults (plain literals such as '' or 1).
            foreach (DataRow d in Sql.Query(Public.cn, "SELECT column_name, column_default FROM information_schema.columns " +
                "WHERE table_schema = 'public' AND table_name = @p0 AND column_default IS NOT NULL", tableName.ToLower()).Rows)
            {
                DataColumn c = dt.Columns[Public.Get_String(d[0])];
                // "'VND'::character varying" becomes "'VND'" and then the string VND;
                // "(0)::numeric" becomes "0", converted to the column's type; a call such as
                // "now()" becomes "now", fits neither case and is skipped.
                string literal = Public.Get_String(d[1]).Split(new[] { "::" }, StringSplitOptions.None)[0].Trim('(', ')', ' ');
                decimal number;
                // Defaults of columns missing from the result are ignored.
                if (c == null) continue;
                if (literal.StartsWith("'")) c.DefaultValue = literal.Trim('\'');
                else if (decimal.TryParse(literal, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                    c.DefaultValue = Convert.ChangeType(number, c.DataType);
            }
            return dt;
        }

        /// <summary>Inserts, updates and deletes the changed rows by primary key, own columns only.</summary>
        public virtual void SaveData(DataTable changes)
        {
            Exception = null;
            AffectedRecords = 0;
            try
            {
                // Only the base table's own columns are written, so look-up columns added by joins
                // are never sent back; the lowercased name matches how PostgreSQL stores unquoted
                // names.
                List<string> own = OwnColumns(), keys = KeyColumns();
                foreach (DataRow dr in changes.Rows)
                {
                    List<object> values = new List<object>();
                    StringBuilder sql = new StringBuilder();
                    // Columns holding DBNull are left out, so the database fills them with its
                    // defaults; values a, b give "INSERT INTO t (a, b) VALUES (@p0, @p1)".
                    if (dr.RowState == DataRowState.Added)
                    {
                        List<string> cols = new List<string>();
                        foreach (string c in own)
                            if (changes.Columns.Contains(c) && !(dr[c] is DBNull)) { cols.Add(c); values.Add(dr[c]); }
                        sql.AppendFormat("INSERT INTO {0} ({1}) VALUES ({2})", tableName, string.Join(", ", cols), Params(0, cols.Count));
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        List<string> sets = new List<string>();
                        foreach (string c in own)
                            if (changes.Columns.Contains(c))
                            {
                                // A null goes back to the column's default, as on insert.
                                if (dr[c] is DBNull) { sets.Add(c + " = DEFAULT"); continue; }
                                // Parameter numbers follow values.Count, so nulls take none: a
                                // null, b 5, c "x" give "a = DEFAULT, b = @p0, c = @p1", and the
                                // first key becomes @p2.
                                sets.Add(c + " = @p" + values.Count);
                                values.Add(dr[c]);
                            }
                        // The key values come after the SET values and use the original row
                        // version, so a row whose key was edited is matched by its old key.
                        sql.AppendFormat("UPDATE {0} SET {1} WHERE {2}", tableName, string.Join(", ", sets), KeyWhere(keys, dr, values));
                    }
                    else if (dr.RowState == DataRowState.Deleted)
                        sql.AppendFormat("DELETE FROM {0} WHERE {1}", tableName, KeyWhere(keys, dr, values));
                    else
                        continue;
                    // Each row runs as its own command; the first failure ends the loop, with
                    // AffectedRecords counting only the rows before it.
                    using (NpgsqlCommand cmd = Sql.Command(Public.cn, sql.ToString(), values.ToArray()))
                        AffectedRecords += cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
        }

        private static string Params(int from, int count)
        {
            List<string> p = new List<string>();
            for (int i = from; i < from + count; i++) p.Add("@p" + i);
            return string.Join(", ", p);
        }

        private static string KeyWhere(List<string> keys, DataRow dr, List<object> values)
        {
            List<string> w = new List<string>();
            foreach (string k in keys)
            {
                w.Add(k + " = @p" + values.Count);
                values.Add(dr[k, DataRowVersion.Original]);
            }
            return string.Join(" AND ", w);
        }

        protected List<string> OwnColumns()
        {
            return Names("SELECT column_name FROM information_schema.columns WHERE table_schema = 'public' AND table_name = @p0 ORDER BY ordinal_position");
        }

        protected List<string> KeyColumns()
        {
            // Matching on both constraint and table name keeps same-named constraints of other
            // tables out; keys come in their order within the key.
            return Names("SELECT k.column_name FROM information_schema.table_constraints t JOIN information_schema.key_column_usage k " +
                "ON k.constraint_name = t.constraint_name AND k.table_name = t.table_name " +
                "WHERE t.table_schema = 'public' AND t.constraint_type = 'PRIMARY KEY' AND t.table_name = @p0 ORDER BY k.ordinal_position");
        }

        private List<string> Names(string sql)
        {
            List<string> names = new List<string>();
            foreach (DataRow dr in Sql.Query(Public.cn, sql, tableName.ToLower()).Rows) names.Add(Public.Get_String(dr[0]));
            return names;
        }
    }

    /// <summary>A table read with its Where, Group, Order and First applied before the look-up joins.</summary>
    public class Table : DataTier
    {
        public Table(string tablename) : base(tablename)
        {
        }

        protected override void ConstructDataAdapter()
        {
            // Where, Group, Order and First go in the inner query so LIMIT counts main rows rather
            // than joined rows; First 10 adds " LIMIT 10".
            StringBuilder inner = new StringBuilder("SELECT * FROM " + tableName);
            if (!string.IsNullOrEmpty(Where)) inner.Append(" WHERE " + Where);
            if (!string.IsNullOrEmpty(Group)) inner.Append(" GROUP BY " + Group);
            if (!string.IsNullOrEmpty(Order)) inner.Append(" ORDER BY " + Order);
            if (First >= 0) inner.Append(" LIMIT " + First);
            StringBuilder sql = new StringBuilder("SELECT " + tableName + ".*");
            foreach (string f in joinFields) sql.Append(", " + f);
            // Aliasing the subquery with the table's own name lets join conditions written against
            // that table still resolve.
            sql.AppendFormat(" FROM ({0}) {1}", inner, tableName);
            foreach (string j in joins) sql.Append(j);
            // Order is repeated outside because the joins do not keep the inner query's row order.
            if (!string.IsNullOrEmpty(Order)) sql.Append(" ORDER BY " + Order);
            adapter = new NpgsqlDataAdapter(sql.ToString(), Public.cn);
        }
    }
}
