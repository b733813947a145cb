/*
 * Lets a voucher take lines from earlier source documents. GetDataFromPrevious reads the static
 * settings and can ask for a date range and ma_kh in frmFilter. It builds header and line queries
 * in which each line's remainder is its quantity less what target vouchers other than the current
 * one already took, then shows the result in frmBrowse for ticking. It publishes dsImp, dvImp and
 * dvImp1 only on OK. dsImp is cleared first, so any cancel leaves it null. CheckEdit reports
 * whether later documents refer to a voucher.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using Npgsql;

namespace Processlib
{
    /// <summary>
    /// Takes lines from earlier documents: an optional filter dialog, the source headers and lines
    /// with the quantity that remains after what other target vouchers already took through the
    /// link fields (as so_luong), a browse with ticks, and on OK dsImp / dvImp / dvImp1.
    /// </summary>
    public class ProcessData
    {
        /// <summary>
        /// True shows a header grid above the lines. False shows the lines alone, and after OK each
        /// header's tag is set from its lines.
        /// </summary>
        public static bool List2Browse;
        public static bool MultiSelect = true;
        public static bool AutoSelectCt;
        /// <summary>
        /// When true, frmFilter is shown first; cancelling it ends the import with dsImp null.
        /// </summary>
        public static bool FormFilter;
        public static bool Ma_Kh_Visible;
        public static string SysID = "";
        public static string Gridid = "";
        /// <summary>
        /// The empty date (DateTime.MinValue) means no bound on that side.
        /// </summary>
        public static DateTime DfDFrom;
        public static DateTime DfDTo;
        public static string DfMa_kh = "";
        public static DataSet dsImp;
        public static DataView dvImp;
        public static DataView dvImp1;

        public static void GetDataFromPrevious(int kind, string phTable, string ctTable, string phFilter, string ctFilter, string qtyField,
            string toPhTable, string toCtTable, string toPhFilter, string toCtFilter, string toQtyField,
            string linkStt, string linkLn, string linkSo, string phFields, string phJoin, string ctFields, string ctJoin)
        {
            // Cleared first, so every early return leaves no import behind.
            dsImp = null;
            DateTime from = DfDFrom, to = DfDTo;
            string ma_kh = DfMa_kh ?? "";
            if (FormFilter)
            {
                using (frmFilter f = new frmFilter(from, to, ma_kh, Ma_Kh_Visible))
                {
                    if (f.ShowDialog() != DialogResult.OK) return;
                    // A cleared date box gives DBNull, which Get_DateTime turns into the empty
                    // date, so that bound is dropped.
                    from = Public.Get_DateTime(f.txtDFrom.Value);
                    to = Public.Get_DateTime(f.txtDTo.Value);
                    ma_kh = Public.Get_String(f.txtMa_Kh.Value).Trim();
                }
            }

            // The headers query serves twice: as the header list and as the subquery that limits
            // lines to those headers, so both tables obey one filter. Fill always binds @from, @to
            // and @ma_kh, even when they are not referenced.
            string headers = string.Format("SELECT * FROM {0} WHERE ({1})", phTable, phFilter);
            if (from != Public.GetEmptyDate()) headers += " AND ngay_ct >= @from";
            if (to != Public.GetEmptyDate()) headers += " AND ngay_ct <= @to";
            if (ma_kh != "") headers += " AND ma_kh = @ma_kh";
            // tag starts at 0 on every row; it is the tick column the browse toggles.
            string phSql = string.Format("SELECT 0 AS tag, a.*{0} FROM ({1}) a {2} ORDER BY a.ngay_ct, a.so_ct",
                Extra(phFields), headers, phJoin);
            // A correlated sum of toQtyField over target lines whose link fields point at this
            // source line, under target headers passing toPhFilter. It excludes the current
            // voucher (@cur), so that voucher's own earlier takes do not shrink what it may take
            // again.
            string taken = string.Format("SELECT SUM(t.{0}) FROM (SELECT * FROM {1} WHERE ({2})) t JOIN (SELECT * FROM {3} WHERE ({4})) h ON h.stt_rec = t.stt_rec " +
                "WHERE t.{5} = a.stt_rec AND t.{6} = a.ln AND t.stt_rec <> @cur", toQtyField, toCtTable, toCtFilter, toPhTable, toPhFilter, linkStt, linkLn);
            // Example: a line of 10 with takes of 3 and 4 gives so_luong_con 3. With no takes the
            // SUM is null, COALESCE makes it 0, and the remainder is 10. The LEFT JOIN keeps lines
            // whose item has no dmvt row, with ten_vt null.
            string ctSql = string.Format("SELECT 0 AS tag, a.*, vt_.ten_vt AS ten_vt{0}, a.{1} - COALESCE(({2}), 0) AS so_luong_con " +
                "FROM (SELECT * FROM {3} WHERE ({4}) AND stt_rec IN (SELECT stt_rec FROM ({5}) p)) a LEFT JOIN dmvt vt_ ON vt_.ma_vt = a.ma_vt {6} ORDER BY a.stt_rec, a.ln",
                Extra(ctFields), qtyField, taken, ctTable, ctFilter, headers, ctJoin);

            DataSet ds = new DataSet();
            ds.Tables.Add(Fill(phSql, phTable, from, to, ma_kh));
            DataTable lines = Fill(ctSql, ctTable, from, to, ma_kh);
            ds.Tables.Add(lines);

            // Lines show what remains; lines with nothing left, and headers left without lines, drop out.
            if (!lines.Columns.Contains("so_luong")) lines.Columns.Add("so_luong", typeof(decimal));
            // Select() returns an array, so deleting rows does not disturb the loop.
            foreach (DataRow dr in lines.Select())
            {
                // A remainder of zero or less drops the line. Otherwise so_luong is overwritten
                // with the remainder, so the import carries what is left rather than the original
                // quantity.
                if (Public.Get_Decimal(dr["so_luong_con"]) <= 0) dr.Delete();
                else dr["so_luong"] = dr["so_luong_con"];
            }
            // Select skips rows already deleted, so a header is removed when none of its lines
            // remain.
            foreach (DataRow dr in ds.Tables[0].Select())
                if (lines.Select("stt_rec = '" + Public.Get_String(dr["stt_rec"]).Replace("'", "''") + "'").Length == 0) dr.Delete();
            // AcceptChanges removes the deleted rows, so the browse and the views see only the
            // kept ones.
            ds.AcceptChanges();

            using (frmBrowse f = new frmBrowse(ds.Tables[0], lines))
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                if (!List2Browse)
                    foreach (DataRow h in ds.Tables[0].Rows)
                        h["tag"] = lines.Select("tag = 1 AND stt_rec = '" + Public.Get_String(h["stt_rec"]).Replace("'", "''") + "'").Length > 0 ? 1 : 0;
            }
            dsImp = ds;
            // The views cover every row, ticked or not; tag marks the chosen ones.
            dvImp = new DataView(ds.Tables[0]);
            dvImp1 = new DataView(lines);
        }

        private static string Extra(string fields)
        {
            // The leading comma lets the fields follow a.* directly; blank input adds nothing.
            return string.IsNullOrWhiteSpace(fields) ? "" : ", " + fields;
        }

        private static DataTable Fill(string sql, string name, DateTime from, DateTime to, string ma_kh)
        {
            DataTable dt = new DataTable(name);
            // Source data comes from the data connection, not the system one.
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, Public.cn))
            {
                cmd.Parameters.AddWithValue("from", from);
                cmd.Parameters.AddWithValue("to", to);
                cmd.Parameters.AddWithValue("ma_kh", ma_kh);
                // A null current voucher id is bound as "" so the <> comparison always has a
                // value.
                cmd.Parameters.AddWithValue("cur", voucherlib.voucherlib.curVoucherID ?? "");
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                    da.Fill(dt);
            }
            return dt;
        }
    }

    /// <summary>The filter dialog of an import: date range and, when shown, the supplier.</summary>
    public class frmFilter : FAForm
    {
        public FADateTime txtDFrom = new FADateTime();
        public FADateTime txtDTo = new FADateTime();
        public FATextBox txtMa_Kh = new FATextBox();

        public frmFilter(DateTime from, DateTime to, string ma_kh, bool maKhVisible)
        {
            Text = SysMessage.Str("013");
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 130);
            AddRow(SysMessage.Str("014"), txtDFrom, 10);
            AddRow(SysMessage.Str("015"), txtDTo, 36);
            // AddRow returns the label, so the label and the code box are shown or hidden
            // together.
            AddRow(SysMessage.Str("016"), txtMa_Kh, 62).Visible = txtMa_Kh.Visible = maKhVisible;
            txtDFrom.FormatType = txtDTo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            // An empty date is shown as a blank box rather than as DateTime.MinValue.
            txtDFrom.Value = from == Public.GetEmptyDate() ? (object)DBNull.Value : from;
            txtDTo.Value = to == Public.GetEmptyDate() ? (object)DBNull.Value : to;
            txtMa_Kh.Value = ma_kh;
            txtMa_Kh.CharacterCasing = CharacterCasing.Upper;
            new LookUpLib(txtMa_Kh, null, false, true, "dmkh");
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(120, 96, 80, 26);
            cancel.SetBounds(206, 96, 80, 26);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private Label AddRow(string caption, System.Windows.Forms.Control box, int top)
        {
            Label l = new Label { Text = caption };
            l.SetBounds(10, top + 3, 100, 20);
            box.SetBounds(115, top, 120, 20);
            Controls.Add(l);
            Controls.Add(box);
            return l;
        }
    }

    /// <summary>
    /// The browse of an import: headers above and the current header's lines below (two grids), or
    /// the lines alone. Space ticks the current row; with AutoSelectCt a header's tick goes to its
    /// lines.
    /// </summary>
    public class frmBrowse : FAForm
    {
        public FAGrid grdPh = new FAGrid();
        public FAGrid grdCt = new FAGrid();
        public DataView dvPh;
        public DataView dvCt;
        private CurrencyManager cmPh;

        public frmBrowse(DataTable headers, DataTable lines)
        {
            Text = SysMessage.Str("011");
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(780, 520);
            dvPh = new DataView(headers);
            dvCt = new DataView(lines);
            // The layout, the position tracking and the line filter all depend on this one flag.
            bool two = ProcessData.List2Browse;
            grdPh.Visible = two;
            grdPh.SetBounds(0, 0, 780, 230);
            // Alone, the lines grid takes the full height.
            grdCt.SetBounds(0, two ? 235 : 0, 780, two ? 245 : 480);
            grdPh.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grdCt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Button cancel = new Button { Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            ok.SetBounds(6, 488, 80, 26);
            cancel.SetBounds(92, 488, 80, 26);
            Controls.Add(grdPh);
            Controls.Add(grdCt);
            Controls.Add(ok);
            Controls.Add(cancel);
            // No AcceptButton is set; OK closes the form only through its own DialogResult.
            CancelButton = cancel;
            foreach (FAGrid g in new[] { grdPh, grdCt })
            {
                g.AllowAddNew = g.AllowDelete = false;
                g.KeyUp += Grid_KeyUp;
            }
            grdPh.SetDataBinding(dvPh, null);
            // The header grid reads the grid definition under Gridid with "_PH" appended.
            grdPh.SetGridDefine(ProcessData.Gridid + "_PH");
            grdCt.SetDataBinding(dvCt, null);
            grdCt.SetGridDefine(ProcessData.Gridid);
            if (two)
            {
                // Moving between headers refilters the lines, so the lower grid shows only the
                // current header's lines.
                cmPh = (CurrencyManager)BindingContext[dvPh];
                cmPh.PositionChanged += (s, e) => FilterLines();
                FilterLines();
            }
            // Subscribed in both modes, so a header tag change always reaches
            // Headers_ColumnChanged.
            headers.ColumnChanged += Headers_ColumnChanged;
        }

        private void FilterLines()
        {
            // With no current header, "1 = 0" hides every line.
            dvCt.RowFilter = cmPh.Position >= 0 && cmPh.Position < dvPh.Count
                ? "stt_rec = '" + Public.Get_String(dvPh[cmPh.Position]["stt_rec"]).Replace("'", "''") + "'" : "1 = 0";
        }

        /// <summary>Ticks or clears the current row of a grid.</summary>
        public void Tick(FAGrid grid)
        {
            DataView dv = grid == grdPh ? dvPh : dvCt;
            // grid.Row is treated as 1-based: Row 3 maps to dv[2]. A row of 0, or one past Count,
            // does nothing.
            int r = grid.Row;
            if (r < 1 || r > dv.Count) return;
            // A value of 1 becomes 0; anything else, including null, becomes 1.
            dv[r - 1]["tag"] = Public.Get_Int(dv[r - 1]["tag"]) == 1 ? 0 : 1;
            grid.Refresh();
        }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Space ticks; Ctrl+Space is left alone.
            if (e.KeyCode == Keys.Space && !e.Control) Tick((FAGrid)sender);
        }

        private void Headers_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName != "tag") return;
            // The row still holds the old value here, so the proposed value is the new tag.
            int tag = Public.Get_Int(e.ProposedValue);
            string stt_rec = Public.Get_String(e.Row["stt_rec"]).Replace("'", "''");
            if (ProcessData.AutoSelectCt)
                foreach (DataRow l in dvCt.Table.Select("stt_rec = '" + stt_rec + "'")) l["tag"] = tag;
            grdCt.Refresh();
        }
    }

    /// <summary>Whether a later document already refers to a voucher (then it may not be changed).</summary>
    public class CheckEdit
    {
        /// <summary>False when a return-to-supplier issue or a transport order refers to the request.</summary>
        public static bool PsProcess(string stt_rec, string ma_ct)
        {
            // A single referencing row in either table makes the result false.
            return Sql.Query(Public.cn, "SELECT 1 FROM ctpxt WHERE stt_rec_rq = @p0 UNION ALL SELECT 1 FROM ctlvc WHERE stt_rec_rq = @p0", stt_rec).Rows.Count == 0;
        }

        /// <summary>False when exchange/return issue lines (ct66) stand under the voucher.</summary>
        public static bool PoProcess(string stt_rec, string ma_ct)
        {
            // Any ct66 row with this stt_rec makes the result false.
            return Sql.Query(Public.cn, "SELECT 1 FROM ct66 WHERE stt_rec = @p0", stt_rec).Rows.Count == 0;
        }
    }
}
