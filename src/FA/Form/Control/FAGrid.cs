using System;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
    /// <summary>
    /// The suite's grid: named number styles from the options, columns laid out from the
    /// grid-definition table, and the cell's value before an edit kept in Tag.
    /// </summary>
    public class FAGrid : C1FlexGrid
    {
        private static readonly string[,] StyleFormats = {
            { "SO_LUONG", "FORMAT_SO_LUONG" }, { "GIA", "FORMAT_GIA" }, { "GIA_NT", "FORMAT_GIA_NT" },
            { "TIEN", "FORMAT_TIEN" }, { "TIEN_NT", "FORMAT_TIEN_NT" }, { "TY_GIA", "FORMAT_TY_GIA" }, { "DATE", "FORMAT_DATE" } };

        public FAGrid()
        {
            for (int i = 0; i < StyleFormats.GetLength(0); i++)
            {
                CellStyle s = Styles.Add(StyleFormats[i, 0]);
                try { s.Format = Options.Str(StyleFormats[i, 1]); }
                catch (Exception) { s.Format = ""; }
            }
            BeforeEdit += (sender, e) => Tag = this[e.Row, e.Col];
        }

        public void SetDataBinding(object dataSource, string dataMember, bool autoResize)
        {
            AutoResize = autoResize;
            SetDataBinding(dataSource, dataMember);
        }

        /// <summary>Shows the columns whose name passes and hides the others.</summary>
        public void ShowColumns(Predicate<string> shown)
        {
            // Hiding a column moves it behind the shown ones: the columns are taken before.
            Column[] all = new Column[Cols.Count - 1];
            for (int j = 1; j < Cols.Count; j++) all[j - 1] = Cols[j];
            foreach (Column c in all) c.Visible = shown(c.Name);
        }

        /// <summary>
        /// Shows the columns of the grid definition gridId in its order, with its captions (by
        /// language), widths, styles and editability; other columns are hidden. A grid with no
        /// definition keeps all its columns.
        /// </summary>
        public void SetGridDefine(string gridId)
        {
            DataTable def = Sql.Query(Public.syscn, "SELECT * FROM griddef WHERE grid_id = @p0 ORDER BY stt", gridId);
            if (def.Rows.Count == 0) return;
            ShowColumns(name => false);
            int order = 0;
            foreach (DataRow dr in def.Rows)
            {
                Column c = Cols[Public.Get_String(dr["field"]).Trim()];
                if (c == null) continue;
                c.Visible = true;
                c.DisplayIndex = order++;
                c.Caption = Public.Get_String(dr[Public.M_LAN == "V" ? "caption_v" : "caption_e"]);
                c.Width = Public.Get_Int(dr["width"]);
                string style = Public.Get_String(dr["style"]).Trim();
                if (style != "") c.Style = Styles[style];
                c.AllowEditing = Public.Get_Int(dr["editable"]) == 1;
            }
        }
    }
}
