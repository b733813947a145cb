/*
 * Search dialog that turns the entered criteria into SQL where clauses for the voucher list held
 * in voucherlib and applies them to the shared boVoucher object. On load it presets the unit code,
 * binds lookups, locks the user filter when rights require it, and fills the status combo for the
 * current language. On OK, header fields add clauses to a master filter and line fields add
 * clauses to a detail filter, which is nested into the master filter as an EXISTS subquery. The
 * previous PhWhere, First and CtWhere are saved before the new read and put back if it finds no
 * rows. The dialog closes in both cases.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Form;
using SmRightsLib;

using Npgsql;
using C1.Win.C1Input;
using C1.Win.C1List;

namespace voucher
{
    /// <summary>
    /// Each criterion control's Tag stores its SQL template, so most of the SQL this form produces
    /// is set in InitializeComponent rather than in cmdOk_Click.
    /// </summary>
    public class search : FA.Form.Control.FAForm
    {
        private FA.Form.Control.FATabControl tabSearch;
        private System.Windows.Forms.TabPage pageDk;
        private FA.Form.Control.FAButton cmdOk;
        private FA.Form.Control.FAButton cmdCancel;
        private FA.Form.Control.FAGroupBox faGroupBox3;
        private FA.Form.Control.FAGroupBox faGroupBox2;
        private FA.Form.Control.FAGroupBox faGroupBox1;
        private FA.Form.Control.FATextBox txtMa_Nt;
        private FA.Form.Control.FALabel faLabel4;
        private FA.Form.Control.FANumericTien txtT_Tt2;
        private FA.Form.Control.FANumericTien txtT_Tt1;
        private FA.Form.Control.FALabel faLabel3;
        private FA.Form.Control.FADateTime txtNgay_Lct2;
        private FA.Form.Control.FADateTime txtNgay_Lct1;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FATextBox txtSo_Ct2;
        private FA.Form.Control.FATextBox txtSo_Ct1;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FATextBox txtMa_Kh;
        private FA.Form.Control.FALabel faLabel12;
        private FA.Form.Control.FATextBox txtMa_Vt;
        private FA.Form.Control.FATextBox txtMa_Kho;
        private FA.Form.Control.FALabel faLabel6;
        private FA.Form.Control.FALabel faLabel13;
        private FA.Form.Control.FALabel faLabel10;
        private FA.Form.Control.FATextBox txtLoc_NSD;
        private FA.Form.Control.FALabel faLabel9;
        /// <summary>
        /// cmdOk_Click treats the selected value "*" as no status filter.
        /// </summary>
        private FA.Form.Control.FACombo txtStatus;
        private FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FALabel faLabel24;
        private FA.Form.Control.FALabel lblTen_dvcs;
        private FA.Form.Control.FATextBox txtSo_ct_pr1;
        private FA.Form.Control.FALabel faLabel7;
        private FA.Form.Control.FATextBox txtSo_dh;
        private FA.Form.Control.FALabel faLabel5;
        private System.ComponentModel.IContainer components = null;

        public search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles every single quote so typed text stays inside a quoted SQL literal, for example
        /// ab'c becomes ab''c. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        // Thực thi tìm kiếm
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Branch rights string, inserted into the inlist(...) clause that limits results to
            // units the user may see.
            string dvcs_rights = VoucherRights.GetBranchRights();

            // 1. Tim kiem tren Master
            // Dieu kien cua loai voucher
            string filter = string.Format("status <> '*'   AND ma_ct = '{0}'", voucherlib.voucherlib.Ma_Ct);

            // Dieu kien ve don vi co so -
            filter += string.Format(" AND inlist(ma_dvcs,'{0}')", dvcs_rights);
            // The template is the Tag segment between the first and second '#'. For example,
            // "Master# AND ma_dvcs LIKE '%{0}%'#" yields " AND ma_dvcs LIKE '%{0}%'", and the
            // escaped value fills {0}.
            if (Public.Get_String(txtMa_dvcs.Value) != "")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_dvcs.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_dvcs.Value)));
            else
                filter += string.Format(" AND inlist(ma_dvcs,'{0}')", dvcs_rights);

            // Dieu kien loc theo nguoi su dung -
            if (Public.Get_String(txtLoc_NSD.Value) == "1")
                filter += string.Format(" AND user_id0 = {0}", Session.CurrUserId);

            // Dieu kien trang thai -        
            if (Public.Get_String(txtStatus.SelectedValue) != "*")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtStatus.Tag), 2, '#'), SqlText(Public.Get_String(txtStatus.SelectedValue)));

            // fields in master
            // SoCt
            int len_so_ct = Public.Get_Int(Sql.GetValue(Public.cn, "columns", "length", "trim(column_name) = 'so_ct'"));
            // Both so_ct and the typed bound are left-padded to the column length so numbers
            // compare by width first. With length 5, '9' becomes '    9' and sorts before '   10',
            // where a plain text comparison would put '10' first.
            if (Public.Get_String(txtSo_Ct1.Value) != "")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct1.Tag), 2, '#'), len_so_ct, SqlText(Public.Get_String(txtSo_Ct1.Value)));

            // Upper bound. It uses the same padded width, so both bounds compare the same way.
            if (Public.Get_String(txtSo_Ct2.Value) != "")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct2.Tag), 2, '#'), len_so_ct, SqlText(Public.Get_String(txtSo_Ct2.Value)));

            // NgayCt
            if (Public.Get_DateTime(txtNgay_Lct1.Value) != Public.GetEmptyDate())
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct1.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct1.Value));

            // Upper date bound, inclusive through <=. An empty date adds no clause, so either end
            // of the range can be left open.
            if (Public.Get_DateTime(txtNgay_Lct2.Value) != Public.GetEmptyDate())
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct2.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct2.Value));

            // T_tt
            if (Public.Get_Decimal(txtT_Tt1.Value) != 0)
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtT_Tt1.Tag), 2, '#'), Public.Get_String(txtT_Tt1.Value));

            // A zero amount means no bound, so an amount of exactly zero cannot be used as a
            // limit. Amounts go into the template unquoted and without SqlText.
            if (Public.Get_Decimal(txtT_Tt2.Value) != 0)
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtT_Tt2.Tag), 2, '#'), Public.Get_String(txtT_Tt2.Value));

            // Ma_Nt
            if (Public.Get_String(txtMa_Nt.Value) != "")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Nt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Nt.Value)));

            // Ma_Kh 
            if (Public.Get_String(txtMa_Kh.Value) != "")
                filter += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kh.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kh.Value)));

            // 2. Tim kiem tren Detail
            string filter_ct = "1=1";

            // Ma_Vt
            if (Public.Get_String(txtMa_Vt.Value) != "")
                filter_ct += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Vt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Vt.Value)));

            // Ma_Kho
            if (Public.Get_String(txtMa_Kho.Value) != "")
                filter_ct += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kho.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kho.Value)));
            // So_dh
            if (Public.Get_String(txtSo_dh.Value) != "")
                filter_ct += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_dh.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_dh.Value)));
            // So_ct_pr1
            if (Public.Get_String(txtSo_ct_pr1.Value) != "")
                filter_ct += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pr1.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pr1.Value)));

            // Edit filter to search
            if (filter_ct.Trim() != "1=1")
                filter += string.Format(" AND exists (select 1 from {0} where stt_rec = {1}.stt_rec and {2})",
                        voucherlib.voucherlib.boDmct.M_Ct, voucherlib.voucherlib.boDmct.M_Ph, filter_ct);

            // Backup pháp hiện thời --> Dùng khi tìm kiếm thất bại
            string oldPh = voucherlib.voucherlib.boVoucher.PhWhere;
            // These three values are saved before they are overwritten so a search with no rows
            // can restore the list the user was already browsing.
            int oldFirst = voucherlib.voucherlib.boVoucher.First;
            string oldCt = voucherlib.voucherlib.boVoucher.CtWhere;

            // Thi hanh tim kiem
            voucherlib.voucherlib.boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(filter);
            voucherlib.voucherlib.boVoucher.First = -1;
            // CtWhere is "1=1" when no line field was filled. Otherwise the same clauses that went
            // into the EXISTS subquery also limit which detail rows are read.
            voucherlib.voucherlib.boVoucher.CtWhere = filter_ct;

            // ReadData uses the PhWhere, First and CtWhere values just set. AffectedRecords then
            // tells whether any master row matched.
            DataSet ds = voucherlib.voucherlib.boVoucher.ReadData();
            if (voucherlib.voucherlib.boVoucher.AffectedRecords >= 1)
            {
                // The new dataset must be in place before VoucherInit and SetDBindings, which set
                // up views and bindings over dsVoucher.
                voucherlib.voucherlib.dsVoucher = ds;
                voucherlib.voucherlib.VoucherInit(false);
                voucherlib.voucherlib.SetDBindings();

                // More than one matching master row opens the list view. A single row goes
                // straight to the position-changed handler, called with null arguments.
                if (voucherlib.voucherlib.ListDataViews[0].Count > 1)
                    voucherlib.voucherlib.View();
                else voucherlib.voucherlib.cmPh_PositionChanged(null, null);
            }
            else
            {
                // No rows: the message is shown first, then the saved state is restored so the
                // current list stays valid.
                Msg.Alert(SysMessage.Str("017"), this.Text);

                // Phuc hoi pháp hiện thời
                voucherlib.voucherlib.boVoucher.PhWhere = oldPh;
                voucherlib.voucherlib.boVoucher.First = oldFirst;
                voucherlib.voucherlib.boVoucher.CtWhere = oldCt;
            }
            // Reached on both the success and the failure path, so the dialog never stays open
            // after OK.
            Close();
        }

        /// <summary>
        /// Runs once when the form loads. It sets defaults and lookups that cmdOk_Click later reads
        /// through the same controls.
        /// </summary>
        private void search_Load(object sender, System.EventArgs e)
        {
            // Defaults the unit to the session's unit. Because the field is then non-empty,
            // cmdOk_Click adds its LIKE clause unless the user clears it.
            txtMa_dvcs.Value = Session.DfUnit;

            // DVCS
            string dvcs_rights = VoucherRights.GetBranchRights();
            // Limits the unit lookup to permitted branches, using the same inlist form as the
            // search filter.
            string filter_dvcs = string.Format("inlist(ma_dvcs,'{0}')", dvcs_rights);
            // LookUp các textbox
            LookUpLib Loc_dvcs = new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, filter_dvcs, "dmdvcs");
            // The currency, customer, item and warehouse lookups get no extra filter. Only the
            // unit lookup also fills a name label, lblTen_dvcs.
            LookUpLib Loc_Nt = new LookUpLib(txtMa_Nt, null, false, true, "dmnt");
            LookUpLib Loc_Kh = new LookUpLib(txtMa_Kh, null, false, true, "dmkh");
            LookUpLib Loc_Vt = new LookUpLib(txtMa_Vt, null, false, true, "dmvt");
            LookUpLib Loc_Kho = new LookUpLib(txtMa_Kho, null, false, true, "dmkho2");

            //Quyền tìm kiếm NSD0
            if (Security.CheckRights("read") || Session.Is_Admin)
            {
                txtLoc_NSD.Enabled = true;
            }
            else
            {
                // Without the read right and without admin status, the user filter is forced to
                // "1" and locked. cmdOk_Click then always adds user_id0 = current user id.
                txtLoc_NSD.Value = "1";
                txtLoc_NSD.Enabled = false;
            }

            // "V" loads statusname and "E" loads statusname2 from dmttct for this voucher type.
            // Any other language leaves the designer's single "Sử dụng"/"1" item in the combo.
            switch (Public.M_LAN)
            {
                case "V":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
                case "E":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname2 as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
            }

        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the second '#' segment of a criterion Tag is read; which filter a field feeds is
        /// set in cmdOk_Click, so changing a Tag template changes the generated SQL directly. {0}
        /// and {1} in the templates must match the arguments cmdOk_Click passes.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(search));
            FA.Form.Control.FAList faList3 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList4 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            this.tabSearch = new FA.Form.Control.FATabControl();
            this.pageDk = new System.Windows.Forms.TabPage();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.txtMa_Vt = new FA.Form.Control.FATextBox();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.txtLoc_NSD = new FA.Form.Control.FATextBox();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.txtMa_Nt = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.txtT_Tt2 = new FA.Form.Control.FANumericTien();
            this.txtT_Tt1 = new FA.Form.Control.FANumericTien();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtNgay_Lct2 = new FA.Form.Control.FADateTime();
            this.txtNgay_Lct1 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtSo_Ct2 = new FA.Form.Control.FATextBox();
            this.txtSo_Ct1 = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.faGroupBox2 = new FA.Form.Control.FAGroupBox();
            this.txtMa_Kho = new FA.Form.Control.FATextBox();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.faGroupBox3 = new FA.Form.Control.FAGroupBox();
            this.cmdOk = new FA.Form.Control.FAButton();
            this.cmdCancel = new FA.Form.Control.FAButton();
            this.txtSo_dh = new FA.Form.Control.FATextBox();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pr1 = new FA.Form.Control.FATextBox();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.tabSearch.SuspendLayout();
            this.pageDk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            this.faGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSearch
            // 
            this.tabSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabSearch.Controls.Add(this.pageDk);
            this.tabSearch.Location = new System.Drawing.Point(0, 0);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.SelectedIndex = 0;
            this.tabSearch.Size = new System.Drawing.Size(522, 322);
            this.tabSearch.TabIndex = 0;
            // 
            // pageDk
            // 
            this.pageDk.Controls.Add(this.txtMa_dvcs);
            this.pageDk.Controls.Add(this.faLabel24);
            this.pageDk.Controls.Add(this.lblTen_dvcs);
            this.pageDk.Controls.Add(this.txtStatus);
            this.pageDk.Controls.Add(this.txtMa_Vt);
            this.pageDk.Controls.Add(this.faLabel13);
            this.pageDk.Controls.Add(this.faLabel10);
            this.pageDk.Controls.Add(this.txtLoc_NSD);
            this.pageDk.Controls.Add(this.faLabel9);
            this.pageDk.Controls.Add(this.txtMa_Kh);
            this.pageDk.Controls.Add(this.faLabel12);
            this.pageDk.Controls.Add(this.txtMa_Nt);
            this.pageDk.Controls.Add(this.faLabel4);
            this.pageDk.Controls.Add(this.txtT_Tt2);
            this.pageDk.Controls.Add(this.txtT_Tt1);
            this.pageDk.Controls.Add(this.faLabel3);
            this.pageDk.Controls.Add(this.txtNgay_Lct2);
            this.pageDk.Controls.Add(this.txtNgay_Lct1);
            this.pageDk.Controls.Add(this.faLabel2);
            this.pageDk.Controls.Add(this.txtSo_Ct2);
            this.pageDk.Controls.Add(this.txtSo_Ct1);
            this.pageDk.Controls.Add(this.faLabel1);
            this.pageDk.Controls.Add(this.faGroupBox1);
            this.pageDk.Controls.Add(this.faGroupBox2);
            this.pageDk.Controls.Add(this.faGroupBox3);
            this.pageDk.Location = new System.Drawing.Point(4, 22);
            this.pageDk.Name = "pageDk";
            this.pageDk.Padding = new System.Windows.Forms.Padding(3);
            this.pageDk.Size = new System.Drawing.Size(514, 296);
            this.pageDk.TabIndex = 0;
            this.pageDk.Tag = "#L=122#";
            this.pageDk.Text = "Dieu kien loc";
            this.pageDk.UseVisualStyleBackColor = true;
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.White;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(126, 17);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_dvcs.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_dvcs.Size = new System.Drawing.Size(89, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = "Master# AND ma_dvcs LIKE \'%{0}%\'#";
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(12, 20);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.TabIndex = 190;
            this.faLabel24.Tag = "#L=917#";
            this.faLabel24.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(223, 20);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 189;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style3;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtStatus.ContentHeight = 15;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 15;
            this.txtStatus.EvenRowStyle = style4;
            this.txtStatus.FooterStyle = style5;
            this.txtStatus.HeadingStyle = style6;
            this.txtStatus.HighLightRowStyle = style7;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        faList3};
            this.txtStatus.Location = new System.Drawing.Point(281, 250);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style8;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.txtStatus.select = faList4;
            this.txtStatus.SelectedStyle = style9;
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.Style = style10;
            this.txtStatus.TabIndex = 10;
            this.txtStatus.Tag = "Master# AND status = \'{0}\'#";
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // txtMa_Vt
            // 
            this.txtMa_Vt.AttachInGrid = false;
            this.txtMa_Vt.Items = null;
            this.txtMa_Vt.Location = new System.Drawing.Point(126, 187);
            this.txtMa_Vt.MaxLength = 0;
            this.txtMa_Vt.Name = "txtMa_Vt";
            this.txtMa_Vt.OldValue = null;
            this.txtMa_Vt.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Vt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Vt.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Vt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Vt.TabIndex = 9;
            this.txtMa_Vt.Tag = "Detail# AND ma_vt LIKE \'%{0}%\'#";
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(12, 191);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(54, 13);
            this.faLabel13.TabIndex = 39;
            this.faLabel13.Tag = "#L=125#";
            this.faLabel13.Value = "Ma vat tu";
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(186, 254);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(54, 13);
            this.faLabel10.TabIndex = 32;
            this.faLabel10.Tag = "#L=115#";
            this.faLabel10.Value = "Trang thai";
            // 
            // txtLoc_NSD
            // 
            this.txtLoc_NSD.AttachInGrid = false;
            this.txtLoc_NSD.Items = "0|1";
            this.txtLoc_NSD.Location = new System.Drawing.Point(126, 250);
            this.txtLoc_NSD.MaxLength = 1;
            this.txtLoc_NSD.Name = "txtLoc_NSD";
            this.txtLoc_NSD.OldValue = null;
            this.txtLoc_NSD.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtLoc_NSD.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtLoc_NSD.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtLoc_NSD.Size = new System.Drawing.Size(36, 20);
            this.txtLoc_NSD.TabIndex = 9;
            this.txtLoc_NSD.TabStop = false;
            this.txtLoc_NSD.Tag = null;
            this.txtLoc_NSD.Value = "0";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(18, 254);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(48, 13);
            this.faLabel9.TabIndex = 31;
            this.faLabel9.Tag = "#L=114#";
            this.faLabel9.Value = "Lọc theo NSD (0/1)";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(126, 139);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Kh.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Kh.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kh.TabIndex = 8;
            this.txtMa_Kh.Tag = "Master# AND ma_kh LIKE \'%{0}%\'#";
            // 
            // faLabel12
            // 
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(12, 143);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(54, 13);
            this.faLabel12.TabIndex = 24;
            this.faLabel12.Tag = "#L=105#";
            this.faLabel12.Value = "Ma khach hang";
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(126, 115);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Nt.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Nt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Nt.TabIndex = 7;
            this.txtMa_Nt.Tag = "Master# AND ma_nt LIKE \'%{0}%\'#";
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(12, 119);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 20;
            this.faLabel4.Tag = "#L=118#";
            this.faLabel4.Value = "Ma ngoai te";
            // 
            // txtT_Tt2
            // 
            this.txtT_Tt2.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.txtT_Tt2.Location = new System.Drawing.Point(222, 91);
            this.txtT_Tt2.Name = "txtT_Tt2";
            this.txtT_Tt2.OldValue = null;
            this.txtT_Tt2.Size = new System.Drawing.Size(90, 20);
            this.txtT_Tt2.TabIndex = 6;
            this.txtT_Tt2.Tag = "Master# AND t_tt<={0}#";
            this.txtT_Tt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tt2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tt1
            // 
            this.txtT_Tt1.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.txtT_Tt1.Location = new System.Drawing.Point(126, 91);
            this.txtT_Tt1.Name = "txtT_Tt1";
            this.txtT_Tt1.OldValue = null;
            this.txtT_Tt1.Size = new System.Drawing.Size(90, 20);
            this.txtT_Tt1.TabIndex = 5;
            this.txtT_Tt1.Tag = "Master# AND t_tt>={0}#";
            this.txtT_Tt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tt1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(12, 95);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 17;
            this.faLabel3.Tag = "#L=103#";
            this.faLabel3.Value = "So tien tu/den";
            // 
            // txtNgay_Lct2
            // 
            this.txtNgay_Lct2.AttachInGrid = false;
            this.txtNgay_Lct2.EmptyAsNull = true;
            this.txtNgay_Lct2.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_Lct2.Location = new System.Drawing.Point(222, 67);
            this.txtNgay_Lct2.Name = "txtNgay_Lct2";
            this.txtNgay_Lct2.OldValue = null;
            this.txtNgay_Lct2.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Lct2.TabIndex = 4;
            this.txtNgay_Lct2.Tag = "Master# AND ngay_lct<=\'{0}\'#";
            this.txtNgay_Lct2.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            // 
            // txtNgay_Lct1
            // 
            this.txtNgay_Lct1.AttachInGrid = false;
            this.txtNgay_Lct1.EmptyAsNull = true;
            this.txtNgay_Lct1.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_Lct1.Location = new System.Drawing.Point(126, 67);
            this.txtNgay_Lct1.Name = "txtNgay_Lct1";
            this.txtNgay_Lct1.OldValue = null;
            this.txtNgay_Lct1.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Lct1.TabIndex = 3;
            this.txtNgay_Lct1.Tag = "Master# AND ngay_lct>=\'{0}\'#";
            this.txtNgay_Lct1.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(12, 71);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 14;
            this.faLabel2.Tag = "#L=102#";
            this.faLabel2.Value = "Ngay chung tu/den";
            // 
            // txtSo_Ct2
            // 
            this.txtSo_Ct2.AttachInGrid = false;
            this.txtSo_Ct2.Items = null;
            this.txtSo_Ct2.Location = new System.Drawing.Point(222, 43);
            this.txtSo_Ct2.MaxLength = 0;
            this.txtSo_Ct2.Name = "txtSo_Ct2";
            this.txtSo_Ct2.OldValue = null;
            this.txtSo_Ct2.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_Ct2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_Ct2.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_Ct2.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct2.TabIndex = 2;
            this.txtSo_Ct2.Tag = "Master# AND lpad(so_ct, {0}, \' \')<=lpad(\'{1}\', {0}, \' \')#";
            // 
            // txtSo_Ct1
            // 
            this.txtSo_Ct1.AttachInGrid = false;
            this.txtSo_Ct1.Items = null;
            this.txtSo_Ct1.Location = new System.Drawing.Point(126, 43);
            this.txtSo_Ct1.MaxLength = 0;
            this.txtSo_Ct1.Name = "txtSo_Ct1";
            this.txtSo_Ct1.OldValue = null;
            this.txtSo_Ct1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_Ct1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_Ct1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_Ct1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct1.TabIndex = 1;
            this.txtSo_Ct1.Tag = "Master# AND lpad(so_ct, {0}, \' \')>=lpad(\'{1}\', {0}, \' \')#";
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(12, 47);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 11;
            this.faLabel1.Tag = "#L=101#";
            this.faLabel1.Value = "So chung tu/den";
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Location = new System.Drawing.Point(6, 6);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(504, 159);
            this.faGroupBox1.TabIndex = 11;
            this.faGroupBox1.TabStop = false;
            // 
            // faGroupBox2
            // 
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pr1);
            this.faGroupBox2.Controls.Add(this.faLabel7);
            this.faGroupBox2.Controls.Add(this.txtSo_dh);
            this.faGroupBox2.Controls.Add(this.faLabel5);
            this.faGroupBox2.Controls.Add(this.txtMa_Kho);
            this.faGroupBox2.Controls.Add(this.faLabel6);
            this.faGroupBox2.Location = new System.Drawing.Point(6, 171);
            this.faGroupBox2.Name = "faGroupBox2";
            this.faGroupBox2.Size = new System.Drawing.Size(504, 70);
            this.faGroupBox2.TabIndex = 22;
            this.faGroupBox2.TabStop = false;
            // 
            // txtMa_Kho
            // 
            this.txtMa_Kho.AttachInGrid = false;
            this.txtMa_Kho.Items = null;
            this.txtMa_Kho.Location = new System.Drawing.Point(120, 40);
            this.txtMa_Kho.MaxLength = 0;
            this.txtMa_Kho.Name = "txtMa_Kho";
            this.txtMa_Kho.OldValue = null;
            this.txtMa_Kho.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Kho.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Kho.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kho.TabIndex = 0;
            this.txtMa_Kho.Tag = "Detail# AND ma_kho LIKE \'%{0}%\'#";
            // 
            // faLabel6
            // 
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(6, 44);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(48, 13);
            this.faLabel6.TabIndex = 36;
            this.faLabel6.Tag = "#L=123#";
            this.faLabel6.Value = "Ma kho";
            // 
            // faGroupBox3
            // 
            this.faGroupBox3.Location = new System.Drawing.Point(6, 238);
            this.faGroupBox3.Name = "faGroupBox3";
            this.faGroupBox3.Size = new System.Drawing.Size(504, 42);
            this.faGroupBox3.TabIndex = 23;
            this.faGroupBox3.TabStop = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(0, 328);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(78, 24);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Tag = "#L=116#";
            this.cmdOk.Text = "&Nhan";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(84, 328);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Tag = "#L=117#";
            this.cmdCancel.Text = "&Huy";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // txtSo_dh
            // 
            this.txtSo_dh.AttachInGrid = false;
            this.txtSo_dh.Items = null;
            this.txtSo_dh.Location = new System.Drawing.Point(405, 17);
            this.txtSo_dh.MaxLength = 0;
            this.txtSo_dh.Name = "txtSo_dh";
            this.txtSo_dh.OldValue = null;
            this.txtSo_dh.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_dh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_dh.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_dh.Size = new System.Drawing.Size(90, 20);
            this.txtSo_dh.TabIndex = 191;
            this.txtSo_dh.Tag = "Detail# AND so_dh LIKE \'%{0}%\'#";
            // 
            // faLabel5
            // 
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(291, 21);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(48, 13);
            this.faLabel5.TabIndex = 192;
            this.faLabel5.Tag = "#L=054#";
            this.faLabel5.Value = "Số HĐ";
            // 
            // txtSo_ct_pr1
            // 
            this.txtSo_ct_pr1.AttachInGrid = false;
            this.txtSo_ct_pr1.Items = null;
            this.txtSo_ct_pr1.Location = new System.Drawing.Point(405, 40);
            this.txtSo_ct_pr1.MaxLength = 0;
            this.txtSo_ct_pr1.Name = "txtSo_ct_pr1";
            this.txtSo_ct_pr1.OldValue = null;
            this.txtSo_ct_pr1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_pr1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_pr1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_pr1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pr1.TabIndex = 193;
            this.txtSo_ct_pr1.Tag = "Detail# AND so_ct_pr1 LIKE \'%{0}%\'#";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(291, 44);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 194;
            this.faLabel7.Tag = "#L=055#";
            this.faLabel7.Value = "Số phiếu nhập hàng";
            // 
            // search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(524, 362);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabSearch);
            this.Name = "search";
            this.Text = "Tim kiem";
            this.Load += new System.EventHandler(this.search_Load);
            this.tabSearch.ResumeLayout(false);
            this.pageDk.ResumeLayout(false);
            this.pageDk.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            this.faGroupBox2.ResumeLayout(false);
            this.faGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
