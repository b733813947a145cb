using FormControl=FA.Form.Control;
using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1List;
namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(voucher));
            C1.Win.C1List.Style captionStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style evenRowStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style footerStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style headingStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style highLightRowStyle2 = new C1.Win.C1List.Style();
            FormControl.FAList faList1 = new FormControl.FAList();
            C1.Win.C1List.Style oddRowStyle2 = new C1.Win.C1List.Style();
            FormControl.FAList _faList1 = new FormControl.FAList();
            C1.Win.C1List.Style selectedStyle2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style captionStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style evenRowStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style footerStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style headingStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style highLightRowStyle = new C1.Win.C1List.Style();
            FormControl.FAList faList2 = new FormControl.FAList();
            C1.Win.C1List.Style oddRowStyle = new C1.Win.C1List.Style();
            FormControl.FAList _faList2 = new FormControl.FAList();
            C1.Win.C1List.Style selectedStyle = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();

            tabCt = new FormControl.FATabControl();
            tabpageCt_page0 = new System.Windows.Forms.TabPage();
            this.grpGrid = new FormControl.FAGroupBox();
            this.txtT_So_Luong = new FormControl.FANumericSoLuong();
            this.faLabel12 = new FormControl.FALabel();
            tabPh = new FormControl.FATabControl();
            tabpagePh_page0 = new System.Windows.Forms.TabPage();
            lblDvcd = new FormControl.FALabel();
            txtMa_dvcs = new FormControl.FATextBox();
            faLabel20 = new FormControl.FALabel();
            txtOng_ba = new FormControl.FATextBox();
            faLabel17 = new FormControl.FALabel();
            faLabel13 = new FormControl.FALabel();
            txtNgay_Lct = new FormControl.FADateTime();
            faLabel2 = new FormControl.FALabel();
            txtTen_nvduyet = new FormControl.FALabel();
            txtTen_gd = new FormControl.FALabel();
            txtMa_Gd = new FormControl.FANumeric();
            txtMa_nv_duyet = new FormControl.FATextBox();
            faLabel11 = new FormControl.FALabel();
            txtMa_Kh = new FormControl.FATextBox();
            faLabel7 = new FormControl.FALabel();
            faLabel8 = new FormControl.FALabel();
            faLabel9 = new FormControl.FALabel();
            txtDien_giai = new FormControl.FATextBox();
            txtDia_chi = new FormControl.FATextBox();
            txtTen_Kh = new FormControl.FALabel();
            faLabel24 = new FormControl.FALabel();
            txtSo_Ct = new FormControl.FATextBoxPadL();
            faLabel1 = new FormControl.FALabel();
            faLabel3 = new FormControl.FALabel();
            txtTen_nvyc = new FormControl.FALabel();
            txtNgay_Ct = new FormControl.FADateTime();
            faLabel4 = new FormControl.FALabel();
            txtMa_Nt = new FormControl.FATextBox();
            txtMa_nvyc = new FormControl.FATextBox();
            txtTy_Gia = new FormControl.FANumericTyGia();
            faLabel5 = new FormControl.FALabel();
            txtStatus = new FormControl.FACombo();
            faLabel6 = new FormControl.FALabel();
            cboAction = new FormControl.FACombo();
            tabpagePh_page1 = new System.Windows.Forms.TabPage();
            txtMa_huyen = new FormControl.FATextBox();
            faLabel60 = new FormControl.FALabel();
            txtMa_tinh = new FormControl.FATextBox();
            faLabel59 = new FormControl.FALabel();
            faLabel41 = new FormControl.FALabel();
            txtSo_chuyen = new FormControl.FANumericSoLuong();
            txtGio_Gh = new FormControl.FADateTime();
            faLabel37 = new FormControl.FALabel();
            lblSo_km = new FormControl.FALabel();
            txtSo_km = new FormControl.FANumericSoLuong();
            lblTen_loai_vc = new FormControl.FALabel();
            txtMa_Loai_Vc = new FormControl.FATextBox();
            faLabel19 = new FormControl.FALabel();
            faLabel18 = new FormControl.FALabel();
            txtVc_yn = new FormControl.FACheckBox();
            faLabel14 = new FormControl.FALabel();
            txtNgay_Gh = new FormControl.FADateTime();
            faLabel16 = new FormControl.FALabel();
            faLabel15 = new FormControl.FALabel();
            txtT_Tt = new FormControl.FANumericTien();
            txtT_Tt_Nt = new FormControl.FANumericTienNt();
            txtT_Thue = new FormControl.FANumericTien();
            txtT_Thue_Nt = new FormControl.FANumericTienNt();
            txtT_Ck = new FormControl.FANumericTien();
            txtT_Ck_nt = new FormControl.FANumericTienNt();
            txtT_Tien0 = new FormControl.FANumericTien();
            txtT_Tien_Nt0 = new FormControl.FANumericTienNt();
            faLabel10 = new FormControl.FALabel();
            faLabel21 = new FormControl.FALabel();
            txtT_so_luong1 = new FormControl.FANumericSoLuong();
            tabCt.SuspendLayout();
            tabpageCt_page0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            tabPh.SuspendLayout();
            tabpagePh_page0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lblDvcd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtOng_ba)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Lct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_nvduyet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_nv_duyet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDien_giai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDia_chi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_nvyc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_nvyc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTy_Gia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboAction)).BeginInit();
            tabpagePh_page1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtMa_huyen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel60)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_tinh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_chuyen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtGio_Gh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblSo_km)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_km)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblTen_loai_vc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Loai_Vc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Gh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tt_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Thue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Thue_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Ck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Ck_nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tien0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tien_Nt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_so_luong1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCt
            // 
            tabCt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tabCt.Controls.Add(tabpageCt_page0);
            tabCt.Location = new System.Drawing.Point(0, 229);
            tabCt.Name = "tabCt";
            tabCt.SelectedIndex = 0;
            tabCt.Size = new System.Drawing.Size(782, 185);
            tabCt.TabIndex = 1;
            // 
            // tabpageCt_page0
            // 
            tabpageCt_page0.Controls.Add(this.grpGrid);
            tabpageCt_page0.Location = new System.Drawing.Point(4, 22);
            tabpageCt_page0.Name = "tabpageCt_page0";
            tabpageCt_page0.Padding = new System.Windows.Forms.Padding(3);
            tabpageCt_page0.Size = new System.Drawing.Size(774, 159);
            tabpageCt_page0.TabIndex = 0;
            tabpageCt_page0.Tag = "#L=016#";
            tabpageCt_page0.Text = "Chi tiet";
            tabpageCt_page0.UseVisualStyleBackColor = true;
            // 
            // grpGrid
            // 
            this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGrid.Location = new System.Drawing.Point(3, 3);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(768, 153);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Tag = "";
            // 
            // txtT_So_Luong
            // 
            this.txtT_So_Luong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_So_Luong.Enabled = false;
            this.txtT_So_Luong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtT_So_Luong.Location = new System.Drawing.Point(511, 421);
            this.txtT_So_Luong.Name = "txtT_So_Luong";
            this.txtT_So_Luong.OldValue = null;
            this.txtT_So_Luong.Size = new System.Drawing.Size(84, 20);
            this.txtT_So_Luong.TabIndex = 1;
            this.txtT_So_Luong.Tag = null;
            this.txtT_So_Luong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_So_Luong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel12
            // 
            this.faLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(439, 425);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(62, 15);
            this.faLabel12.TabIndex = 33;
            this.faLabel12.Tag = "#L=012#";
            this.faLabel12.Value = "Tong cong";
            // 
            // tabPh
            // 
            tabPh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tabPh.Controls.Add(tabpagePh_page0);
            tabPh.Controls.Add(tabpagePh_page1);
            tabPh.Location = new System.Drawing.Point(0, 20);
            tabPh.Name = "tabPh";
            tabPh.SelectedIndex = 0;
            tabPh.Size = new System.Drawing.Size(782, 207);
            tabPh.TabIndex = 0;
            // 
            // tabpagePh_page0
            // 
            tabpagePh_page0.Controls.Add(lblDvcd);
            tabpagePh_page0.Controls.Add(txtMa_dvcs);
            tabpagePh_page0.Controls.Add(faLabel20);
            tabpagePh_page0.Controls.Add(txtOng_ba);
            tabpagePh_page0.Controls.Add(faLabel17);
            tabpagePh_page0.Controls.Add(faLabel13);
            tabpagePh_page0.Controls.Add(txtNgay_Lct);
            tabpagePh_page0.Controls.Add(faLabel2);
            tabpagePh_page0.Controls.Add(txtTen_nvduyet);
            tabpagePh_page0.Controls.Add(txtTen_gd);
            tabpagePh_page0.Controls.Add(txtMa_Gd);
            tabpagePh_page0.Controls.Add(txtMa_nv_duyet);
            tabpagePh_page0.Controls.Add(faLabel11);
            tabpagePh_page0.Controls.Add(txtMa_Kh);
            tabpagePh_page0.Controls.Add(faLabel7);
            tabpagePh_page0.Controls.Add(faLabel8);
            tabpagePh_page0.Controls.Add(faLabel9);
            tabpagePh_page0.Controls.Add(txtDien_giai);
            tabpagePh_page0.Controls.Add(txtDia_chi);
            tabpagePh_page0.Controls.Add(txtTen_Kh);
            tabpagePh_page0.Controls.Add(faLabel24);
            tabpagePh_page0.Controls.Add(txtSo_Ct);
            tabpagePh_page0.Controls.Add(faLabel1);
            tabpagePh_page0.Controls.Add(faLabel3);
            tabpagePh_page0.Controls.Add(txtTen_nvyc);
            tabpagePh_page0.Controls.Add(txtNgay_Ct);
            tabpagePh_page0.Controls.Add(faLabel4);
            tabpagePh_page0.Controls.Add(txtMa_Nt);
            tabpagePh_page0.Controls.Add(txtMa_nvyc);
            tabpagePh_page0.Controls.Add(txtTy_Gia);
            tabpagePh_page0.Controls.Add(faLabel5);
            tabpagePh_page0.Controls.Add(txtStatus);
            tabpagePh_page0.Controls.Add(faLabel6);
            tabpagePh_page0.Controls.Add(cboAction);
            tabpagePh_page0.Location = new System.Drawing.Point(4, 22);
            tabpagePh_page0.Name = "tabpagePh_page0";
            tabpagePh_page0.Padding = new System.Windows.Forms.Padding(3);
            tabpagePh_page0.Size = new System.Drawing.Size(774, 181);
            tabpagePh_page0.TabIndex = 0;
            tabpagePh_page0.Tag = "#L=700#";
            tabpagePh_page0.Text = "Chi tiet";
            tabpagePh_page0.UseVisualStyleBackColor = true;
            // 
            // lblDvcd
            // 
            lblDvcd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblDvcd.AutoSize = true;
            lblDvcd.Location = new System.Drawing.Point(547, 11);
            lblDvcd.Name = "lblDvcd";
            lblDvcd.Size = new System.Drawing.Size(47, 15);
            lblDvcd.TabIndex = 237;
            lblDvcd.Tag = "#L=917#";
            lblDvcd.Value = "Đơn vị";
            // 
            // txtMa_dvcs
            // 
            txtMa_dvcs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtMa_dvcs.AttachInGrid = false;
            txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            txtMa_dvcs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_dvcs.Enabled = false;
            txtMa_dvcs.Items = null;
            txtMa_dvcs.Location = new System.Drawing.Point(680, 8);
            txtMa_dvcs.MaxLength = 0;
            txtMa_dvcs.Name = "txtMa_dvcs";
            txtMa_dvcs.OldValue = null;
            txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_dvcs.ReadOnly = true;
            txtMa_dvcs.Size = new System.Drawing.Size(84, 20);
            txtMa_dvcs.TabIndex = 236;
            txtMa_dvcs.Tag = "#NB#";
            // 
            // faLabel20
            // 
            faLabel20.AutoSize = true;
            faLabel20.Location = new System.Drawing.Point(13, 57);
            faLabel20.Name = "faLabel20";
            faLabel20.Size = new System.Drawing.Size(62, 15);
            faLabel20.TabIndex = 100;
            faLabel20.Tag = "#L=962#";
            faLabel20.Value = "Người liên lạc";
            // 
            // txtOng_ba
            // 
            txtOng_ba.AttachInGrid = false;
            txtOng_ba.BorderColor = System.Drawing.Color.Gray;
            txtOng_ba.Items = null;
            txtOng_ba.Location = new System.Drawing.Point(97, 53);
            txtOng_ba.MaxLength = 0;
            txtOng_ba.Name = "txtOng_ba";
            txtOng_ba.OldValue = null;
            txtOng_ba.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtOng_ba.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtOng_ba.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtOng_ba.Size = new System.Drawing.Size(302, 20);
            txtOng_ba.TabIndex = 2;
            txtOng_ba.Tag = null;
            // 
            // faLabel17
            // 
            faLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel17.AutoSize = true;
            faLabel17.Location = new System.Drawing.Point(547, 61);
            faLabel17.Name = "faLabel17";
            faLabel17.Size = new System.Drawing.Size(62, 15);
            faLabel17.TabIndex = 97;
            faLabel17.Tag = null;
            faLabel17.Value = "Ngày lct";
            // 
            // faLabel13
            // 
            faLabel13.AutoSize = true;
            faLabel13.Location = new System.Drawing.Point(13, 149);
            faLabel13.Name = "faLabel13";
            faLabel13.Size = new System.Drawing.Size(62, 15);
            faLabel13.TabIndex = 96;
            faLabel13.Tag = "#L=029#";
            faLabel13.Value = "Nguoi duyet";
            faLabel13.Visible = false;
            // 
            // txtNgay_Lct
            // 
            txtNgay_Lct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtNgay_Lct.AttachInGrid = false;
            txtNgay_Lct.EmptyAsNull = true;
            txtNgay_Lct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            txtNgay_Lct.Location = new System.Drawing.Point(680, 55);
            txtNgay_Lct.Name = "txtNgay_Lct";
            txtNgay_Lct.OldValue = null;
            txtNgay_Lct.Size = new System.Drawing.Size(84, 20);
            txtNgay_Lct.TabIndex = 9;
            txtNgay_Lct.Tag = "#NB#";
            txtNgay_Lct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            faLabel2.AutoSize = true;
            faLabel2.Location = new System.Drawing.Point(397, 182);
            faLabel2.Name = "faLabel2";
            faLabel2.Size = new System.Drawing.Size(55, 15);
            faLabel2.TabIndex = 92;
            faLabel2.Tag = "#L=007#";
            faLabel2.Value = "Ngay lap chung tu";
            // 
            // txtTen_nvduyet
            // 
            txtTen_nvduyet.AutoSize = true;
            txtTen_nvduyet.ForeColor = System.Drawing.Color.Blue;
            txtTen_nvduyet.Location = new System.Drawing.Point(199, 149);
            txtTen_nvduyet.Name = "txtTen_nvduyet";
            txtTen_nvduyet.Size = new System.Drawing.Size(88, 15);
            txtTen_nvduyet.TabIndex = 95;
            txtTen_nvduyet.Tag = null;
            txtTen_nvduyet.Value = "";
            txtTen_nvduyet.Visible = false;
            // 
            // txtTen_gd
            // 
            txtTen_gd.AutoSize = true;
            txtTen_gd.ForeColor = System.Drawing.Color.Blue;
            txtTen_gd.Location = new System.Drawing.Point(145, 11);
            txtTen_gd.Name = "txtTen_gd";
            txtTen_gd.Size = new System.Drawing.Size(61, 15);
            txtTen_gd.TabIndex = 91;
            txtTen_gd.Tag = null;
            txtTen_gd.Value = "";
            // 
            // txtMa_Gd
            // 
            txtMa_Gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_Gd.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtMa_Gd.Location = new System.Drawing.Point(97, 7);
            txtMa_Gd.MaxLength = 0;
            txtMa_Gd.Name = "txtMa_Gd";
            txtMa_Gd.OldValue = null;
            txtMa_Gd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_Gd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_Gd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_Gd.Size = new System.Drawing.Size(42, 20);
            txtMa_Gd.TabIndex = 0;
            txtMa_Gd.Tag = "#NB#";
            txtMa_Gd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMa_Gd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtMa_Gd.Validated += new System.EventHandler(this.txtMa_Gd_Validated);
            // 
            // txtMa_nv_duyet
            // 
            txtMa_nv_duyet.AttachInGrid = false;
            txtMa_nv_duyet.BorderColor = System.Drawing.Color.Gray;
            txtMa_nv_duyet.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_nv_duyet.Items = null;
            txtMa_nv_duyet.Location = new System.Drawing.Point(97, 145);
            txtMa_nv_duyet.MaxLength = 0;
            txtMa_nv_duyet.Name = "txtMa_nv_duyet";
            txtMa_nv_duyet.OldValue = null;
            txtMa_nv_duyet.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_nv_duyet.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_nv_duyet.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_nv_duyet.Size = new System.Drawing.Size(96, 20);
            txtMa_nv_duyet.TabIndex = 7;
            txtMa_nv_duyet.Tag = null;
            txtMa_nv_duyet.Visible = false;
            this.txtMa_nv_duyet.Validated += new System.EventHandler(this.txtMa_nv_duyet_Validated);
            // 
            // faLabel11
            // 
            faLabel11.AutoSize = true;
            faLabel11.Location = new System.Drawing.Point(13, 11);
            faLabel11.Name = "faLabel11";
            faLabel11.Size = new System.Drawing.Size(62, 15);
            faLabel11.TabIndex = 90;
            faLabel11.Tag = "#L=003#";
            faLabel11.Value = "Loai phieu thu";
            // 
            // txtMa_Kh
            // 
            txtMa_Kh.AttachInGrid = false;
            txtMa_Kh.BorderColor = System.Drawing.Color.Gray;
            txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_Kh.Items = null;
            txtMa_Kh.Location = new System.Drawing.Point(97, 30);
            txtMa_Kh.MaxLength = 0;
            txtMa_Kh.Name = "txtMa_Kh";
            txtMa_Kh.OldValue = null;
            txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_Kh.Size = new System.Drawing.Size(96, 20);
            txtMa_Kh.TabIndex = 1;
            txtMa_Kh.Tag = "#NB#";
            this.txtMa_Kh.Validated += new System.EventHandler(this.txtMa_Kh_Validated);
            // 
            // faLabel7
            // 
            faLabel7.AutoSize = true;
            faLabel7.Location = new System.Drawing.Point(13, 34);
            faLabel7.Name = "faLabel7";
            faLabel7.Size = new System.Drawing.Size(55, 15);
            faLabel7.TabIndex = 79;
            faLabel7.Tag = "#L=005#";
            faLabel7.Value = "Ma Kh";
            // 
            // faLabel8
            // 
            faLabel8.AutoSize = true;
            faLabel8.Location = new System.Drawing.Point(13, 104);
            faLabel8.Name = "faLabel8";
            faLabel8.Size = new System.Drawing.Size(55, 15);
            faLabel8.TabIndex = 80;
            faLabel8.Tag = "#L=007#";
            faLabel8.Value = "Nguoi giao hang";
            // 
            // faLabel9
            // 
            faLabel9.AutoSize = true;
            faLabel9.Location = new System.Drawing.Point(13, 81);
            faLabel9.Name = "faLabel9";
            faLabel9.Size = new System.Drawing.Size(55, 15);
            faLabel9.TabIndex = 82;
            faLabel9.Tag = "#L=006#";
            faLabel9.Value = "Dien giai";
            // 
            // txtDien_giai
            // 
            txtDien_giai.AttachInGrid = false;
            txtDien_giai.BorderColor = System.Drawing.Color.Gray;
            txtDien_giai.Items = null;
            txtDien_giai.Location = new System.Drawing.Point(97, 100);
            txtDien_giai.MaxLength = 0;
            txtDien_giai.Name = "txtDien_giai";
            txtDien_giai.OldValue = null;
            txtDien_giai.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtDien_giai.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtDien_giai.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtDien_giai.Size = new System.Drawing.Size(302, 20);
            txtDien_giai.TabIndex = 5;
            txtDien_giai.Tag = null;
            // 
            // txtDia_chi
            // 
            txtDia_chi.AttachInGrid = false;
            txtDia_chi.BorderColor = System.Drawing.Color.Gray;
            txtDia_chi.Items = null;
            txtDia_chi.Location = new System.Drawing.Point(97, 77);
            txtDia_chi.MaxLength = 0;
            txtDia_chi.Name = "txtDia_chi";
            txtDia_chi.OldValue = null;
            txtDia_chi.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtDia_chi.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtDia_chi.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtDia_chi.Size = new System.Drawing.Size(302, 20);
            txtDia_chi.TabIndex = 4;
            txtDia_chi.Tag = null;
            // 
            // txtTen_Kh
            // 
            txtTen_Kh.AutoSize = true;
            txtTen_Kh.ForeColor = System.Drawing.Color.Blue;
            txtTen_Kh.Location = new System.Drawing.Point(199, 34);
            txtTen_Kh.Name = "txtTen_Kh";
            txtTen_Kh.Size = new System.Drawing.Size(62, 15);
            txtTen_Kh.TabIndex = 83;
            txtTen_Kh.Tag = null;
            txtTen_Kh.Value = "";
            // 
            // faLabel24
            // 
            faLabel24.AutoSize = true;
            faLabel24.Location = new System.Drawing.Point(13, 126);
            faLabel24.Name = "faLabel24";
            faLabel24.Size = new System.Drawing.Size(62, 15);
            faLabel24.TabIndex = 85;
            faLabel24.Tag = "#L=004#";
            faLabel24.Value = "Tai khoan no";
            // 
            // txtSo_Ct
            // 
            txtSo_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtSo_Ct.AttachInGrid = false;
            txtSo_Ct.BorderColor = System.Drawing.Color.Gray;
            txtSo_Ct.Items = null;
            txtSo_Ct.Location = new System.Drawing.Point(680, 33);
            txtSo_Ct.MaxLength = 0;
            txtSo_Ct.Name = "txtSo_Ct";
            txtSo_Ct.OldValue = null;
            txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtSo_Ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtSo_Ct.Size = new System.Drawing.Size(84, 20);
            txtSo_Ct.TabIndex = 8;
            txtSo_Ct.Tag = "#NB#";
            txtSo_Ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtSo_Ct.TrimStart = true;
            // 
            // faLabel1
            // 
            faLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel1.AutoSize = true;
            faLabel1.Location = new System.Drawing.Point(547, 37);
            faLabel1.Name = "faLabel1";
            faLabel1.Size = new System.Drawing.Size(55, 15);
            faLabel1.TabIndex = 63;
            faLabel1.Tag = "#L=008#";
            faLabel1.Value = "So chung tu";
            // 
            // faLabel3
            // 
            faLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel3.AutoSize = true;
            faLabel3.Location = new System.Drawing.Point(547, 81);
            faLabel3.Name = "faLabel3";
            faLabel3.Size = new System.Drawing.Size(55, 15);
            faLabel3.TabIndex = 69;
            faLabel3.Tag = "#L=009#";
            faLabel3.Value = "Ngay hieu luc";
            // 
            // txtTen_nvyc
            // 
            txtTen_nvyc.AutoSize = true;
            txtTen_nvyc.ForeColor = System.Drawing.Color.Blue;
            txtTen_nvyc.Location = new System.Drawing.Point(199, 126);
            txtTen_nvyc.Name = "txtTen_nvyc";
            txtTen_nvyc.Size = new System.Drawing.Size(70, 15);
            txtTen_nvyc.TabIndex = 84;
            txtTen_nvyc.Tag = null;
            txtTen_nvyc.Value = "";
            // 
            // txtNgay_Ct
            // 
            txtNgay_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtNgay_Ct.AttachInGrid = false;
            txtNgay_Ct.EmptyAsNull = true;
            txtNgay_Ct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            txtNgay_Ct.Location = new System.Drawing.Point(680, 77);
            txtNgay_Ct.Name = "txtNgay_Ct";
            txtNgay_Ct.OldValue = null;
            txtNgay_Ct.Size = new System.Drawing.Size(84, 20);
            txtNgay_Ct.TabIndex = 10;
            txtNgay_Ct.Tag = "#NB#";
            txtNgay_Ct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel4
            // 
            faLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel4.AutoSize = true;
            faLabel4.Location = new System.Drawing.Point(547, 105);
            faLabel4.Name = "faLabel4";
            faLabel4.Size = new System.Drawing.Size(55, 15);
            faLabel4.TabIndex = 71;
            faLabel4.Tag = null;
            faLabel4.Value = "Tỷ giá";
            // 
            // txtMa_Nt
            // 
            txtMa_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtMa_Nt.AttachInGrid = false;
            txtMa_Nt.BorderColor = System.Drawing.Color.Gray;
            txtMa_Nt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_Nt.Items = null;
            txtMa_Nt.Location = new System.Drawing.Point(642, 102);
            txtMa_Nt.MaxLength = 0;
            txtMa_Nt.Name = "txtMa_Nt";
            txtMa_Nt.OldValue = null;
            txtMa_Nt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_Nt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_Nt.Size = new System.Drawing.Size(32, 20);
            txtMa_Nt.TabIndex = 9;
            txtMa_Nt.Tag = "#NB#";
            // 
            // txtMa_nvyc
            // 
            txtMa_nvyc.AttachInGrid = false;
            txtMa_nvyc.BorderColor = System.Drawing.Color.Gray;
            txtMa_nvyc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_nvyc.Items = null;
            txtMa_nvyc.Location = new System.Drawing.Point(97, 122);
            txtMa_nvyc.MaxLength = 0;
            txtMa_nvyc.Name = "txtMa_nvyc";
            txtMa_nvyc.OldValue = null;
            txtMa_nvyc.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_nvyc.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_nvyc.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_nvyc.Size = new System.Drawing.Size(96, 20);
            txtMa_nvyc.TabIndex = 6;
            txtMa_nvyc.Tag = null;
            this.txtMa_nvyc.Validated += new System.EventHandler(this.txtMa_nvyc_Validated);
            // 
            // txtTy_Gia
            // 
            txtTy_Gia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtTy_Gia.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtTy_Gia.Location = new System.Drawing.Point(680, 102);
            txtTy_Gia.Name = "txtTy_Gia";
            txtTy_Gia.OldValue = null;
            txtTy_Gia.Size = new System.Drawing.Size(84, 20);
            txtTy_Gia.TabIndex = 10;
            txtTy_Gia.Tag = "#NB#";
            txtTy_Gia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTy_Gia.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel5
            // 
            faLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel5.AutoSize = true;
            faLabel5.Location = new System.Drawing.Point(547, 132);
            faLabel5.Name = "faLabel5";
            faLabel5.Size = new System.Drawing.Size(55, 15);
            faLabel5.TabIndex = 74;
            faLabel5.Tag = "#LS011#";
            faLabel5.Value = "Trang thai";
            // 
            // txtStatus
            // 
            txtStatus.AddItemSeparator = ';';
            txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtStatus.Caption = "";
            txtStatus.CaptionHeight = 17;
            txtStatus.CaptionStyle = captionStyle2;
            txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            txtStatus.ColumnCaptionHeight = 17;
            txtStatus.ColumnFooterHeight = 17;
            txtStatus.ContentHeight = 18;
            txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            txtStatus.EditorHeight = 18;
            txtStatus.Enabled = false;
            txtStatus.EvenRowStyle = evenRowStyle2;
            txtStatus.FooterStyle = footerStyle2;
            txtStatus.HeadingStyle = headingStyle2;
            txtStatus.HighLightRowStyle = highLightRowStyle2;
            txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            txtStatus.ItemHeight = 15;
            txtStatus.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            txtStatus.List = new FormControl.FAList[] {
        faList1};
            txtStatus.Location = new System.Drawing.Point(626, 128);
            txtStatus.MatchEntryTimeout = ((long)(2000));
            txtStatus.MaxDropDownItems = ((short)(5));
            txtStatus.MaxLength = 32767;
            txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            txtStatus.Name = "txtStatus";
            txtStatus.OddRowStyle = oddRowStyle2;
            txtStatus.OldValue = null;
            txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            _faList1.Display = "Sử dụng";
            _faList1.Value = "1";
            txtStatus.select = _faList1;
            txtStatus.SelectedStyle = selectedStyle2;
            txtStatus.Size = new System.Drawing.Size(138, 24);
            txtStatus.Style = style9;
            txtStatus.TabIndex = 11;
            txtStatus.Text = "faCombo1";
            txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel6
            // 
            faLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            faLabel6.AutoSize = true;
            faLabel6.Location = new System.Drawing.Point(547, 155);
            faLabel6.Name = "faLabel6";
            faLabel6.Size = new System.Drawing.Size(55, 15);
            faLabel6.TabIndex = 76;
            faLabel6.Tag = "#LS033#";
            faLabel6.Value = "Xu ly";
            // 
            // cboAction
            // 
            cboAction.AddItemSeparator = ';';
            cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cboAction.Caption = "";
            cboAction.CaptionHeight = 17;
            cboAction.CaptionStyle = captionStyle;
            cboAction.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            cboAction.ColumnCaptionHeight = 17;
            cboAction.ColumnFooterHeight = 17;
            cboAction.ContentHeight = 18;
            cboAction.DeadAreaBackColor = System.Drawing.Color.Empty;
            cboAction.EditorBackColor = System.Drawing.SystemColors.Window;
            cboAction.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboAction.EditorForeColor = System.Drawing.SystemColors.WindowText;
            cboAction.EditorHeight = 18;
            cboAction.EvenRowStyle = evenRowStyle;
            cboAction.FooterStyle = footerStyle;
            cboAction.HeadingStyle = headingStyle;
            cboAction.HighLightRowStyle = highLightRowStyle;
            cboAction.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAction.Images"))));
            cboAction.ItemHeight = 15;
            cboAction.ItemsString = null;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            cboAction.List = new FormControl.FAList[] {
        faList2};
            cboAction.Location = new System.Drawing.Point(626, 151);
            cboAction.MatchEntryTimeout = ((long)(2000));
            cboAction.MaxDropDownItems = ((short)(5));
            cboAction.MaxLength = 32767;
            cboAction.MouseCursor = System.Windows.Forms.Cursors.Default;
            cboAction.Name = "cboAction";
            cboAction.OddRowStyle = oddRowStyle;
            cboAction.OldValue = null;
            cboAction.RowDivider.Color = System.Drawing.Color.DarkGray;
            cboAction.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            cboAction.RowSubDividerColor = System.Drawing.Color.DarkGray;
            _faList2.Display = "Sử dụng";
            _faList2.Value = "1";
            cboAction.select = _faList2;
            cboAction.SelectedStyle = selectedStyle;
            cboAction.Size = new System.Drawing.Size(138, 24);
            cboAction.Style = style8;
            cboAction.TabIndex = 12;
            cboAction.TabStop = false;
            cboAction.Text = "faCombo2";
            this.cboAction.SelectedValueChanged += new System.EventHandler(this.cboAction_SelectedValueChanged);
            cboAction.PropBag = resources.GetString("cboAction.PropBag");
            // 
            // tabpagePh_page1
            // 
            tabpagePh_page1.Controls.Add(txtMa_huyen);
            tabpagePh_page1.Controls.Add(faLabel60);
            tabpagePh_page1.Controls.Add(txtMa_tinh);
            tabpagePh_page1.Controls.Add(faLabel59);
            tabpagePh_page1.Controls.Add(faLabel41);
            tabpagePh_page1.Controls.Add(txtSo_chuyen);
            tabpagePh_page1.Controls.Add(txtGio_Gh);
            tabpagePh_page1.Controls.Add(faLabel37);
            tabpagePh_page1.Controls.Add(lblSo_km);
            tabpagePh_page1.Controls.Add(txtSo_km);
            tabpagePh_page1.Controls.Add(lblTen_loai_vc);
            tabpagePh_page1.Controls.Add(txtMa_Loai_Vc);
            tabpagePh_page1.Controls.Add(faLabel19);
            tabpagePh_page1.Controls.Add(faLabel18);
            tabpagePh_page1.Controls.Add(txtVc_yn);
            tabpagePh_page1.Controls.Add(faLabel14);
            tabpagePh_page1.Controls.Add(txtNgay_Gh);
            tabpagePh_page1.Location = new System.Drawing.Point(4, 22);
            tabpagePh_page1.Name = "tabpagePh_page1";
            tabpagePh_page1.Size = new System.Drawing.Size(774, 181);
            tabpagePh_page1.TabIndex = 1;
            tabpagePh_page1.Tag = "#L=900#";
            tabpagePh_page1.Text = "Giao hàng";
            tabpagePh_page1.UseVisualStyleBackColor = true;
            // 
            // txtMa_huyen
            // 
            txtMa_huyen.AttachInGrid = false;
            txtMa_huyen.BackColor = System.Drawing.Color.White;
            txtMa_huyen.BorderColor = System.Drawing.Color.Gray;
            txtMa_huyen.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_huyen.Items = null;
            txtMa_huyen.Location = new System.Drawing.Point(133, 29);
            txtMa_huyen.MaxLength = 0;
            txtMa_huyen.Name = "txtMa_huyen";
            txtMa_huyen.OldValue = null;
            txtMa_huyen.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_huyen.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_huyen.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_huyen.Size = new System.Drawing.Size(86, 20);
            txtMa_huyen.TabIndex = 1;
            txtMa_huyen.Tag = null;
            this.txtMa_huyen.Validated += new System.EventHandler(this.txtMa_Huyen_Validated);
            // 
            // faLabel60
            // 
            faLabel60.AutoSize = true;
            faLabel60.Location = new System.Drawing.Point(11, 11);
            faLabel60.Name = "faLabel60";
            faLabel60.Size = new System.Drawing.Size(62, 15);
            faLabel60.TabIndex = 202;
            faLabel60.Tag = "#L=908#";
            faLabel60.Value = "TP/Tỉnh";
            // 
            // txtMa_tinh
            // 
            txtMa_tinh.AttachInGrid = false;
            txtMa_tinh.BackColor = System.Drawing.Color.White;
            txtMa_tinh.BorderColor = System.Drawing.Color.Gray;
            txtMa_tinh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_tinh.Items = null;
            txtMa_tinh.Location = new System.Drawing.Point(133, 7);
            txtMa_tinh.MaxLength = 0;
            txtMa_tinh.Name = "txtMa_tinh";
            txtMa_tinh.OldValue = null;
            txtMa_tinh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_tinh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_tinh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_tinh.Size = new System.Drawing.Size(86, 20);
            txtMa_tinh.TabIndex = 0;
            txtMa_tinh.Tag = null;
            this.txtMa_tinh.Validated += new System.EventHandler(this.txtMa_Tinh_Validated);
            // 
            // faLabel59
            // 
            faLabel59.AutoSize = true;
            faLabel59.Location = new System.Drawing.Point(11, 33);
            faLabel59.Name = "faLabel59";
            faLabel59.Size = new System.Drawing.Size(62, 15);
            faLabel59.TabIndex = 201;
            faLabel59.Tag = "#L=909#";
            faLabel59.Value = "Quận/Huyện";
            // 
            // faLabel41
            // 
            faLabel41.AutoSize = true;
            faLabel41.Location = new System.Drawing.Point(224, 117);
            faLabel41.Name = "faLabel41";
            faLabel41.Size = new System.Drawing.Size(62, 15);
            faLabel41.TabIndex = 198;
            faLabel41.Tag = "#L=915#";
            faLabel41.Value = "Số chuyến";
            // 
            // txtSo_chuyen
            // 
            txtSo_chuyen.BackColor = System.Drawing.Color.White;
            txtSo_chuyen.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtSo_chuyen.Location = new System.Drawing.Point(342, 114);
            txtSo_chuyen.Name = "txtSo_chuyen";
            txtSo_chuyen.OldValue = null;
            txtSo_chuyen.Size = new System.Drawing.Size(51, 20);
            txtSo_chuyen.TabIndex = 7;
            txtSo_chuyen.Tag = null;
            txtSo_chuyen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtSo_chuyen.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtGio_Gh
            // 
            txtGio_Gh.AttachInGrid = false;
            txtGio_Gh.BackColor = System.Drawing.Color.White;
            txtGio_Gh.EmptyAsNull = true;
            txtGio_Gh.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtGio_Gh.Location = new System.Drawing.Point(343, 51);
            txtGio_Gh.Name = "txtGio_Gh";
            txtGio_Gh.OldValue = null;
            txtGio_Gh.Size = new System.Drawing.Size(50, 20);
            txtGio_Gh.TabIndex = 3;
            txtGio_Gh.Tag = null;
            txtGio_Gh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel37
            // 
            faLabel37.AutoSize = true;
            faLabel37.Location = new System.Drawing.Point(224, 55);
            faLabel37.Name = "faLabel37";
            faLabel37.Size = new System.Drawing.Size(62, 15);
            faLabel37.TabIndex = 197;
            faLabel37.Tag = "#L=910#";
            faLabel37.Value = "Giờ nhận hàng";
            // 
            // lblSo_km
            // 
            lblSo_km.AutoSize = true;
            lblSo_km.Location = new System.Drawing.Point(11, 118);
            lblSo_km.Name = "lblSo_km";
            lblSo_km.Size = new System.Drawing.Size(59, 15);
            lblSo_km.TabIndex = 196;
            lblSo_km.Tag = "#L=914#";
            lblSo_km.Value = "Số km";
            // 
            // txtSo_km
            // 
            txtSo_km.BackColor = System.Drawing.Color.White;
            txtSo_km.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtSo_km.Location = new System.Drawing.Point(133, 114);
            txtSo_km.Name = "txtSo_km";
            txtSo_km.OldValue = null;
            txtSo_km.Size = new System.Drawing.Size(51, 20);
            txtSo_km.TabIndex = 6;
            txtSo_km.Tag = null;
            txtSo_km.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtSo_km.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // lblTen_loai_vc
            // 
            lblTen_loai_vc.AutoSize = true;
            lblTen_loai_vc.BackColor = System.Drawing.Color.White;
            lblTen_loai_vc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblTen_loai_vc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTen_loai_vc.Location = new System.Drawing.Point(228, 95);
            lblTen_loai_vc.Name = "lblTen_loai_vc";
            lblTen_loai_vc.Size = new System.Drawing.Size(101, 19);
            lblTen_loai_vc.TabIndex = 195;
            lblTen_loai_vc.Tag = null;
            lblTen_loai_vc.Value = "";
            // 
            // txtMa_Loai_Vc
            // 
            txtMa_Loai_Vc.AttachInGrid = false;
            txtMa_Loai_Vc.BackColor = System.Drawing.Color.White;
            txtMa_Loai_Vc.BorderColor = System.Drawing.Color.Gray;
            txtMa_Loai_Vc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMa_Loai_Vc.Items = null;
            txtMa_Loai_Vc.Location = new System.Drawing.Point(133, 92);
            txtMa_Loai_Vc.MaxLength = 0;
            txtMa_Loai_Vc.Name = "txtMa_Loai_Vc";
            txtMa_Loai_Vc.OldValue = null;
            txtMa_Loai_Vc.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.AlwaysTrue;
            txtMa_Loai_Vc.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.Mask | C1.Win.C1Input.PreValidationInheritFlags.CharValidator) 
            | C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing) 
            | C1.Win.C1Input.PreValidationInheritFlags.FormatType) 
            | C1.Win.C1Input.PreValidationInheritFlags.Nullable) 
            | C1.Win.C1Input.PreValidationInheritFlags.Visible)));
            txtMa_Loai_Vc.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            txtMa_Loai_Vc.Size = new System.Drawing.Size(93, 20);
            txtMa_Loai_Vc.TabIndex = 5;
            txtMa_Loai_Vc.Tag = null;
            this.txtMa_Loai_Vc.Validated += new System.EventHandler(this.txtMa_Loai_Vc_Validated);
            // 
            // faLabel19
            // 
            faLabel19.AutoSize = true;
            faLabel19.Location = new System.Drawing.Point(11, 96);
            faLabel19.Name = "faLabel19";
            faLabel19.Size = new System.Drawing.Size(62, 15);
            faLabel19.TabIndex = 194;
            faLabel19.Tag = "#L=913#";
            faLabel19.Value = "Loại xe";
            // 
            // faLabel18
            // 
            faLabel18.AutoSize = true;
            faLabel18.Location = new System.Drawing.Point(11, 75);
            faLabel18.Name = "faLabel18";
            faLabel18.Size = new System.Drawing.Size(62, 15);
            faLabel18.TabIndex = 193;
            faLabel18.Tag = "#L=804#";
            faLabel18.Value = "Hình thức vc";
            // 
            // txtVc_yn
            // 
            txtVc_yn.AutoSize = true;
            txtVc_yn.BackColor = System.Drawing.Color.White;
            txtVc_yn.Location = new System.Drawing.Point(133, 74);
            txtVc_yn.Name = "txtVc_yn";
            txtVc_yn.Size = new System.Drawing.Size(179, 19);
            txtVc_yn.TabIndex = 4;
            txtVc_yn.Tag = "#L=912#";
            txtVc_yn.Text = "Đề nghị điều xe vận chuyển";
            txtVc_yn.UseVisualStyleBackColor = false;
            // 
            // faLabel14
            // 
            faLabel14.AutoSize = true;
            faLabel14.Location = new System.Drawing.Point(11, 54);
            faLabel14.Name = "faLabel14";
            faLabel14.Size = new System.Drawing.Size(62, 15);
            faLabel14.TabIndex = 192;
            faLabel14.Tag = "#L=923#";
            faLabel14.Value = "Ngày giao hàng";
            // 
            // txtNgay_Gh
            // 
            txtNgay_Gh.AttachInGrid = false;
            txtNgay_Gh.BackColor = System.Drawing.Color.White;
            txtNgay_Gh.EmptyAsNull = true;
            txtNgay_Gh.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            txtNgay_Gh.Location = new System.Drawing.Point(133, 51);
            txtNgay_Gh.Name = "txtNgay_Gh";
            txtNgay_Gh.OldValue = null;
            txtNgay_Gh.Size = new System.Drawing.Size(86, 20);
            txtNgay_Gh.TabIndex = 2;
            txtNgay_Gh.Tag = null;
            txtNgay_Gh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel16
            // 
            faLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            faLabel16.AutoSize = true;
            faLabel16.Location = new System.Drawing.Point(511, 494);
            faLabel16.Name = "faLabel16";
            faLabel16.Size = new System.Drawing.Size(62, 15);
            faLabel16.TabIndex = 50;
            faLabel16.Tag = "#L=022#";
            faLabel16.Value = "Tong TT";
            // 
            // faLabel15
            // 
            faLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            faLabel15.AutoSize = true;
            faLabel15.Location = new System.Drawing.Point(511, 448);
            faLabel15.Name = "faLabel15";
            faLabel15.Size = new System.Drawing.Size(62, 15);
            faLabel15.TabIndex = 49;
            faLabel15.Tag = "#L=020#";
            faLabel15.Value = "Tien thue";
            // 
            // txtT_Tt
            // 
            txtT_Tt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Tt.Enabled = false;
            txtT_Tt.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Tt.Location = new System.Drawing.Point(691, 490);
            txtT_Tt.Name = "txtT_Tt";
            txtT_Tt.OldValue = null;
            txtT_Tt.Size = new System.Drawing.Size(84, 20);
            txtT_Tt.TabIndex = 46;
            txtT_Tt.Tag = null;
            txtT_Tt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Tt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tt_Nt
            // 
            txtT_Tt_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Tt_Nt.Enabled = false;
            txtT_Tt_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Tt_Nt.Location = new System.Drawing.Point(601, 490);
            txtT_Tt_Nt.Name = "txtT_Tt_Nt";
            txtT_Tt_Nt.OldValue = null;
            txtT_Tt_Nt.Size = new System.Drawing.Size(84, 20);
            txtT_Tt_Nt.TabIndex = 45;
            txtT_Tt_Nt.Tag = null;
            txtT_Tt_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Tt_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Thue
            // 
            txtT_Thue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Thue.Enabled = false;
            txtT_Thue.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Thue.Location = new System.Drawing.Point(691, 444);
            txtT_Thue.Name = "txtT_Thue";
            txtT_Thue.OldValue = null;
            txtT_Thue.Size = new System.Drawing.Size(84, 20);
            txtT_Thue.TabIndex = 44;
            txtT_Thue.Tag = null;
            txtT_Thue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Thue.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Thue_Nt
            // 
            txtT_Thue_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Thue_Nt.Enabled = false;
            txtT_Thue_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Thue_Nt.Location = new System.Drawing.Point(601, 444);
            txtT_Thue_Nt.Name = "txtT_Thue_Nt";
            txtT_Thue_Nt.OldValue = null;
            txtT_Thue_Nt.Size = new System.Drawing.Size(84, 20);
            txtT_Thue_Nt.TabIndex = 43;
            txtT_Thue_Nt.Tag = null;
            txtT_Thue_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Thue_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Ck
            // 
            txtT_Ck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Ck.Enabled = false;
            txtT_Ck.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Ck.Location = new System.Drawing.Point(691, 467);
            txtT_Ck.Name = "txtT_Ck";
            txtT_Ck.OldValue = null;
            txtT_Ck.Size = new System.Drawing.Size(84, 20);
            txtT_Ck.TabIndex = 54;
            txtT_Ck.Tag = null;
            txtT_Ck.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Ck.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Ck_nt
            // 
            txtT_Ck_nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Ck_nt.Enabled = false;
            txtT_Ck_nt.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Ck_nt.Location = new System.Drawing.Point(601, 467);
            txtT_Ck_nt.Name = "txtT_Ck_nt";
            txtT_Ck_nt.OldValue = null;
            txtT_Ck_nt.Size = new System.Drawing.Size(84, 20);
            txtT_Ck_nt.TabIndex = 53;
            txtT_Ck_nt.Tag = null;
            txtT_Ck_nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Ck_nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tien0
            // 
            txtT_Tien0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Tien0.Enabled = false;
            txtT_Tien0.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Tien0.Location = new System.Drawing.Point(691, 421);
            txtT_Tien0.Name = "txtT_Tien0";
            txtT_Tien0.OldValue = null;
            txtT_Tien0.Size = new System.Drawing.Size(84, 20);
            txtT_Tien0.TabIndex = 52;
            txtT_Tien0.Tag = null;
            txtT_Tien0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Tien0.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tien_Nt0
            // 
            txtT_Tien_Nt0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_Tien_Nt0.Enabled = false;
            txtT_Tien_Nt0.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_Tien_Nt0.Location = new System.Drawing.Point(601, 421);
            txtT_Tien_Nt0.Name = "txtT_Tien_Nt0";
            txtT_Tien_Nt0.OldValue = null;
            txtT_Tien_Nt0.Size = new System.Drawing.Size(84, 20);
            txtT_Tien_Nt0.TabIndex = 51;
            txtT_Tien_Nt0.Tag = null;
            txtT_Tien_Nt0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_Tien_Nt0.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel10
            // 
            faLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            faLabel10.AutoSize = true;
            faLabel10.Location = new System.Drawing.Point(511, 470);
            faLabel10.Name = "faLabel10";
            faLabel10.Size = new System.Drawing.Size(62, 15);
            faLabel10.TabIndex = 55;
            faLabel10.Tag = "#L=021#";
            faLabel10.Value = "Tong TT";
            // 
            // faLabel21
            // 
            faLabel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            faLabel21.AutoSize = true;
            faLabel21.Location = new System.Drawing.Point(247, 426);
            faLabel21.Name = "faLabel21";
            faLabel21.Size = new System.Drawing.Size(62, 15);
            faLabel21.TabIndex = 57;
            faLabel21.Tag = "#L=056#";
            faLabel21.Value = "Tong cong";
            faLabel21.Visible = false;
            // 
            // txtT_so_luong1
            // 
            txtT_so_luong1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            txtT_so_luong1.Enabled = false;
            txtT_so_luong1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtT_so_luong1.Location = new System.Drawing.Point(319, 422);
            txtT_so_luong1.Name = "txtT_so_luong1";
            txtT_so_luong1.OldValue = null;
            txtT_so_luong1.Size = new System.Drawing.Size(84, 20);
            txtT_so_luong1.TabIndex = 56;
            txtT_so_luong1.Tag = null;
            txtT_so_luong1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtT_so_luong1.Visible = false;
            txtT_so_luong1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // voucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 542);
            this.Controls.Add(faLabel21);
            this.Controls.Add(this.txtT_so_luong1);
            this.Controls.Add(faLabel10);
            this.Controls.Add(this.txtT_Ck);
            this.Controls.Add(this.txtT_Ck_nt);
            this.Controls.Add(this.txtT_Tien0);
            this.Controls.Add(this.txtT_Tien_Nt0);
            this.Controls.Add(faLabel16);
            this.Controls.Add(faLabel15);
            this.Controls.Add(this.txtT_Tt);
            this.Controls.Add(this.txtT_Tt_Nt);
            this.Controls.Add(this.txtT_Thue);
            this.Controls.Add(this.txtT_Thue_Nt);
            this.Controls.Add(tabPh);
            this.Controls.Add(this.faLabel12);
            this.Controls.Add(this.txtT_So_Luong);
            this.Controls.Add(tabCt);
            this.Name = "voucher";
            this.Text = "voucher";
            this.Load += new System.EventHandler(this.voucher_Load);
            tabCt.ResumeLayout(false);
            tabpageCt_page0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            tabPh.ResumeLayout(false);
            tabpagePh_page0.ResumeLayout(false);
            tabpagePh_page0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(lblDvcd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtOng_ba)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Lct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_nvduyet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_nv_duyet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtDien_giai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtDia_chi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTen_nvyc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_nvyc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTy_Gia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cboAction)).EndInit();
            tabpagePh_page1.ResumeLayout(false);
            tabpagePh_page1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtMa_huyen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_tinh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_chuyen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtGio_Gh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblSo_km)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSo_km)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblTen_loai_vc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMa_Loai_Vc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNgay_Gh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tt_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Thue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Thue_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Ck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Ck_nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tien0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_Tien_Nt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtT_so_luong1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
