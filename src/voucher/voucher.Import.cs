/*
 * Fills the voucher's detail table (voucherLib.ListDataTables[1]) from rows the user tagged in
 * other documents, using three import paths. ImportItem reads tagged headers from the shared
 * lookup view frmList.dv and their lines from the static ImportDetailView. RetrieveItemsFromQC1
 * loads header and line views through ProcessData and hands them to ImportItemQC1.
 * RetrieveItemsFromOtherVoucher builds its own selection dialog. Each path first deletes the
 * current detail rows, numbers new lines upward from short.MinValue, copies header values into
 * drvPh and the form's text boxes where it has them, and ends with UpdateTotal. The static grid
 * handlers toggle the tag column of frmList.dv, which decides what ImportItem picks up.
 */
using System;
using System.Windows.Forms;
using System.Data;
using voucherlib;
using Processlib;
using FA.Form;
using FA.Global;
using FA.Form.Control;
using FA.Business;
using solib;
using Npgsql;
using C1.Win.C1FlexGrid;
using voucherLib = voucherlib.voucherlib;
using Math = FA.Global.Math;
using Message = FA.Global.Message;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Vouchers Import Data

        /// <summary>
        /// Rebuilds the detail lines from every tagged header in frmList.dv and its tagged lines in
        /// ImportDetailView. ImportDetailView must already be bound before this runs. Amounts are
        /// recomputed from quantity and price, not copied from the source.
        /// </summary>
        public void ImportItem()
        {
            // Any exception raised while deleting the existing detail rows is swallowed, so the
            // import still goes ahead.
            try
            { foreach (DataRowView drv in voucherLib.ListDataViews[1]) drv.Delete(); }
            catch { }

            // Setting RowFilter changes the shared list view itself, so the lookup grid also shows
            // only tagged rows from here on.
            ImportHeaderView = frmList.dv;
            ImportHeaderView.RowFilter = "tag = 1";

            // Line numbers start at -32768 and rise by 256 per added line, e.g. -32768, -32512,
            // -32256.
            int ln0 = short.MinValue;
            for (int i = 0; i < ImportHeaderView.Count; i++)
            {
                string stt_rec = Strings.Trim(Public.Get_String(ImportHeaderView[i]["stt_rec"]));
                string so_dh = Strings.Trim(Public.Get_String(ImportHeaderView[i]["so_dh"]));

                // Customer, currency and rate are written for every tagged header, so when several
                // headers are tagged the values of the last one remain on the voucher.
                string ma_kh = Public.Get_String(ImportHeaderView[i]["ma_kh"]).Trim();
                string ten_kh = Public.Get_String(ImportHeaderView[i]["ten_kh"]).Trim();
                string dia_chi = Public.Get_String(ImportHeaderView[i]["dia_chi"]).Trim();

                string ma_nt = Public.Get_String(ImportHeaderView[i]["ma_nt"]).Trim();
                decimal ty_gia = Public.Get_Decimal(ImportHeaderView[i]["ty_gia"]);

                ((voucher)voucherLib.frmVoucher).txtMa_Kh.Value = voucherLib.drvPh["ma_kh"] =ma_kh;
                ((voucher)voucherLib.frmVoucher).txtTen_Kh.Value = voucherLib.drvPh["ten_kh"] = ten_kh;
                ((voucher)voucherLib.frmVoucher).txtDia_chi.Value = voucherLib.drvPh["dia_chi"] = dia_chi;

                voucherLib.drvPh["stt_rec_dh"] = stt_rec;
                voucherLib.drvPh["so_dh"] = so_dh;

                ((voucher)voucherLib.frmVoucher).txtMa_Nt.Value = voucherLib.drvPh["ma_nt"] = voucherLib.Ma_Nt = ma_nt;
                ((voucher)voucherLib.frmVoucher).txtTy_Gia.Value = voucherLib.drvPh["ty_gia"] = voucherLib.Ty_Gia = ty_gia;

                // For each later header, numbering restarts above the highest ln already stored
                // for the current voucher. With MAX(ln) = -32512, the next line gets -32256.
                if (voucherLib.ListDataViews[1].Count != 0) ln0 = Public.Get_Int(voucherLib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherLib.curVoucherID + "'")) + 256;

                // Only lines of this header that are themselves tagged are imported.
                ImportDetailView.RowFilter = "stt_rec = '" + stt_rec + "' and tag = 1";

                for (int j = 0; j < ImportDetailView.Count; j++)
                {
                    DataRow drNew = voucherLib.ListDataTables[1].NewRow();
                    drNew["stt_rec"] = voucherLib.curVoucherID;
                    drNew["ln"] = ln0;
                    drNew["ma_vt"] = ImportDetailView[j]["ma_vt"];
                    drNew["ten_vt"] = ImportDetailView[j]["ten_vt"];

                    drNew["po_khsx"] = ImportDetailView[j]["po_khsx"];
                    drNew["dau_tuan"] = ImportDetailView[j]["dau_tuan"];

                    drNew["dvt"] = ImportDetailView[j]["dvt"];
                    drNew["ma_kho"] = ImportDetailView[j]["ma_kho"];
                    //kiểm tra hệ số quy đổi
                    decimal he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ImportDetailView[j]["ma_vt"]) + "' and dvt = '" + SqlText(ImportDetailView[j]["dvt"]) + "'"));

                    // A missing unit-conversion row reads as 0. The factor then falls back to 1,
                    // so quantities are not zeroed.
                    drNew["he_so"] = he_so = (he_so == 0) ? 1 : he_so;
                    // The order number and order key come from the source, and ln_dh keeps the
                    // source line number, so each new line can be traced back to its order line.
                    drNew["so_dh"] = ImportDetailView[j]["so_dh"];
                    drNew["stt_rec_dh"] = stt_rec;
                    drNew["ln_dh"] = ImportDetailView[j]["ln"];

                    drNew["ma_lo"] = "";

                    decimal so_luong_mua = Public.Get_Decimal(ImportDetailView[j]["so_luong_mua"]);
                    decimal so_luong = Public.Get_Decimal(ImportDetailView[j]["so_luong"]);
                  
                    drNew["so_luong_mua"] = so_luong_mua;
                    drNew["so_luong"] = so_luong;
                    // so_luong1 is the quantity times the factor, without rounding: 4 units with
                    // he_so 12 give 48.
                    drNew["so_luong1"] = (so_luong) * he_so;
                    
                    // gia nt
                    decimal gia_nt0 = Public.Get_Decimal(ImportDetailView[j]["gia_nt0"]);
                    drNew["gia_nt0"] = gia_nt0;
                    
                    // gia 0
                    decimal gia0 = Public.Get_Decimal(ImportDetailView[j]["gia0"]);
                    drNew["gia0"] = gia0;

                    //tien_nt0
                    decimal tien_nt0 = Public.Get_Decimal(ImportDetailView[j]["tien_nt0"]);
                    //tien 
                    decimal tien0 = Public.Get_Decimal(ImportDetailView[j]["tien0"]);

                    // The amounts read from the source are replaced by quantity times price,
                    // rounded to the configured places. With so_luong 3, gia_nt0 2.5 and
                    // M_ROUND_TIEN_NT 2, tien_nt0 becomes 7.50.
                    tien_nt0 = Math.Round( so_luong * gia_nt0,Options.Int("M_ROUND_TIEN_NT"));
                    
                    drNew["tien_nt0"] = tien_nt0;

                    tien0 = Math.Round(so_luong * gia0,Options.Int("M_ROUND_TIEN"));
                    drNew["tien0"] = tien0;

                    //ck
                    string ma_ck = Public.Get_String(ImportDetailView[j]["ma_ck"]);
                    drNew["ma_ck"] =ma_ck;

                    decimal pt_ck = Public.Get_Decimal(ImportDetailView[j]["pt_ck"]);
                    drNew["pt_ck"] = pt_ck;

                    decimal ck_nt = 0, ck = 0;
                    // The zero check only skips the rounding call. The result is 0 either way.
                    // With tien_nt0 1000 and pt_ck 5, ck_nt is 50.
                    if ((tien_nt0 * pt_ck) != 0) ck_nt = Math.Round((tien_nt0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if ((tien0 * pt_ck) != 0) ck = Math.Round((tien0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN"));


                    //thue
                    string ma_thue = Public.Get_String(ImportDetailView[j]["ma_thue"]);
                    decimal thue_suat = Public.Get_Decimal(ImportDetailView[j]["thue_suat"]);

                    decimal thue_nt = 0, thue = 0;
                    // Tax is a percentage of the amount before discount, in each currency with its
                    // own rounding option.
                    if ((tien_nt0 * thue_suat) != 0) thue_nt = Math.Round((tien_nt0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if ((tien0 * thue_suat) != 0) thue = Math.Round((tien0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN"));

                    // When the voucher currency equals the base currency M_MA_NT0, both currency
                    // columns are set from gia_nt0. Amount, discount and tax are recomputed with
                    // base-currency rounding and copied so that the two columns match.
                    if (voucherLib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        drNew["gia0"] = gia_nt0;
                        drNew["tien_nt0"] =tien0 = Math.Round(gia_nt0 * so_luong, Options.Int("M_ROUND_TIEN"));
                        drNew["tien0"] = tien0;

                        if ((tien0 * pt_ck) != 0)
                        {
                            ck_nt = Math.Round((tien0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN"));
                            ck = ck_nt;
                        }
                        if ((tien0 * thue_suat) != 0)
                        {
                            thue_nt = Math.Round((tien0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN"));
                            thue = thue_nt;
                        }
                    }

                    drNew["ck_nt"] = ck_nt;
                    drNew["ck"] = ck;

                    drNew["ma_thue"] = ma_thue;
                    drNew["thue_suat"] = thue_suat;
                    drNew["thue_nt"] = thue_nt;
                    drNew["thue"] = thue;
                    drNew["tk_vt"] = ImportDetailView[j]["tk_vt"];

                    // The return date is stamped with the current local time, not taken from the
                    // source.
                    drNew["ngay_tra_hang"] = DateTime.Now;

                    // Lines with zero quantity are built but never added, and ln0 advances only
                    // for added lines, so numbering has no gaps.
                    if (so_luong != 0)
                    {
                        voucherLib.ListDataTables[1].Rows.Add(drNew);
                        ln0 += 256;
                    }
                }
            }

            // Currency display, rate, captions and totals are refreshed once, after every header
            // has been processed.
            ConfigureCurrencyDisplay();
            vFCRate();
            vCaptionRefresh();
            UpdateTotal();
        }
        /// <summary>
        /// Works only in modes 'A' and 'E' and needs a customer on the header. Otherwise it returns
        /// silently or shows an alert.
        /// </summary>
        public void RetrieveItemsFromQC1()
        {
            if (voucherLib.M_MODE != 'A' && voucherLib.M_MODE != 'E') return;

            if (Public.Get_String(voucherLib.drvPh["ma_kh"]).Equals(string.Empty))
            {
                Msg.Alert(string.Format(Message.Str("047")));
            }
            else
            {
                // SysID and Gridid are set before the fetch, together with date and customer
                // filters that ProcessData reads.
                ProcessData.SysID = "Poctrq2";
                ProcessData.Gridid = "Poctrq2";

                // Both ends of the date range are the voucher date, so only documents of that day
                // are offered.
                ProcessData.DfDFrom = Public.Get_DateTime(voucherLib.drvPh["ngay_ct"]);
                ProcessData.DfDTo = Public.Get_DateTime(voucherLib.drvPh["ngay_ct"]);
                ProcessData.DfMa_kh = Public.Get_String(voucherLib.drvPh["ma_kh"]);

                // The table names, status conditions, quantity and link column names, and an extra
                // column list with joins to ctqc and ct77 are passed as literal strings.
                // stt_rec_pr1, ln_pr1, po_khsx and dau_tuan from that list are read later by
                // ImportItemQC1.
                ProcessData.GetDataFromPrevious(1, "phqc", "ctqc", "status IN ('1','2','3')", "1=1", "sl_tra", "ph67", "ct67", "status <> '0'", "1=1", "so_luong", "stt_rec_qc1", "ln_qc1", "so_ct_qc1", "", "", "c.ma_thue as ma_thue, c.thue_suat as thue_suat,c.gia as gia, c.stt_rec as stt_rec_pr1, c.ln as ln_pr1, b.po_khsx, b.dau_tuan", "left join ctqc b on a.stt_rec= b.stt_rec and a.ln=b.ln left join ct77 c on b.stt_rec_pr1=c.stt_rec and b.ln_pr1=c.ln");

                // A null dsImp leaves the voucher untouched. Otherwise the fetched views become
                // the shared import views before the import runs.
                if (ProcessData.dsImp != null)
                {
                    ImportHeaderView = ProcessData.dvImp;
                    ImportDetailView = ProcessData.dvImp1;

                    ImportItemQC1();
                }
            }
        }
        /// <summary>
        /// Rebuilds the detail lines from the views filled by RetrieveItemsFromQC1. Tags are
        /// checked per row here rather than through RowFilter. Prices come from the linked ct77
        /// line, not from the QC line.
        /// </summary>
        public void ImportItemQC1()
        {
            // Existing detail rows are dropped first. Any exception during deletion is ignored.
            try
            { foreach (DataRowView drv in voucherLib.ListDataViews[1]) drv.Delete(); }
            catch { }

            // Numbering again starts at -32768, but lines within one header step by 8, e.g.
            // -32768, -32760. Each new header restarts at MAX(ln)+256.
            int ln0 = short.MinValue;

            for (int i = 0; i < ImportHeaderView.Count; i++)
            {
                // Headers whose tag is 0 are skipped without touching the voucher header.
                if (Public.Get_Int(ImportHeaderView[i]["tag"]) == 0) continue;

                string stt_rec = Strings.Trim(Public.Get_String(ImportHeaderView[i]["stt_rec"]));
                string ma_kh = Public.Get_String(ImportHeaderView[i]["ma_kh"]).Trim();
                string ten_kh = Public.Get_String(ImportHeaderView[i]["ten_kh"]).Trim();
                string dia_chi = Public.Get_String(ImportHeaderView[i]["dia_chi"]).Trim();
                string ma_bp = Public.Get_String(ImportHeaderView[i]["ma_bp"]).Trim();


                ((voucher)voucherLib.frmVoucher).txtMa_Kh.Value = voucherLib.drvPh["ma_kh"] =ma_kh;
                ((voucher)voucherLib.frmVoucher).txtTen_Kh.Value = voucherLib.drvPh["ten_kh"] = ten_kh;
                ((voucher)voucherLib.frmVoucher).txtDia_chi.Value = voucherLib.drvPh["dia_chi"] = dia_chi;

                if (voucherLib.ListDataViews[1].Count != 0) ln0 = Public.Get_Int(voucherLib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherLib.curVoucherID + "'")) + 256;

                // The detail view is narrowed to the current header. Untagged lines are skipped in
                // the loop below.
                ImportDetailView.RowFilter = "stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < ImportDetailView.Count; j++)
                {
                    if (Public.Get_Int(ImportDetailView[j]["tag"]) == 0) continue;

                    DataRow drNew = voucherLib.ListDataTables[1].NewRow();
                    drNew["stt_rec"] = voucherLib.curVoucherID;
                    drNew["ln"] = ln0;

                    // These three columns keep the key, number and line of the QC source line.
                    drNew["stt_rec_qc1"] = ImportDetailView[j]["stt_rec"];
                    drNew["so_ct_qc1"] = ImportDetailView[j]["so_ct"];
                    drNew["ln_qc1"] = ImportDetailView[j]["ln"];

                    // The matching ctqc row supplies the order link. Without it the line is
                    // dropped, and because ln0 is not advanced, no number is used up.
                    DataRow drQc = Sql.GetRow(Public.cn, "ctqc", "stt_rec = '" + SqlText(ImportDetailView[j]["stt_rec"]) + "' AND ln = " + Public.Get_Int(ImportDetailView[j]["ln"]));
                    if (drQc == null)
                    {
                        continue;
                    }
                    // Order key, number and line are copied from the ctqc row, not from the view.
                    drNew["stt_rec_dh"] = drQc["stt_rec_dh"];
                    drNew["so_dh"] = drQc["so_dh"];
                    drNew["ln_dh"] = drQc["ln_dh"];


                    drNew["loai_vt_xuat"] = ImportDetailView[j]["loai_vt_xuat"];
                    drNew["ma_vt"] = ImportDetailView[j]["ma_vt"];
                    drNew["ten_vt"] = ImportDetailView[j]["ten_vt"];
                    drNew["dvt"] = ImportDetailView[j]["dvt"];

                    drNew["po_khsx"] = ImportDetailView[j]["po_khsx"];
                    drNew["dau_tuan"] = ImportDetailView[j]["dau_tuan"];
                    
                    // The factor from the view is written and then overwritten by the dmqddvt
                    // lookup. A missing lookup row falls back to 1.
                    decimal he_so = Public.Get_Decimal(ImportDetailView[j]["he_so"]);
                    drNew["he_so"] = he_so;
                    //kiểm tra hệ số quy đổi
                    he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ImportDetailView[j]["ma_vt"]) + "' and dvt = '" + SqlText(ImportDetailView[j]["dvt"]) + "'"));
                    drNew["he_so"] = he_so = (he_so == 0) ? 1 : he_so;
                    
                    string ma_kho = Public.Get_String(ImportDetailView[j]["ma_kho"]);
                    // An empty warehouse falls back to ma_kho_imp.
                    drNew["ma_kho"] = ma_kho = ((ma_kho == string.Empty) ? ma_kho_imp : ma_kho);
                    ma_kho = Public.Get_String(drNew["ma_kho"]);
                    
                    decimal so_luong = Public.Get_Decimal(ImportDetailView[j]["so_luong"]);
                    // Quantity and converted quantity are rounded with M_ROUND_SL. For so_luong
                    // 2.5 and he_so 12, so_luong1 is 30.
                    drNew["so_luong"] = Math.Round(so_luong, Options.Int("M_ROUND_SL"));
                    drNew["so_luong1"] = Math.Round(so_luong * he_so, Options.Int("M_ROUND_SL"));

                    // The linked line from GetLnDetailFromPR1 provides price, discount and tax. If
                    // none is found, the line is skipped without using a number.
                    DataRowView drPr = GetLnDetailFromPR1(Public.Get_String(ImportDetailView[j]["stt_rec_pr1"]), Public.Get_Int(ImportDetailView[j]["ln_pr1"]));
                    if (drPr == null)
                    {
                        continue;
                    }

                    drNew["so_ct_pr1"] = drPr["so_ct"];

                    drNew["ln_pr1"] = drPr["ln"];
                    drNew["stt_rec_pr1"] = drPr["stt_rec"];

                    // gia nt
                    decimal gia_nt0 = Public.Get_Decimal(drPr["gia_nt0"]);
                    drNew["gia_nt0"] = gia_nt0;
                    // tien nt0
                    decimal tien_nt0 = Math.Round(so_luong * gia_nt0, Options.Int("M_ROUND_TIEN_NT"));
                    drNew["tien_nt0"] = tien_nt0;
                    // gia 0
                    decimal gia0 = Math.Round(gia_nt0 * voucherLib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                    drNew["gia0"] = gia0;
                    //tien 0
                    decimal tien0 = Math.Round(gia0 * so_luong, Options.Int("M_ROUND_TIEN"));
                    drNew["tien0"] = tien0;

                    //ck
                    string ma_ck = Public.Get_String(drPr["ma_ck"]);
                    // An empty discount code is replaced by VoucherDefaults.ma_ck.
                    drNew["ma_ck"] = (ma_ck == "" ? VoucherDefaults.ma_ck : ma_ck);
                    decimal pt_ck = Public.Get_Decimal(drPr["pt_ck"]);
                    drNew["pt_ck"] = pt_ck;

                    // Discount and tax are percentages of the amount in each currency, each with
                    // its own rounding option.
                    drNew["ck_nt"] = Math.Round((tien_nt0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN_NT"));
                    drNew["ck"] = Math.Round((tien0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN"));

                    //thue
                    drNew["ma_thue"] = drPr["ma_thue"];
                    decimal thue_suat = Public.Get_Decimal(drPr["thue_suat"]);
                    drNew["thue_suat"] = thue_suat;

                    drNew["thue_nt"] = Math.Round((tien_nt0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN_NT"));
                    drNew["thue"] = Math.Round((tien0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN"));

                    // Only non-zero quantities are added, and ln0 advances only then.
                    if (so_luong != 0)
                    {
                        voucherLib.ListDataTables[1].Rows.Add(drNew);
                        ln0 += 8;
                    }
                }
            }

            UpdateTotal();
        }
        /// <summary>
        /// Narrows ImportDetailView to the lines of the header row currently selected in the list.
        /// Nothing happens when no row is selected.
        /// </summary>
        private static void cm_PositionChanged(object sender, EventArgs e)
        {
            if (frmList.drv != null) ImportDetailView.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Convert.ToString
        /// turns null into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion

        #region Vouchers Events
        /// <summary>
        /// Menu entries are dispatched by position. Entry 0 runs ImportItem and entry 2 closes the
        /// active form.
        /// </summary>
        private void Main_mnuItems_Click(System.Object sender, System.EventArgs e)
        {
            MenuItem Item = sender as MenuItem;
            switch (Item.Index)
            {
                case 0:
                    ImportItem();
                    break;
                case 1:
                    break;
                case 2:
                    Form.ActiveForm.Close();
                    break;
            }
        }
        /// <summary>
        /// Toolbar buttons are dispatched by image index. Button 0 imports and then closes
        /// formMain, so the list form disappears after the import.
        /// </summary>
        private void Main_tbFile_ButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            ToolBarButton Item = e.Button;
            switch (Item.ImageIndex)
            {
                case 0:
                    ImportItem();
                    formMain.Close();
                    break;
                case 1:
                    break;
                case 2:
                    Form.ActiveForm.Close();
                    break;
            }
        }
        /// <summary>
        /// Space without Ctrl toggles the current row's tag, and Ctrl+U clears every tag. The grid
        /// is refreshed after any key so the tag column redraws.
        /// </summary>
        private static void grdKeyup(object sender, KeyEventArgs e)
        {
            if (!e.Control && e.KeyCode == Keys.Space)
            {
                SelectRow();
            }

            if (e.Control && e.KeyCode == Keys.U)
            {
                SelectRows(0);
            }
            frmList.FormList.grdLookUp.Refresh();
        }
        /// <summary>
        /// Sets tag on every row visible through frmList.dv. Rows hidden by its RowFilter are not
        /// touched.
        /// </summary>
        private static void SelectRows(int lType)
        {
            for (int i = 0; i < frmList.dv.Count; i++)
            {
                frmList.dv[i]["tag"] = lType;
            }
        }
        /// <summary>
        /// Toggles the tag of the current list row: 1 becomes 0, and any other value becomes 1.
        /// </summary>
        private static void SelectRow()
        {
            if (Public.Get_Int(frmList.drv["tag"]) == 1)
            {
                frmList.drv["tag"] = 0;
            }
            else
            {
                frmList.drv["tag"] =1;

            }
        }

        /// <summary>
        /// A single click toggles the tag only when the current column's name, trimmed and
        /// upper-cased, is TAG.
        /// </summary>
        private static void grdMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 & Strings.Trim(frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper()) == "TAG")
            {
                SelectRow();
            }
            frmList.FormList.grdLookUp.Refresh();
        }

        /// <summary>
        /// Shows a modal grid of source lines for this voucher's header and, on OK, replaces the
        /// detail lines with the tagged ones. Grid setup, position refresh and totals run whether
        /// the dialog is confirmed or cancelled.
        /// </summary>
        public void RetrieveItemsFromOtherVoucher()
        {
            if (voucherLib.M_MODE != 'A' && voucherLib.M_MODE != 'E') return;

            // The dialog is built at runtime with the same size as this form. The anchors let the
            // grid grow with it while the buttons stay at the bottom left.
            FAForm f = new FAForm();

            f.Left = f.Top = 0;
            f.Width = Width;
            f.Height = Height;
            f.Text = Message.Str("203");

            f.StartPosition = FormStartPosition.CenterScreen;

            FAGrid grd = new FAGrid();
            grd.AllowAddNew = grd.AllowDelete = false;
            grd.Left = grd.Top = 0;
            grd.Width = Width - 5;
            grd.Height = Height - 80;

            grd.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
            grd.KeyActionEnter = KeyActionEnum.MoveAcross;
            grd.KeyActionTab = KeyActionEnum.MoveAcross;

            Button cmd_OK = new Button();
            Button cmd_Cancel = new Button();

            cmd_OK.Top = Height - 75;
            cmd_OK.Left = 0;
            cmd_OK.Width = 75;
            cmd_OK.Text = Message.Str("038");
            cmd_OK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            // Giving each button a DialogResult lets ShowDialog close and return OK or Cancel
            // without click handlers.
            cmd_OK.DialogResult = DialogResult.OK;


            cmd_Cancel.Top = cmd_OK.Top;
            cmd_Cancel.Left = cmd_OK.Left + cmd_OK.Width + 1;
            cmd_Cancel.Width = cmd_OK.Width;
            cmd_Cancel.Text = Message.Str("039");
            cmd_Cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            cmd_Cancel.DialogResult = DialogResult.Cancel;

            f.Controls.Add(grd); f.Controls.Add(cmd_OK); f.Controls.Add(cmd_Cancel);

            // The source rows are chosen by the voucher's stt_rec, so_dh, ma_dvcs, ma_kh and
            // ngay_ct.
            DataView dv = Poctrq2.GetSalesRetail(Public.Get_String(voucherLib.drvPh["stt_rec"]), Public.Get_String(voucherLib.drvPh["so_dh"]),  Public.Get_String(voucherLib.drvPh["ma_dvcs"]), Public.Get_String(voucherLib.drvPh["ma_kh"]), Public.Get_DateTime(voucherLib.drvPh["ngay_ct"]));

            grd.SetDataBinding(dv, null);
            // The layout is applied after binding, then the listed columns are locked, so the
            // remaining columns such as tag stay editable.
            grd.SetGridDefine("ImportFromBL");

            grd.Cols["ngay_ct"].AllowEditing = grd.Cols["so_ct"].AllowEditing = grd.Cols["ma_vt"].AllowEditing = grd.Cols["ten_vt"].AllowEditing = grd.Cols["ten_vt2"].AllowEditing = grd.Cols["dvt"].AllowEditing = grd.Cols["so_luong"].AllowEditing = grd.Cols["so_luong_da_tra"].AllowEditing = false;

            if (f.ShowDialog(this) == DialogResult.OK)
            {
                //Erase ListDataTables(1)
                foreach (DataRowView drv in voucherLib.ListDataViews[1]) drv.Delete();

                dv.RowFilter = "tag = 1";
                int ln0 = short.MinValue;

                // ln0 continues from the last row of the detail view plus 256. Otherwise it starts
                // at -32768.
                if (voucherLib.ListDataViews[1].Count != 0) ln0 = Public.Get_Int(voucherLib.ListDataViews[1][voucherLib.ListDataViews[1].Count - 1]["ln"]) + 256;

                for (int i = 0; i < dv.Count; i++)
                {
                    DataRow dr = voucherLib.ListDataTables[1].NewRow();
                    dr["stt_rec"] = voucherLib.curVoucherID;
                    dr["ln"] = ln0;
                    dr["ma_vt"] = dv[i]["ma_vt"];
                    dr["ten_vt"] = dv[i]["ten_vt"];

                    dr["dvt"] = dv[i]["dvt"];
                    dr["he_so"] = dv[i]["he_so"];

                    dr["weight"] = dv[i]["weight"];
                    dr["volume"] = dv[i]["volume"];

                    dr["ma_kho"] = dv[i]["ma_kho"];
                    dr["ma_lo"] = "";

                    dr["so_dh"] = dv[i]["so_dh"];
                    // so_luong takes the source's so_luong_da_tra, while so_luong_ban and
                    // so_luong_yc both keep the source so_luong.
                    dr["so_luong_ban"] = dv[i]["so_luong"];
                    dr["so_luong"] = dv[i]["so_luong_da_tra"];
                    dr["so_luong_yc"] = dv[i]["so_luong"];

                    dr["gia_ban"] = dv[i]["gia_ban"];
                    dr["gia_ban_nt"] = dv[i]["gia_ban_nt"];
                    dr["tien_ban"] = dv[i]["tien_ban"];
                    dr["tien_ban_nt"] = dv[i]["tien_ban_nt"];
                    dr["gia2"] = dv[i]["gia2"];
                    dr["gia_nt2"] = dv[i]["gia_nt2"];
                    dr["tien2"] = dv[i]["tien2"];
                    dr["tien_nt2"] = dv[i]["tien_nt2"];
                    dr["app_yn_i"] = dv[i]["app_yn_i"];

                    dr["ma_thue"] = dv[i]["ma_thue"];
                    dr["thue_suat"] = dv[i]["thue_suat"];
                    dr["thue"] = dv[i]["thue"];
                    dr["thue_nt"] = dv[i]["thue_nt"];
                    dr["ma_ck"] = dv[i]["ma_ck"];

                    dr["ck_nt"] = dv[i]["ck_nt"];
                    dr["ck"] = dv[i]["ck"];

                    dr["tk_vt"] = dv[i]["tk_vt"];
                    dr["tk_gv"] = dv[i]["tk_gv"];
                    dr["tk_dt"] = dv[i]["tk_dt"];
                    dr["tk_thue"] = dv[i]["tk_thue"];
                    dr["ma_vv"] = dv[i]["ma_vv"];
                    // stt_rec_px keeps the source key. Every tagged row is added here, with no
                    // zero-quantity check.
                    dr["stt_rec_px"] = dv[i]["stt_rec"];
                                  
                    voucherLib.ListDataTables[1].Rows.Add(dr);
                    ln0 += 256;
                }
            }
            // The dialog is disposed on both OK and Cancel.
            f.Dispose();

            // The detail grid layout is reapplied and the header position handler is invoked with
            // null arguments before the totals are recomputed.
            voucherLib.SetGridDefine(voucherLib.Ma_Ct, "ct67", voucherLib.ListGridDetails[0]);

            voucherLib.cmPh_PositionChanged(null, null);
            UpdateTotal();
        }
        /// <summary>
        /// Blocks editing of any cell in a detail row whose ma_vt is empty.
        /// </summary>
        private void GridCt_BeforeEdit(object sender, RowColEventArgs e)
        {
            e.Cancel = Public.Get_String(voucherLib.ListGridDetails[0][e.Row, "ma_vt"]) == string.Empty;
        }
        #endregion
    }
}
