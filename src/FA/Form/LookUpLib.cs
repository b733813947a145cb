using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// Look-up of a code in a catalogue (look-up definition table): an exact code within the filter
    /// is taken without a dialog; otherwise a pick list of the matching rows opens and Cancel gives
    /// null. emptyShow: an empty value opens the list; unknownShow: an unknown value opens it.
    /// </summary>
    public class LookUpLib
    {
        public DataRowView drvReturn;

        private readonly FATextBox box;
        private readonly FALabel label;
        private readonly bool emptyShow, unknownShow;
        private readonly string filter, code;
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<FATextBox, LookUpLib> attached =
            new System.Runtime.CompilerServices.ConditionalWeakTable<FATextBox, LookUpLib>();

        public LookUpLib(string value, bool emptyShow, bool unknownShow, string filter, string code)
        {
            this.emptyShow = emptyShow;
            this.unknownShow = unknownShow;
            this.filter = string.IsNullOrWhiteSpace(filter) ? "1=1" : filter;
            this.code = code;
            Find(value);
        }

        public LookUpLib(string value, bool emptyShow, bool unknownShow, string code)
            : this(value, emptyShow, unknownShow, "1=1", code)
        {
        }

        /// <summary>Attaches to a box: when it is validated, its code is looked up and the label gets the name.</summary>
        public LookUpLib(FATextBox box, FALabel label, bool emptyShow, bool unknownShow, string filter, string code)
        {
            this.box = box;
            this.label = label;
            this.emptyShow = emptyShow;
            this.unknownShow = unknownShow;
            this.filter = string.IsNullOrWhiteSpace(filter) ? "1=1" : filter;
            this.code = code;
            // A box keeps one look-up: attaching again (a form loaded again) replaces the earlier one.
            LookUpLib old;
            if (attached.TryGetValue(box, out old)) { box.Validated -= old.Box_Validated; attached.Remove(box); }
            attached.Add(box, this);
            box.Validated += Box_Validated;
            if (label != null) label.Value = Exact(Public.Get_String(box.Value).Trim()) is DataRowView drv ? NameOf(drv) : "";
        }

        public LookUpLib(FATextBox box, FALabel label, bool emptyShow, bool unknownShow, string code)
            : this(box, label, emptyShow, unknownShow, "1=1", code)
        {
        }

        private void Box_Validated(object sender, EventArgs e)
        {
            string value = Public.Get_String(box.Value).Trim();
            if (value == Public.Get_String(box.OldValue).Trim() && value != "") return;
            Find(value);
            if (drvReturn != null) box.Value = Public.Get_String(drvReturn[Def["key_field"].ToString().Trim()]);
            if (label != null) label.Value = drvReturn == null ? "" : NameOf(drvReturn);
        }

        private DataRow def;

        /// <summary>The look-up definition of code, read once.</summary>
        private DataRow Def
        {
            get
            {
                if (def != null) return def;
                DataTable dt = Sql.Query(Public.syscn, "SELECT * FROM lookupdef WHERE code = @p0", code);
                if (dt.Rows.Count == 0) throw new ArgumentException("No look-up definition: " + code);
                return def = dt.Rows[0];
            }
        }

        private string NameOf(DataRowView drv)
        {
            DataRow def = Def;
            string col = Public.Get_String(def[Public.M_LAN == "V" ? "name_field" : "name_field2"]).Trim();
            return drv.Row.Table.Columns.Contains(col) ? Public.Get_String(drv[col]) : "";
        }

        /// <summary>The row whose code is exactly value, within the filter, or null.</summary>
        private DataRowView Exact(string value)
        {
            DataRow def = Def;
            DataTable dt = Sql.Query(Public.cn, string.Format("SELECT * FROM {0} WHERE ({1}) AND {2} = @p0",
                Public.Get_String(def["table_name"]).Trim(), filter, Public.Get_String(def["key_field"]).Trim()), value);
            return dt.Rows.Count > 0 ? dt.DefaultView[0] : null;
        }

        private void Find(string value)
        {
            drvReturn = null;
            value = (value ?? "").Trim();
            DataRow def = Def;
            string table = Public.Get_String(def["table_name"]).Trim(), key = Public.Get_String(def["key_field"]).Trim();
            string name = Public.Get_String(def[Public.M_LAN == "V" ? "name_field" : "name_field2"]).Trim();
            string sql = string.Format("SELECT * FROM {0} WHERE ({1})", table, filter);
            if (value != "")
            {
                drvReturn = Exact(value);
                if (drvReturn != null || !unknownShow) return;
            }
            else if (!emptyShow) return;

            DataTable rows = value == "" ? null : Sql.Query(Public.cn, sql + string.Format(" AND ({0} ILIKE @p0 OR {1} ILIKE @p1) ORDER BY {0}", key, name), value + "%", "%" + value + "%");
            if (rows == null || rows.Rows.Count == 0) rows = Sql.Query(Public.cn, sql + " ORDER BY " + key);
            using (frmLookUp f = new frmLookUp(rows.DefaultView, Public.Get_String(def["fields"]), Public.Get_String(def[Public.M_LAN == "V" ? "caption_v" : "caption_e"])))
                if (f.ShowDialog() == DialogResult.OK) drvReturn = f.Selected;
        }
    }

    /// <summary>The pick list of a look-up: the matching rows; OK (or Enter, double click) takes the current one.</summary>
    public class frmLookUp : System.Windows.Forms.Form
    {
        public FAGrid grid = new FAGrid();
        public DataView dv;

        public frmLookUp(DataView dv, string fields, string title)
        {
            this.dv = dv;
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 360);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Button cancel = new Button { Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            ok.SetBounds(6, 328, 80, 26);
            cancel.SetBounds(92, 328, 80, 26);
            grid.SetBounds(0, 0, 560, 320);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowEditing = grid.AllowAddNew = grid.AllowDelete = false;
            // Enter chooses (the accept button) instead of moving down.
            grid.KeyActionEnter = KeyActionEnum.None;
            grid.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            Controls.Add(grid);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            this.fields = fields;
            grid.SetDataBinding(dv, null);
        }

        private readonly string fields;
        /// <summary>The row (0-based) current when the list opens.</summary>
        public int Position = -1;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrWhiteSpace(fields))
            {
                string[] shown = fields.Split(',');
                grid.ShowColumns(name => Array.Exists(shown, f => f.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)));
            }
            // The cursor starts on the given row, else the first, where the keys can move it.
            grid.Focus();
            for (int j = 1; j < grid.Cols.Count; j++)
                if (grid.Cols[j].Visible) { grid.Select(System.Math.Max(Position, 0) + 1, j); break; }
        }

        /// <summary>The row under the cursor, or the first when none is current.</summary>
        public DataRowView Selected
        {
            get
            {
                if (dv.Count == 0) return null;
                int r = grid.Row;
                return r >= 1 && r <= dv.Count ? (DataRowView)grid.Rows[r].DataSource : dv[0];
            }
        }
    }
}
