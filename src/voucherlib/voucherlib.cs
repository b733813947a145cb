/*
 * Drives a voucher entry form through static shared state: the header table (index 0) and line
 * tables taken from dsVoucher, views over them, a CurrencyManager on the header view, the current
 * header row and the mode character. VoucherInit must run after ListTableNames, dsVoucher and
 * frmVoucher are set, because it binds cmPh. Each position change then refilters view 1 to the
 * current stt_rec and, once SetDBindings has run, asks the form to refresh. Toolbar clicks route
 * to flows that change M_MODE and the rows and call the form's parameterless public methods by
 * name through reflection. The Init methods wire combos and currency, rate and date boxes, whose
 * Validated handlers act only after FinishedLoad is set and only in add or edit mode.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FA.Business;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace voucherlib
{
    /// <summary>
    /// The voucher engine: the loaded vouchers (header view 0, lines view 1), the current header,
    /// the mode (A add, E edit, U browse) and the toolbar flows that call the form's own methods.
    /// </summary>
    public class voucherlib
    {
        public static string Ma_Ct = "";
        public static DmCt boDmct;
        public static BusinessTier boVoucher;
        public static DataSet dsVoucher;
        public static string[] ListTableNames;
        public static DataTable[] ListDataTables;
        public static DataView[] ListDataViews;
        public static FAGrid[] ListGridDetails;
        public static FAForm frmVoucher;
        public static System.Windows.Forms.Control frmVoucherFirstControl;
        public static voucherlib vlib;
        public static FAForm frmSearch;
        public static bool FinishedLoad;
        public static char M_MODE = 'U';
        public static DataRowView drvPh;
        /// <summary>
        /// Holds the stt_rec of the current header, or is empty when there is none. While it is
        /// empty, new lines get no key, and view 1 shows only lines whose key is empty.
        /// </summary>
        public static string curVoucherID = "";
        public static int posPh;
        public static CurrencyManager cmPh;
        public static string Ma_Nt = "";
        public static decimal Ty_Gia = 1;
        public static FANumeric txtTy_Gia;
        public static string PhOrderDefault = "ngay_ct DESC, so_ct DESC";
        public static string CtOrderDefault = "stt_rec, ln";

        public ToolBar tbVoucher = new ToolBar();
        public StatusBar sbVoucher = new StatusBar();
        private static FACombo cboAction;
        /// <summary>
        /// Set by SetDBindings and cleared by VoucherInit(true). Until it is set, position changes
        /// skip the form's vTextRefresh and vCaptionRefresh.
        /// </summary>
        private static bool bound;
        private static DataTable dtActions;

        /// <summary>
        /// Each row holds a button's tag (used by the click and state switches), its Vietnamese
        /// caption and its English caption. The row index is also the button's image index.
        /// </summary>
        private static readonly string[,] Buttons = {
            { "New", "Mới", "New" }, { "Edit", "Sửa", "Edit" }, { "Save", "Lưu", "Save" }, { "Delete", "Xóa", "Delete" },
            { "Cancel", "Hủy bỏ", "Cancel" }, { "Print", "In", "Print" }, { "Search", "Tìm", "Search" }, { "View", "Xem", "View" },
            { "First", "Đầu", "First" }, { "Previous", "Trước", "Previous" }, { "Next", "Sau", "Next" }, { "Last", "Cuối", "Last" },
            { "Close", "Đóng", "Close" } };

        /// <summary>Limits a header filter to the voucher type.</summary>
        public static string GetPhWhere(string where)
        {
            // The filter is wrapped in parentheses so an OR inside it cannot get past the ma_ct
            // condition, and quotes in Ma_Ct are doubled. For example, "a=1 OR b=2" with Ma_Ct
            // "PX" gives "(a=1 OR b=2) AND ma_ct = 'PX'".
            return string.Format("({0}) AND ma_ct = '{1}'", where, Ma_Ct.Replace("'", "''"));
        }

        /// <summary>Takes the tables of dsVoucher and (re)makes their views; the first call also makes the detail grids.</summary>
        public static void VoucherInit(bool first)
        {
            ListDataTables = new DataTable[ListTableNames.Length];
            DataView[] views = new DataView[ListTableNames.Length];
            for (int i = 0; i < ListTableNames.Length; i++)
            {
                ListDataTables[i] = dsVoucher.Tables[ListTableNames[i]];
                views[i] = new DataView(ListDataTables[i]);
                // On a later call, each new view keeps the filter of the view it replaces, so
                // reloading does not drop the header filter.
                if (!first) views[i].RowFilter = ListDataViews[i].RowFilter;
            }
            // The headers keep the order they were read in: a sorted live view would move the row
            // being entered away from the header position, and the bound boxes would write into another.
            views[1].Sort = "ln";
            // No line shows until a header is current; cmPh_PositionChanged replaces this filter.
            views[1].RowFilter = "stt_rec = ''";
            ListDataViews = views;
            ListDataTables[1].TableNewRow += Lines_TableNewRow;
            if (first)
            {
                bound = false;
                // There is one grid per line table, so ListGridDetails[0] goes with table 1.
                ListGridDetails = new FAGrid[ListTableNames.Length - 1];
                for (int i = 0; i < ListGridDetails.Length; i++) ListGridDetails[i] = new FAGrid();
            }
            // The handler is removed from the old manager first, so a repeated init does not leave
            // two position handlers running.
            if (cmPh != null) cmPh.PositionChanged -= cmPh_PositionChanged;
            // The manager is keyed by view 0 in the form's BindingContext, so controls in this
            // form bound to that view share its position.
            cmPh = (CurrencyManager)frmVoucher.BindingContext[ListDataViews[0]];
            cmPh.PositionChanged += cmPh_PositionChanged;
        }

        /// <summary>A new line belongs to the current voucher and takes the next line number.</summary>
        private static void Lines_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // When no header is current, the new line is left without a key or a line number.
            if (curVoucherID == "") return;
            e.Row["stt_rec"] = curVoucherID;
            object max = ((DataTable)sender).Compute("MAX(ln)", "stt_rec = '" + curVoucherID.Replace("'", "''") + "'");
            // Line numbers start at short.MinValue and go up in steps of 256, counting only this
            // voucher's lines. For example, an empty voucher gives -32768, and the next line gets
            // -32768 + 256 = -32512.
            e.Row["ln"] = max is DBNull ? short.MinValue : Public.Get_Int(max) + 256;
        }

        public static void SetDBindings()
        {
            CallForm("SetDBindings");
            bound = true;
        }

        private static object CallForm(string method)
        {
            // The method is looked up by name with no parameters on the form's runtime type, so
            // any public parameterless method of the form can be called.
            MethodInfo mi = frmVoucher.GetType().GetMethod(method, Type.EmptyTypes);
            try { return mi.Invoke(frmVoucher, null); }
            catch (TargetInvocationException ex)
            {
                // Rethrows the form method's own exception with its original stack trace instead
                // of the reflection wrapper; the bare throw below is not reached.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Moves to the current header: its lines only in view 1, its currency and rate, the form refreshed.</summary>
        public static void cmPh_PositionChanged(object sender, EventArgs e)
        {
            // An empty list or position -1 clears the current header. Through the filter on an
            // empty key, this also empties view 1, while Ma_Nt and Ty_Gia keep their last values.
            if (cmPh.Count == 0 || cmPh.Position < 0)
            {
                drvPh = null;
                curVoucherID = "";
            }
            else
            {
                posPh = cmPh.Position;
                drvPh = (DataRowView)cmPh.Current;
                curVoucherID = Public.Get_String(drvPh["stt_rec"]);
                Ma_Nt = Public.Get_String(drvPh["ma_nt"]);
                Ty_Gia = Public.Get_Decimal(drvPh["ty_gia"]);
            }
            // Quotes in the key are doubled for the RowFilter expression.
            ListDataViews[1].RowFilter = "stt_rec = '" + curVoucherID.Replace("'", "''") + "'";
            if (drvPh != null && bound)
            {
                CallForm("vTextRefresh");
                CallForm("vCaptionRefresh");
            }
            RefreshState();
        }

        /// <summary>Outside add and edit no field or grid cell takes input; the toolbar follows the mode.</summary>
        public static void RefreshState()
        {
            bool editing = M_MODE == 'A' || M_MODE == 'E';
            if (!editing)
            {
                // Controls are only disabled here, and nothing in this method enables them again
                // in add or edit mode.
                Lock(frmVoucher);
                // A locked box keeps no focus, so leaving it runs no look-up.
                if (frmVoucher.ActiveControl != null && !frmVoucher.ActiveControl.Enabled) frmVoucher.ActiveControl = null;
                foreach (FAGrid g in ListGridDetails) g.AllowAddNew = g.AllowEditing = g.AllowDelete = false;
            }
            if (vlib == null) return;
            // Here any means at least one header is loaded. The default case (Edit, Delete, Print,
            // View and the moves) needs a header and browse mode. For example, in add mode only
            // Save, Cancel and Close are enabled.
            bool any = cmPh.Count > 0;
            foreach (ToolBarButton b in vlib.tbVoucher.Buttons)
            {
                switch ((string)b.Tag)
                {
                    case "Save": case "Cancel": b.Enabled = editing; break;
                    case "Close": b.Enabled = true; break;
                    case "New": case "Search": b.Enabled = !editing; break;
                    default: b.Enabled = !editing && any; break;
                }
            }
            // Shows the 1-based position: position 2 of 5 headers reads "3/5".
            vlib.sbVoucher.Panels[1].Text = any ? (cmPh.Position + 1) + "/" + cmPh.Count : "";
        }

        /// <summary>
        /// Recurses into containers but not into grids, which RefreshState locks through their
        /// Allow flags instead.
        /// </summary>
        private static void Lock(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c is TextBox || c is ComboBox || c is CheckBox) c.Enabled = false;
                else if (!(c is FAGrid)) Lock(c);
            }
        }

        public void frmVoucher_Init(FAForm form)
        {
            ImageList images = new ImageList();
            for (int i = 0; i < Buttons.GetLength(0); i++)
            {
                // Each button gets a blank 16x16 image at its own index.
                images.Images.Add(new Bitmap(16, 16));
                tbVoucher.Buttons.Add(new ToolBarButton { Tag = Buttons[i, 0], ImageIndex = i, Text = Buttons[i, Public.M_LAN == "V" ? 1 : 2] });
            }
            tbVoucher.ImageList = images;
            tbVoucher.TextAlign = ToolBarTextAlign.Right;
            tbVoucher.ButtonClick += tbVoucher_ButtonClick;
            sbVoucher.ShowPanels = true;
            sbVoucher.Panels.Add(new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring });
            sbVoucher.Panels.Add(new StatusBarPanel { Width = 100 });
            // The form's own controls move down below the toolbar.
            int h = tbVoucher.Height;
            // ClientSize, not Height: Mono puts the designer's ClientSize back when the form is created.
            form.ClientSize = new Size(form.ClientSize.Width, form.ClientSize.Height + h + sbVoucher.Height + 120);
            // For example, with a 28-pixel toolbar and a 22-pixel status bar, a control anchored
            // top and bottom moves down 28 and loses 50 pixels of height. A control not anchored
            // to the top moves up 22.
            foreach (System.Windows.Forms.Control c in form.Controls)
            {
                if ((c.Anchor & AnchorStyles.Top) == 0) { c.Top -= sbVoucher.Height; continue; }
                c.Top += h;
                if ((c.Anchor & AnchorStyles.Bottom) != 0) c.Height -= h + sbVoucher.Height;
            }
            // Both bars are added after the loop, so the loop never moves them.
            form.Controls.Add(tbVoucher);
            form.Controls.Add(sbVoucher);
        }

        public void tbVoucher_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Any exception from a flow, including those rethrown by CallForm, is reported by
            // Public.PrintError and does not leave the click handler.
            try
            {
                switch ((string)e.Button.Tag)
                {
                    case "New": New(); break;
                    case "Edit": Edit(); break;
                    case "Save": Save(); break;
                    case "Delete": Delete(); break;
                    case "Cancel": Cancel(); break;
                    case "Print": CallForm("Print"); break;
                    case "Search": CallForm("Search"); break;
                    case "View": View(); break;
                    case "First": Move(0); break;
                    // Move clamps the target, so Previous on the first header and Next on the last
                    // leave the position where it is.
                    case "Previous": Move(cmPh.Position - 1); break;
                    case "Next": Move(cmPh.Position + 1); break;
                    case "Last": Move(cmPh.Count - 1); break;
                    case "Close": frmVoucher.Close(); break;
                }
            }
            catch (Exception ex)
            {
                Public.PrintError(ex);
            }
        }

        private static void Move(int position)
        {
            if (cmPh.Count == 0) return;
            // With Count 5, position -1 becomes 0 and position 7 becomes 4.
            cmPh.Position = System.Math.Max(0, System.Math.Min(cmPh.Count - 1, position));
        }

        /// <summary>
        /// Makes the header with this key current. When it is already current or is not found, the
        /// handler is called directly, so the lines, state and form still refresh.
        /// </summary>
        private static void MoveTo(string stt_rec)
        {
            for (int i = 0; i < ListDataViews[0].Count; i++)
                if (Public.Get_String(ListDataViews[0][i]["stt_rec"]) == stt_rec)
                {
                    if (cmPh.Position != i) cmPh.Position = i;
                    else cmPh_PositionChanged(null, null);
                    return;
                }
            cmPh_PositionChanged(null, null);
        }

        public static bool CheckRights(string right)
        {
            return Security.CheckRights(right);
        }

        private static bool Allowed(string right)
        {
            if (CheckRights(right)) return true;
            Msg.Alert(SysMessage.Str("006"));
            return false;
        }

        /// <summary>A new header: new key, next number, today, base currency at rate 1, the user's unit and the creator.</summary>
        public static void New()
        {
            if (!Allowed("new")) return;
            // Pending edits of the current header are pushed into its row before the new row is
            // added.
            cmPh.EndCurrentEdit();
            DataRow r = ListDataTables[0].NewRow();
            string stt_rec = NewKey();
            r["stt_rec"] = stt_rec;
            r["ma_ct"] = Ma_Ct;
            // The last number stored for the voucher type is incremented with NextNumber.
            r["so_ct"] = NextNumber(boDmct.So_Ct);
            r["ngay_ct"] = r["ngay_lct"] = DateTime.Today;
            r["ma_nt"] = Options.Str("M_MA_NT0");
            r["ty_gia"] = 1m;
            r["ma_dvcs"] = Session.DfUnit;
            r["user_id0"] = Session.CurrUserId;
            r["date0"] = r["time0"] = DateTime.Now;
            // The first action of the type (lowest stt) gives the starting status.
            if (dtActions != null && dtActions.Rows.Count > 0) r["status"] = dtActions.Rows[0]["status"];
            ListDataTables[0].Rows.Add(r);
            // The mode is set before MoveTo, so the handler's RefreshState already shows the
            // add-mode toolbar.
            M_MODE = 'A';
            MoveTo(stt_rec);
            if (cboAction != null && cboAction.Items.Count > 0) cboAction.SelectedIndex = 0;
            frmVoucherFirstControl.Focus();
        }

        private static string NewKey()
        {
            while (true)
            {
                // The key is the trimmed Ma_Ct followed by a 15-digit timestamp down to
                // milliseconds.
                string key = Ma_Ct.Trim() + DateTime.Now.ToString("yyMMddHHmmssfff");
                // The key is checked against the loaded headers (Rows.Find requires a primary key
                // on table 0) and against the stored table. On a clash, the 2 ms wait gives the
                // next try a different timestamp.
                if (ListDataTables[0].Rows.Find(key) == null
                    && Sql.Query(Public.cn, "SELECT 1 FROM " + ListTableNames[0] + " WHERE stt_rec = @p0", key).Rows.Count == 0)
                    return key;
                System.Threading.Thread.Sleep(2);
            }
        }

        /// <summary>The number after last: its trailing digits plus one, same width (e.g. RQ0009 → RQ0010).</summary>
        public static string NextNumber(string last)
        {
            last = (last ?? "").Trim();
            int k = last.Length;
            while (k > 0 && char.IsDigit(last[k - 1])) k--;
            string digits = last.Substring(k);
            // With no trailing digit, "1" is appended: "RQ" gives "RQ1", and null or blank gives
            // "1".
            if (digits == "") return last + "1";
            string next = (decimal.Parse(digits) + 1).ToString();
            return last.Substring(0, k) + next.PadLeft(digits.Length, '0');
        }

        public static void Edit()
        {
            if (drvPh == null || !Allowed("edit")) return;
            // The form's Edit decides whether editing may start; a false result leaves the mode as
            // it was.
            if (!(bool)CallForm("Edit")) return;
            M_MODE = 'E';
            // No action is chosen, so opening changes no line: choosing one runs the form's action rules
            // on the lines, and the status then changes on save only when the user chooses an action.
            if (cboAction != null) cboAction.SelectedIndex = -1;
            // The direct handler call runs RefreshState, which switches the toolbar to edit mode.
            cmPh_PositionChanged(null, null);
            frmVoucherFirstControl.Focus();
        }

        /// <summary>Save: the chosen action sets the status, the change is stamped, then the form's Save checks and writes.</summary>
        public static void Save()
        {
            // Open cell and header edits are committed into their rows first, so the status, the
            // stamps and the form's Save all see the typed values.
            foreach (FAGrid g in ListGridDetails)
            {
                g.EndEdit();
                ((CurrencyManager)g.BindingContext[g.DataSource]).EndCurrentEdit();
            }
            cmPh.EndCurrentEdit();
            // The key is kept before saving so MoveTo can return to this voucher afterwards.
            string stt_rec = curVoucherID;
            // Combo index i maps to dtActions row i, because both come from the same ordered
            // query. Index -1, which Edit sets, leaves the status unchanged.
            if (cboAction != null && dtActions != null && cboAction.SelectedIndex >= 0 && cboAction.SelectedIndex < dtActions.Rows.Count)
                drvPh["status"] = dtActions.Rows[cboAction.SelectedIndex]["status"];
            drvPh["user_id2"] = Session.CurrUserId;
            drvPh["date2"] = drvPh["time2"] = DateTime.Now;
            if (!(bool)CallForm("Save")) return;
            // An exception held by boVoucher is reported, and the position is left where it is.
            if (boVoucher.Exception != null)
            {
                Msg.Alert(string.Format(SysMessage.Str("007"), boVoucher.Exception.Message));
                return;
            }
            MoveTo(stt_rec);
        }

        public static void Delete()
        {
            if (drvPh == null || !Allowed("delete")) return;
            CallForm("Delete");
            cmPh_PositionChanged(null, null);
        }

        /// <summary>Puts back the stored values and leaves add or edit.</summary>
        public static void Cancel()
        {
            string stt_rec = curVoucherID;
            foreach (FAGrid g in ListGridDetails)
            {
                g.CancelEdit();
                g.AllowAddNew = false;
                ((CurrencyManager)g.BindingContext[g.DataSource]).CancelCurrentEdit();
            }
            cmPh.CancelCurrentEdit();
            dsVoucher.RejectChanges();
            // The boxes read the stored values again (Mono refreshes them on its own only for the first
            // header); the same values they write back while reading are dropped.
            cmPh.Refresh();
            dsVoucher.RejectChanges();
            M_MODE = 'U';
            // RejectChanges removes an added header, so MoveTo does not find its key and refreshes
            // whichever header is then current.
            MoveTo(stt_rec);
        }

        /// <summary>The list of the loaded vouchers; choosing one moves the form to it.</summary>
        public static void View()
        {
            // A separate view with the same filter and sort, so moving through the look-up does
            // not move the form.
            DataView headers = new DataView(ListDataTables[0], ListDataViews[0].RowFilter, ListDataViews[0].Sort, DataViewRowState.CurrentRows);
            using (frmLookUp f = new frmLookUp(headers, "so_ct,ngay_ct,ma_kh,ten_kh,t_tt,ma_nt,status,dien_giai", SysMessage.Str("012")) { Position = cmPh.Position })
            {
                if (f.ShowDialog(frmVoucher) == DialogResult.OK && f.Selected != null)
                    MoveTo(Public.Get_String(f.Selected["stt_rec"]));
                else cmPh_PositionChanged(null, null);
            }
        }

        public static void frmVoucher_Init_Status(FACombo combo)
        {
            DataTable dt = Sql.Query(Public.syscn, "SELECT status, statusname, statusname2 FROM dmttct WHERE ma_ct = @p0 ORDER BY status", Ma_Ct);
            combo.List = ToList(dt, "status", Public.M_LAN == "V" ? "statusname" : "statusname2");
        }

        /// <summary>The actions of the voucher type; on save the chosen one sets the status.</summary>
        public static void frmVoucher_Init_Actions(FACombo combo)
        {
            cboAction = combo;
            // Rows are ordered by stt and ToList keeps that order, so combo index and dtActions
            // row index match; New and Save rely on this.
            dtActions = Sql.Query(Public.syscn, "SELECT stt, actionname, actionname2, status FROM dmxlct WHERE ma_ct = @p0 ORDER BY stt", Ma_Ct);
            combo.List = ToList(dtActions, "stt", Public.M_LAN == "V" ? "actionname" : "actionname2");
        }

        private static FAList[] ToList(DataTable dt, string value, string display)
        {
            FAList[] list = new FAList[dt.Rows.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = new FAList { Value = Public.Get_String(dt.Rows[i][value]).Trim(), Display = Public.Get_String(dt.Rows[i][display]) };
            return list;
        }

        /// <summary>Currency and rate: the base currency gives rate 1 (locked); a rate change runs the form's vFCRate.</summary>
        public static void frmVoucher_InitFC(FATextBox txtMa_Nt, FANumeric txtTy_Gia)
        {
            voucherlib.txtTy_Gia = txtTy_Gia;
            txtMa_Nt.Validated += (s, e) =>
            {
                // Does nothing while the form is loading or in browse mode.
                if (!FinishedLoad || (M_MODE != 'A' && M_MODE != 'E')) return;
                string ma_nt = Public.Get_String(txtMa_Nt.Value).Trim();
                // An unchanged, non-empty code needs no look-up, while an empty code always goes
                // to the look-up.
                if (ma_nt == Public.Get_String(txtMa_Nt.OldValue).Trim() && ma_nt != "") return;
                LookUpLib lookup = new LookUpLib(ma_nt, true, true, "dmnt");
                // When the look-up returns nothing, the previous code is put back.
                if (lookup.drvReturn == null) { txtMa_Nt.Value = txtMa_Nt.OldValue; return; }
                drvPh["ma_nt"] = txtMa_Nt.Value = Ma_Nt = Public.Get_String(lookup.drvReturn["ma_nt"]);
                txtMa_Nt.OldValue = txtMa_Nt.Value;
                // Only the base currency resets the rate to 1; any other currency keeps the rate
                // already entered.
                if (Ma_Nt == Options.Str("M_MA_NT0"))
                {
                    drvPh["ty_gia"] = txtTy_Gia.Value = Ty_Gia = 1m;
                    CallForm("vFCRate");
                    txtTy_Gia.OldValue = txtTy_Gia.Value;
                }
                CallForm("vCaptionRefresh");
            };
            txtTy_Gia.Validated += (s, e) =>
            {
                if (!FinishedLoad || (M_MODE != 'A' && M_MODE != 'E')) return;
                drvPh["ty_gia"] = Ty_Gia = Public.Get_Decimal(txtTy_Gia.Value);
                CallForm("vFCRate");
                txtTy_Gia.OldValue = txtTy_Gia.Value;
            };
        }

        /// <summary>The voucher date follows the document date unless the voucher type lets it be entered.</summary>
        public static void frmVoucher_InitDateVoucher(FADateTime txtNgay_Lct, FADateTime txtNgay_Ct)
        {
            txtNgay_Lct.Validated += (s, e) =>
            {
                if (!FinishedLoad || (M_MODE != 'A' && M_MODE != 'E')) return;
                // When M_Ngay_Ct is not 1, the voucher date always copies the document date. When
                // it is 1, the date is copied only into an empty voucher date.
                if (boDmct.M_Ngay_Ct != 1 || txtNgay_Ct.Value is DBNull)
                    drvPh["ngay_ct"] = txtNgay_Ct.Value = txtNgay_Lct.Value;
            };
            txtNgay_Ct.Validated += (s, e) =>
            {
                if (!FinishedLoad || (M_MODE != 'A' && M_MODE != 'E')) return;
                // A cleared voucher date is refilled from the document date.
                if (txtNgay_Ct.Value is DBNull) drvPh["ngay_ct"] = txtNgay_Ct.Value = txtNgay_Lct.Value;
            };
        }

        public static void SetGridDefine(string ma_ct, string table, FAGrid grid)
        {
            grid.SetGridDefine(table);
        }

        /// <summary>Fields tagged #NB# must be filled, and the voucher needs lines with an item each.</summary>
        public static bool CheckRowColEmpty()
        {
            System.Windows.Forms.Control blank = FindBlank(frmVoucher);
            if (blank != null)
            {
                // The message names the control without its first three characters: txtMa_Kh gives
                // "Ma_Kh".
                Msg.Alert(string.Format(SysMessage.Str("002"), blank.Name.Substring(3)));
                blank.Focus();
                return false;
            }
            // View 1 holds only the current voucher's lines, so this counts that voucher alone.
            if (ListDataViews[1].Count == 0)
            {
                Msg.Alert(SysMessage.Str("003"));
                return false;
            }
            for (int i = 0; i < ListDataViews[1].Count; i++)
                if (Public.Get_String(ListDataViews[1][i]["ma_vt"]).Trim() == "")
                {
                    Msg.Alert(SysMessage.Str("003"));
                    // Grid data rows start at 1, the same offset CheckGridItemValid uses, so view
                    // row i is grid row i + 1.
                    ListGridDetails[0].Select(i + 1, 1);
                    return false;
                }
            return true;
        }

        private static System.Windows.Forms.Control FindBlank(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                // Only controls with a public Value property of type object are checked. The
                // search is depth-first and returns the first blank in control order.
                PropertyInfo value = c.GetType().GetProperty("Value", typeof(object));
                if (value != null && Public.Get_String(c.Tag).Contains("#NB#") && Public.Get_String(value.GetValue(c)).Trim() == "")
                    return c;
                System.Windows.Forms.Control inner = FindBlank(c);
                if (inner != null) return inner;
            }
            return null;
        }

        public static void SetNotify(string text)
        {
            // Panel 0 is the spring panel. Text sent before vlib exists is dropped.
            if (vlib != null) vlib.sbVoucher.Panels[0].Text = text;
        }
    }

    /// <summary>Checks the lines of a grid: each item exists and has its inventory account.</summary>
    public class VoucherGridItemsValid
    {
        public string ColInvAccount = "";

        public bool CheckGridItemValid(FAGrid grid)
        {
            // Each line costs one database query, and the first line failing either check is
            // selected and ends the loop.
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                DataRowView r = grid.Rows[i].DataSource as DataRowView;
                if (r == null) continue;
                string ma_vt = Public.Get_String(r["ma_vt"]).Trim();
                if (Sql.Query(Public.cn, "SELECT 1 FROM dmvt WHERE ma_vt = @p0", ma_vt).Rows.Count == 0)
                {
                    Msg.Alert(string.Format(SysMessage.Str("004"), ma_vt));
                    grid.Select(i, 1);
                    return false;
                }
                // ColInvAccount names the line column holding the inventory account; when it is
                // left empty, this check is skipped.
                if (ColInvAccount != "" && Public.Get_String(r[ColInvAccount]).Trim() == "")
                {
                    Msg.Alert(string.Format(SysMessage.Str("005"), ma_vt));
                    grid.Select(i, 1);
                    return false;
                }
            }
            return true;
        }
    }
}
