/*
 * Voucher entry form that hosts a shared detail grid and pulls lines in from earlier documents. On
 * load it sets up header controls through voucherlib, moves voucherlib's first detail grid onto
 * the detail tab, binds data and runs the header position handler once. There are two import
 * paths. RetrieveItemsFromPR1 asks Processlib for tagged headers and lines and copies them into
 * voucherlib's detail table through ImportItemPR1. RetrieveItemsFromPNA and RetrieveItemsFromPNB
 * open a filter dialog and then a non-modal frmList, whose Load handler FormImport_Load builds a
 * header grid and a detail grid over frmList's data set. The static fields carry this import state
 * between those methods and event handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;
using FA.Global;
using C1.Win.C1FlexGrid;
using FA.Form;
using FA.Form.Control;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Static import state shared by the import methods and the list form's event handlers;
        /// because it is static, each new import replaces what the previous one left here.
        /// </summary>
        public static DataSet ImportDataSet;
        public static DataTable dtImp;
        public static DataTable dtImp1;
        public static DataView ImportHeaderView;
        public static DataView ImportDetailView;
        public static DataRowView drvImp;
        public static FAGrid gridLookUp1;
        public static frmList formMain;
        /// <summary>
        /// Filter date preloaded from the header's ngay_ct before the filter dialog opens, then
        /// copied into the business object.
        /// </summary>
        public static DateTime ngay_pn_loc;
        public static solib.VoucherDefault VoucherDefaults;
        private FATabControl tabCt;
        private TabPage tabpageCt_page0;
        private FAGroupBox grpGrid;
        private FANumericSoLuong txtT_So_Luong;
        private FALabel faLabel12;
        private FATabControl tabPh;
        private TabPage tabpagePh_page0;
        public FATextBox txtMa_Kh;
        private FALabel faLabel24;
        private FALabel faLabel7;
        private FALabel txtTen_nvyc;
        private FALabel faLabel8;
        public FATextBox txtMa_nvyc;
        private FALabel faLabel9;
        private FATextBox txtDien_giai;
        private FATextBox txtDia_chi;
        private FALabel txtTen_Kh;
        private FATextBoxPadL txtSo_Ct;
        private FALabel faLabel1;
        private FALabel faLabel3;
        private FADateTime txtNgay_Ct;
        private FALabel faLabel4;
        private FATextBox txtMa_Nt;
        private FANumericTyGia txtTy_Gia;
        private FALabel faLabel5;
        private FACombo txtStatus;
        private FALabel faLabel6;
        private FACombo cboAction;
        private FALabel txtTen_gd;
        public FANumeric txtMa_Gd;
        private FALabel faLabel11;
        private FADateTime txtNgay_Lct;
        private FALabel faLabel2;
        private FALabel faLabel16;
        private FALabel faLabel15;
        private FANumericTien txtT_Tt;
        private FANumericTienNt txtT_Tt_Nt;
        private FANumericTien txtT_Thue;
        private FANumericTienNt txtT_Thue_Nt;
        private FANumericTien txtT_Ck;
        private FANumericTienNt txtT_Ck_nt;
        private FANumericTien txtT_Tien0;
        private FANumericTienNt txtT_Tien_Nt0;
        private FALabel faLabel10;
        private FALabel faLabel13;
        private FALabel txtTen_nvduyet;
        public FATextBox txtMa_nv_duyet;
        private TabPage tabpagePh_page1;
        private FALabel faLabel41;
        private FANumericSoLuong txtSo_chuyen;
        private FADateTime txtGio_Gh;
        private FALabel faLabel37;
        private FALabel lblSo_km;
        private FANumericSoLuong txtSo_km;
        private FALabel lblTen_loai_vc;
        public FATextBox txtMa_Loai_Vc;
        private FALabel faLabel19;
        private FALabel faLabel18;
        private FACheckBox txtVc_yn;
        private FALabel faLabel14;
        private FADateTime txtNgay_Gh;
        public FATextBox txtMa_huyen;
        private FALabel faLabel60;
        public FATextBox txtMa_tinh;
        private FALabel faLabel59;
        private FALabel faLabel17;
        private FATextBox txtOng_ba;
        private FALabel faLabel20;
        private FALabel lblDvcd;
        public FATextBox txtMa_dvcs;
        private FALabel faLabel21;
        private FANumericSoLuong txtT_so_luong1;
        /// <summary>
        /// Grid item validation settings; voucher_Load sets its inventory account column to tk_vt.
        /// </summary>
        public voucherlib.VoucherGridItemsValid itemsValid = new voucherlib.VoucherGridItemsValid();
        private System.ComponentModel.IContainer components = null;

        public voucher()
        {            
            // Controls are built only when MainApp.IsInitComponent is false; otherwise the form
            // comes up without its designer controls.
            if (!MainApp.IsInitComponent)
            {
                InitializeComponent();
            }
        }
        /// <summary>
        /// Runs setup in a fixed order: header controls first, then detail grid placement, then
        /// data bindings and event hooks, then the menu and tab pages.
        /// </summary>
        private void voucher_Load(object sender, EventArgs e)
        {
            voucherlib.voucherlib.frmVoucher_Init_Status(this.txtStatus);
            voucherlib.voucherlib.frmVoucher_Init_Actions(this.cboAction);
            voucherlib.voucherlib.frmVoucher_InitFC(this.txtMa_Nt, this.txtTy_Gia);
            voucherlib.voucherlib.frmVoucher_InitDateVoucher(this.txtNgay_Lct, this.txtNgay_Ct);
            // The first grid in voucherlib.ListGridDetails is created outside this form. It is
            // named, placed over grpGrid's bounds and anchored on all four sides so it grows with
            // the tab page. BringToFront keeps it above grpGrid, which occupies the same area.
            voucherlib.voucherlib.ListGridDetails[0].Name = "grdCtDkList";
            this.tabpageCt_page0.Controls.Add(voucherlib.voucherlib.ListGridDetails[0]);
            voucherlib.voucherlib.ListGridDetails[0].Top   = grpGrid.Top;
            voucherlib.voucherlib.ListGridDetails[0].Left  = grpGrid.Left;
            voucherlib.voucherlib.ListGridDetails[0].Height = grpGrid.Height;
            voucherlib.voucherlib.ListGridDetails[0].Width  = grpGrid.Width;
            voucherlib.voucherlib.ListGridDetails[0].Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                    | AnchorStyles.Left) | AnchorStyles.Right;
            voucherlib.voucherlib.ListGridDetails[0].BringToFront();

            // Bindings must exist before the header position handler runs. Calling it with a null
            // sender and args runs it once for the current header row, so dependent controls are
            // filled on first show.
            voucherlib.voucherlib.SetDBindings();
            voucherlib.voucherlib.cmPh_PositionChanged(null, null);

            this.itemsValid.ColInvAccount = "tk_vt";

            // Grid edit and row-add events are routed to this form's handlers only after the
            // bindings are in place.
            voucherlib.voucherlib.ListGridDetails[0].AfterEdit   += new RowColEventHandler(GridCt_AfterEdit);
            voucherlib.voucherlib.ListGridDetails[0].AfterAddRow += new RowColEventHandler(GridCt_AfterAddRow);

            //Builds main menu.
            FA.Form.MenuLib menuLib = new FA.Form.MenuLib(voucherlib.voucherlib.frmVoucher, FA.Global.Public.SysID);
            menuLib.AddMenuToForm();

            // Selecting each tab page once makes WinForms create that page's child controls, so
            // their bindings are live before the user opens the page; the first page is then
            // reselected.
            foreach (TabPage tp in this.tabPh.TabPages)
            {
                this.tabPh.SelectedTab = tp;
            }
            this.tabPh.SelectedIndex = 0;

            foreach (TabPage tp in this.tabCt.TabPages)
            {
                this.tabCt.SelectedTab = tp;
            }
            this.tabCt.SelectedIndex = 0;

            // Set last, so code that checks FinishedLoad can tell this form has completed its
            // setup.
            voucherlib.voucherlib.FinishedLoad = true;
        }
        /// <summary>
        /// Lets the user pick lines from earlier documents through Processlib and, when a data set
        /// comes back, hands its header and detail views to ImportItemPR1.
        /// </summary>
        public void RetrieveItemsFromPR1()
        {
            // Imports only in mode 'A' or 'E'; in any other mode the call does nothing.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
            {
                return;
            }

            // Processlib.ProcessData is static, so every option is set here before the call that
            // reads it. The browse is multi-select, the date range is pinned to the voucher's own
            // ngay_ct for both ends, and the header's ma_kh is the default.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "PR1TranRQ2";
            Processlib.ProcessData.Gridid = "PR1TranRQ2";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            // Passes ph77/ct77 and ph67/ct67, each with a status filter and the so_luong column,
            // plus the link columns stt_rec_pr1, ln_pr1 and so_ct_pr1 that ImportItemPR1 later
            // fills on each new line. The extra select and join text adds ten_kh and price, tax
            // and discount columns from dmkh and ct77.
            Processlib.ProcessData.GetDataFromPrevious(5, "ph77", "ct77", "status IN ('1','2')", "1 = 1", "so_luong",
              "ph67", "ct67", "status <> '0'", "1=1", "so_luong", "stt_rec_pr1", "ln_pr1", "so_ct_pr1",
              "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh",
              "b.gia_mua_nt as gia_mua_nt, b.gia_mua as gia_mua, b.ma_thue as ma_thue_ct, b.ma_ck as ma_ck_ct, b.pt_ck as pt_ck_ct, b.thue_suat as thue_suat_ct, b.po_khsx as po_khsx, b.dau_tuan as dau_tuan",
              "LEFT JOIN ct77 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln");
            // When dsImp is null the voucher is left unchanged.
            if (Processlib.ProcessData.dsImp != null)
            {
                ImportHeaderView = Processlib.ProcessData.dvImp;
                ImportDetailView = Processlib.ProcessData.dvImp1;
                ImportItemPR1();
            }
        }
        /// <summary>
        /// Opens a filter dialog and then a list form for choosing lines; the list form's data set
        /// and grids are set up by FormImport_Load.
        /// </summary>
        public void RetrieveItemsFromPNA()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
            {
                return;
            }

            frmDataFilter frm = new frmDataFilter();
            frm.Text = FA.Global.Message.Str("959");
            // The dialog starts from the current header's ma_kh and ngay_ct; ma_kh_loc, so_pn_loc
            // and ngay_pn_loc are read back after the dialog closes with OK.
            ma_kh_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ngay_pn_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frm.StartPosition = FormStartPosition.CenterParent;
            // Any result other than OK cancels the import before the list form is created.
            if (frm.ShowDialog() != DialogResult.OK) { return; }

            FA.Business.Poctpna def = new FA.Business.Poctpna();
            def.Ma_kh = ma_kh_loc;
            def.So_pn = so_pn_loc;
            def.Ngay_pn = ngay_pn_loc;
            // Loai_hd is 0 here and 1 in RetrieveItemsFromPNB; the two methods are otherwise the
            // same.
            def.Loai_hd = 0;
            
            formMain = new frmList();
            formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
            formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
            // frmList keeps its handlers, business object and form in static members, so these
            // must be set before Show. The list form is sized like the voucher form and its menu
            // security is turned off.
            frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick);
            formMain.MenuItemsTexts = ((Public.M_LAN == "V") ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit");
            formMain.MenuItemsShortCuts = "121,0,131187";
            formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formMain.SetSecurity = false;
            frmList.boObject = def;
            frmList.FormList = formMain;
            // FormImport_Load must be attached before Show, since it sets up the grids when the
            // form loads.
            frmList.FormList.Load += new EventHandler(this.FormImport_Load);
            // Show is non-modal, so this method returns at once and the import continues later
            // through the list form's menu and toolbar handlers.
            formMain.Show();
        }
        public void RetrieveItemsFromPNB()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
            {
                return;
            }

            frmDataFilter frm = new frmDataFilter();
            frm.Text = FA.Global.Message.Str("959");
            ma_kh_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ngay_pn_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() != DialogResult.OK) { return; }

            FA.Business.Poctpna def = new FA.Business.Poctpna();
            def.Ma_kh = ma_kh_loc;
            def.So_pn = so_pn_loc;
            def.Ngay_pn = ngay_pn_loc;
            def.Loai_hd = 1;

            formMain = new frmList();
            formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
            formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
            frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick);
            formMain.MenuItemsTexts = ((Public.M_LAN == "V") ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit");
            formMain.MenuItemsShortCuts = "121,0,131187";
            formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formMain.SetSecurity = false;
            frmList.boObject = def;
            frmList.FormList = formMain;
            frmList.FormList.Load += new EventHandler(this.FormImport_Load);
            formMain.Show();
        }       
        /// <summary>
        /// Runs when the list form opened by RetrieveItemsFromPNA or RetrieveItemsFromPNB loads. It
        /// splits that form between frmList's own header grid and a second grid that shows the ct71
        /// lines of the selected header.
        /// </summary>
        public void FormImport_Load(object sender, EventArgs e)
        {
            ImportDataSet = frmList.ds;
            frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
            // Docking is cleared so the header grid can take the top half. With a form height of
            // 700, its height is (700 - 100) / 2 = 300, and its width is the form width minus 8.
            frmList.FormList.grdLookUp.Dock = DockStyle.None;
            frmList.FormList.grdLookUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            frmList.FormList.grdLookUp.Location = new Point(0, 25);
            frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 2);
            frmList.FormList.grdLookUp.AllowEditing = true;
            // Columns from index 2 onward are made read-only, leaving only the first two columns
            // of the header grid editable.
            for (int j = 2; j < frmList.FormList.grdLookUp.Cols.Count; j++)
            {
                frmList.FormList.grdLookUp.Cols[j].AllowEditing = false;
            }
            frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyup);
            frmList.FormList.grdLookUp.MouseClick += new MouseEventHandler(grdMouseClick);

            gridLookUp1 = new FAGrid();
            // The detail grid sits right under the header grid at y = header height + 25 (e.g.
            // 325) and has the same size; AutoResize is off so it keeps that size.
            gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
            gridLookUp1.Size = frmList.FormList.grdLookUp.Size;
            gridLookUp1.AutoResize = false;
            frmList.FormList.Controls.Add(gridLookUp1);
            // Detail rows come from the ct71 table of the list form's data set, sorted by ngay_ct
            // and then so_dh.
            dtImp1 = ImportDataSet.Tables["ct71"];
            ImportDetailView = new DataView(dtImp1);
            ImportDetailView.Sort = "ngay_ct, so_dh";
            gridLookUp1.SetDataBinding(ImportDetailView, null);
            gridLookUp1.SetGridDefine("ctrq2");
            gridLookUp1.AllowEditing = true;

            // Among columns 2 through Count - 3, only SO_LUONG stays editable; columns 0, 1 and
            // the last two keep their editing under the grid-level AllowEditing.
            for (int j = 2; j < gridLookUp1.Cols.Count - 2; j++)
            {
                if (gridLookUp1.Cols[j].Name.ToUpper().CompareTo("SO_LUONG") != 0)
                    gridLookUp1.Cols[j].AllowEditing = false;
            }
            // The position handler is attached before the first position is set, and the header
            // grid's selection goes to cell 0,0.
            frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
            if (frmList.FormList.cm.Count > 0)
                frmList.FormList.cm.Position = 0;
            frmList.FormList.grdLookUp.Select(0, 0);
            // When the list form has a current header row, the detail view shows only lines whose
            // stt_rec matches it.
            if (frmList.drv != null)
                ImportDetailView.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
        }
        /// <summary>
        /// Replaces the voucher's detail lines with the tagged lines of the tagged headers in
        /// ImportHeaderView and ImportDetailView, computing quantity, amounts, discount and tax for
        /// each line.
        /// </summary>
        public void ImportItemPR1()
        {
            // Existing lines in the second data view are deleted first; an exception while
            // deleting is swallowed and the import goes on.
            try
            {
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv.Delete();
                }
            }
            catch
            {
            }
            // Line numbers start at short.MinValue (-32768) and step by 256.
            int ln0 = short.MinValue;
            for (int i = 0; i < ImportHeaderView.Count; i++)
            {
                // Headers with tag 0 are skipped, so only tagged headers are imported.
                if (Public.Get_Int(ImportHeaderView[i]["tag"]) == 0)
                {
                    continue;
                }
             
                string stt_rec0 = Strings.Trim(Public.Get_String(ImportHeaderView[i]["stt_rec"]));
            
                string ma_kh = Public.Get_String(ImportHeaderView[i]["ma_kh"]).Trim();
                string ten_kh = Public.Get_String(ImportHeaderView[i]["ten_kh"]).Trim();
                string dia_chi = Public.Get_String(ImportHeaderView[i]["dia_chi"]).Trim();
                string ma_nt = Public.Get_String(ImportHeaderView[i]["ma_nt"]).Trim();
                decimal ty_gia = Public.Get_Decimal(ImportHeaderView[i]["ty_gia"]);
                // Each tagged header overwrites the voucher header, its controls, voucherlib.Ma_Nt
                // and Ty_Gia. With several tagged headers, the last one's values remain, and
                // stt_rec_dh keeps the last header's stt_rec.
                voucherlib.voucherlib.drvPh["ma_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = ma_kh;
                voucherlib.voucherlib.drvPh["ten_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh.Value = ten_kh;
                voucherlib.voucherlib.drvPh["dia_chi"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi.Value = dia_chi;
                voucherlib.voucherlib.drvPh["stt_rec_dh"] = stt_rec0;
                voucherlib.voucherlib.drvPh["ma_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.Value = voucherlib.voucherlib.Ma_Nt = ma_nt;
                voucherlib.voucherlib.drvPh["ty_gia"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Value = voucherlib.voucherlib.Ty_Gia = ty_gia;

                // Once the voucher has lines, numbering resumes 256 past the highest ln for
                // curVoucherID; e.g. lines at -32768 and -32512 make the next header start at
                // -32256.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln0 = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;
                // The detail view is narrowed to the current header's lines; untagged lines are
                // skipped below.
                ImportDetailView.RowFilter = "stt_rec = '" + stt_rec0 + "'";
                for (int j1 = 0; j1 < ImportDetailView.Count; j1++)
                {
                    if (Public.Get_Int(ImportDetailView[j1]["tag"]) == 0)
                    {
                        continue;
                    }
                    DataRow drNew = voucherlib.voucherlib.ListDataTables[1].NewRow();

                    // The new line belongs to the current voucher and takes the running ln0.
                    drNew["stt_rec"]   = voucherlib.voucherlib.curVoucherID;
                    drNew["ln"]        = ln0;
                    drNew["ma_vt"]     = ImportDetailView[j1]["ma_vt"];
                    drNew["ten_vt"]    = ImportDetailView[j1]["ten_vt"];
                    drNew["po_khsx"]   = ImportDetailView[j1]["po_khsx"];
                    drNew["dau_tuan"]  = ImportDetailView[j1]["dau_tuan"];
                    drNew["dvt"]       = ImportDetailView[j1]["dvt"];
                    drNew["ma_kho"]    = ImportDetailView[j1]["ma_kho"];

                    // The conversion factor is looked up in dmqddvt by ma_vt and dvt, with single
                    // quotes doubled so values containing quotes stay inside the SQL literals.
                    decimal he_so      = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + Convert.ToString(ImportDetailView[j1]["ma_vt"]).Replace("'", "''") + "' and dvt = '" + Convert.ToString(ImportDetailView[j1]["dvt"]).Replace("'", "''") + "'"));
                    // A missing or zero factor is taken as 1, so the factor is never zero.
                    drNew["he_so"]     = he_so = he_so == 0 ? 1 : he_so;
                    
                    // Links back to the source line through its so_ct, stt_rec and ln.
                    drNew["so_ct_pr1"] = ImportDetailView[j1]["so_ct"];
                    drNew["stt_rec_pr1"] = ImportDetailView[j1]["stt_rec"];
                    drNew["ln_pr1"] = ImportDetailView[j1]["ln"];
                    drNew["ma_lo"]     = "";
                    decimal so_luong_mua = Public.Get_Decimal(ImportDetailView[j1]["so_luong"]);
                    decimal so_luong = Public.Get_Decimal(ImportDetailView[j1]["so_luong"]);
                    drNew["so_luong_mua"] = so_luong_mua;
                    drNew["so_luong"] = so_luong;
                    // so_luong1 is the quantity times the factor; e.g. 5 with a factor of 12 gives
                    // 60.
                    drNew["so_luong1"] = so_luong * he_so;
                    
                    decimal gia_mua_nt = Public.Get_Decimal(ImportDetailView[j1]["gia_mua_nt"]);
                    drNew["gia_nt0"] = gia_mua_nt;
                     decimal gia_mua = Public.Get_Decimal(ImportDetailView[j1]["gia_mua"]);
                    drNew["gia0"] = gia_mua;

                    // Amounts are rounded to the digit counts in options M_ROUND_TIEN_NT and
                    // M_ROUND_TIEN; e.g. 3 at 12.5 gives 37.5.
                    decimal tien_nt0 = FA.Global.Math.Round(so_luong * gia_mua_nt, Options.Int("M_ROUND_TIEN_NT"));
                    decimal tien = FA.Global.Math.Round(so_luong * gia_mua, Options.Int("M_ROUND_TIEN"));

                    drNew["tien_nt0"] = tien_nt0;
                    drNew["tien0"] = tien;
                    string ma_ck0 = Public.Get_String(ImportDetailView[j1]["ma_ck_ct"]);
                    drNew["ma_ck"] = ma_ck0;
                    decimal pt_ck0 = Public.Get_Decimal(ImportDetailView[j1]["pt_ck_ct"]);
                    drNew["pt_ck"] = pt_ck0;
                    decimal ck_nt = 0;
                    decimal ck = 0;
                    // Discount is a percentage of the amount and stays 0 when either is 0; e.g.
                    // 37.5 with pt_ck 10 gives 3.75 before rounding.
                    if (tien_nt0 * pt_ck0 != 0)
                        ck_nt = FA.Global.Math.Round(tien_nt0 * pt_ck0 / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if (tien * pt_ck0 != 0)
                        ck = FA.Global.Math.Round(tien * pt_ck0 / 100, Options.Int("M_ROUND_TIEN"));
                    string ma_thue = Public.Get_String(ImportDetailView[j1]["ma_thue_ct"]);
                    decimal thue_suat = Public.Get_Decimal(ImportDetailView[j1]["thue_suat_ct"]);
                    decimal thue_nt = 0;
                    decimal thue = 0;
                    // Tax follows the same pattern with thue_suat; e.g. 37.5 at a rate of 10 gives
                    // 3.75 before rounding.
                    if (tien_nt0 * thue_suat != 0)
                        thue_nt = FA.Global.Math.Round(tien_nt0 * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if (tien * thue_suat != 0)
                        thue = FA.Global.Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                    // When the voucher currency equals option M_MA_NT0, both price columns take
                    // gia_mua_nt and tien_nt0 is recomputed with M_ROUND_TIEN. tien, ck and thue
                    // then copy their foreign-currency values so both sets match; if a product is
                    // 0, the earlier ck or thue value stays.
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        drNew["gia0"] = gia_mua_nt;
                        drNew["tien_nt0"] = tien_nt0 = FA.Global.Math.Round(gia_mua_nt * so_luong, Options.Int("M_ROUND_TIEN"));
                        drNew["tien0"] = tien = tien_nt0;
                        if (tien_nt0 * pt_ck0 != 0)
                        {
                            ck_nt = FA.Global.Math.Round(tien_nt0 * pt_ck0 / 100, Options.Int("M_ROUND_TIEN"));
                            ck = ck_nt;
                        }
                        if (tien_nt0 * thue_suat != 0)
                        {
                            thue_nt = FA.Global.Math.Round(tien_nt0 * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                            thue = thue_nt;

                        }
                    }

                    drNew["ck_nt"] = ck_nt;
                    drNew["ck"] = ck;
                    drNew["ma_thue"] = ma_thue;
                    drNew["thue_suat"] = thue_suat;
                    drNew["thue_nt"] = thue_nt;
                    drNew["thue"] = thue;
                    drNew["tk_vt"] = ImportDetailView[j1]["tk_vt"];
                    // ngay_tra_hang takes the current date and time.
                    drNew["ngay_tra_hang"] = DateTime.Now;
                    // Lines with zero quantity are dropped, and ln0 advances by 256 only for lines
                    // actually added, so ln values stay 256 apart.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drNew);
                        ln0 += 256;
                    }
                }
            }
            // After all lines are in, the currency display, rate, captions and totals are
            // refreshed once rather than per line.
            ConfigureCurrencyDisplay();
            vFCRate();
            vCaptionRefresh();
            UpdateTotal();
        }
    }
}
