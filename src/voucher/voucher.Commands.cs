/*
 * Command handlers for the voucher form: currency display, an edit guard, save, delete, two print
 * layouts and a single-row lookup in ct77. Every handler except the lookup works through static
 * state on voucherlib.voucherlib. That state includes the current header row drvPh, its currency
 * manager cmPh and position posPh, the detail grids ListGridDetails and views ListDataViews, the
 * dataset dsVoucher, the business object boVoucher and the mode flag M_MODE. Save and Delete both
 * persist by handing dsVoucher to boVoucher.SaveData, and both set M_MODE to 'U' once they reach
 * that step. Print feeds the report from the in-memory views, while Print2 rereads the voucher
 * from the database by its stt_rec.
 */
#region Using directives

using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Input;

using Global = FA.Global;
using FA.Form.Control;
using FA.Global;
using FA.Business;
#endregion

namespace voucher
{
    public partial class voucher : FAForm
    {
        /// <summary>
        /// Switches the first detail grid and the total boxes between base-currency and
        /// foreign-currency layout by comparing the header's ma_nt with the M_MA_NT0 option. The
        /// time format on txtGio_Gh is applied in both branches.
        /// </summary>
        public void ConfigureCurrencyDisplay()
        {
            // With no header row or an empty currency manager there is no ma_nt to read, so the
            // method returns and leaves the layout unchanged, including the time format.
            if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0) return;
            // The comparison is done on strings, so a null ma_nt becomes whatever Get_String
            // returns and falls into the foreign-currency branch unless that equals M_MA_NT0.
            if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]) == Options.Str("M_MA_NT0"))
            {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = false;

                // In base-currency mode the _nt columns take the plain money style TIEN and
                // unparameterised captions, because they hold the only amounts shown.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt0"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt0"].Caption = FA.Global.Message.Str("032");

                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt0"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt0"].Caption = FA.Global.Message.Str("018");

                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Caption = FA.Global.Message.Str("028");

                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Caption = FA.Global.Message.Str("027");

                // These base-amount columns are hidden here and made visible again in the else
                // branch, so switching a voucher's currency back and forth restores them.
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien0"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia0"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Visible = false;

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt0.CustomFormat = Options.Str("FORMAT_TIEN");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien0.Visible = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue_Nt.CustomFormat = Options.Str("FORMAT_TIEN");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue.Visible = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck_nt.CustomFormat = Options.Str("FORMAT_TIEN");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck.Visible = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt_Nt.CustomFormat = Options.Str("FORMAT_TIEN");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt.Visible = false;
            }
            else
            {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = true;
                // In foreign-currency mode the _nt columns switch to the GIA_NT or TIEN_NT style,
                // and the exchange-rate box above is enabled.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt0"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["GIA_NT"];
                // The caption template's {0} is replaced with the currency code. For example, with
                // ma_nt "USD", a template "Price {0}" becomes "Price USD".
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt0"].Caption = FA.Global.Message.Str("033").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt0"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt0"].Caption = FA.Global.Message.Str("019").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Caption = FA.Global.Message.Str("031").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Caption = FA.Global.Message.Str("026").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                // The base columns receive the same message keys (018, 028, 032, 027) that the _nt
                // columns used in base-currency mode.
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien0"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien0"].Caption = FA.Global.Message.Str("018");

                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Caption = FA.Global.Message.Str("028");

                voucherlib.voucherlib.ListGridDetails[0].Cols["gia0"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia0"].Caption = FA.Global.Message.Str("032");

                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Caption = FA.Global.Message.Str("027");

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt0.CustomFormat = Options.Str("FORMAT_TIEN_NT");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien0.Visible = true;

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue_Nt.CustomFormat = Options.Str("FORMAT_TIEN_NT");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue.Visible = true;

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck_nt.CustomFormat = Options.Str("FORMAT_TIEN_NT");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck.Visible = true;

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt_Nt.CustomFormat = Options.Str("FORMAT_TIEN_NT");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt.Visible = true;
            }

            ((voucher)voucherlib.voucherlib.frmVoucher).txtGio_Gh.CustomFormat = "HH:mm";

        }

        /// <summary>
        /// Returns false and alerts when Processlib.CheckEdit.PsProcess rejects the current voucher
        /// id for this Ma_Ct; otherwise returns true. No shared state is changed.
        /// </summary>
        public bool Edit()
        {
            if (!Processlib.CheckEdit.PsProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct))
            {
                string str1 = "YC: Da co phieu xuat tra lai NCC hoac da co lenh van chuyen.\n Hay kiem tra lai!";
                string str2 = "RQ: Have aready return to supplier.\n Please check again!";
                // Only M_LAN "V" selects the Vietnamese text; any other language value gets the
                // English one.
                string str = FA.Global.Public.M_LAN == "V" ? str1 : str2;
                FA.Global.Msg.Alert(str);
                return false;
            }

            return true;
        }

        #region [Save Voucher]
        public bool Save()
        {
            // The selection is moved on every detail grid, not only the first, before any of the
            // checks below read the grids.
            for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
            {
                voucherlib.voucherlib.ListGridDetails[i].Select(1, 1);
            }
            // Both validation failures return before the notify text is set, so there is nothing
            // to clear on these paths.
            if (!voucherlib.voucherlib.CheckRowColEmpty()) return false;
            if (!itemsValid.CheckGridItemValid(voucherlib.voucherlib.ListGridDetails[0])) return false;

            // From here on, every return path clears the notify text again.
            voucherlib.voucherlib.SetNotify(Options.Str("m_process"));

            // The quantity rule is checked on ListDataViews[1], and sl_duyet must not exceed
            // so_luong. For example, so_luong 5 with sl_duyet 6 aborts the save, while equal
            // values pass; both are compared as Single.
            foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
            {
                if (Public.Get_Single(drv["so_luong"]) < Public.Get_Single(drv["sl_duyet"]))
                {
                    Msg.Alert("Số lượng duyệt lớn hơn số lượng yêu cầu!");
                    voucherlib.voucherlib.SetNotify("");
                    return false;
                }
            }

            // Whether anything was written is judged only by AffectedRecords after SaveData.
            voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
            if (voucherlib.voucherlib.boVoucher.AffectedRecords > 0)
            {
                // Only a new voucher (mode 'A') copies the saved so_ct into boDmct.So_Ct. The mode
                // then becomes 'U', so a later Save skips this copy.
                if (voucherlib.voucherlib.M_MODE == 'A') voucherlib.voucherlib.boDmct.So_Ct = Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]);
                voucherlib.voucherlib.M_MODE = 'U';
            }
            voucherlib.voucherlib.SetNotify("");
            // Returns true even when SaveData affected no records; in that case M_MODE keeps its
            // previous value.
            return true;
        }
        #endregion

        /// <summary>
        /// Runs two guards in order, PoProcess then PsProcess, before asking for confirmation. The
        /// method returns false only when a guard fails and true otherwise, including when the user
        /// declines.
        /// </summary>
        public bool Delete()
        {
            if (!Processlib.CheckEdit.PoProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct))
            {
                // This alert is shown in Vietnamese whatever M_LAN is set to.
                string str = "Đã có phiếu xuất đổi, trả. Không thể sửa xóa!";
                FA.Global.Msg.Alert(str);
                return false;
            }

            if (!Processlib.CheckEdit.PsProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct))
            {
                string str1 = "YC: Da co phieu xuat tra lai NCC hoac da co lenh van chuyen.\n Hay kiem tra lai!";
                string str2 = "RQ: Have aready return to supplier.\n Please check again!";
                string str = FA.Global.Public.M_LAN == "V" ? str1 : str2;
                FA.Global.Msg.Alert(str);
                return false;
            }

            // Only an answer of 1 from the question box deletes anything; any other answer falls
            // through to return true with nothing changed.
            if (FA.Global.Msg.Question(Options.Str("M_SURE_DELE"), 2) == 1)
            {
                voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
                // The current header row is removed through the currency manager at posPh, and the
                // following SaveData writes that removal through boVoucher.
                voucherlib.voucherlib.cmPh.RemoveAt(voucherlib.voucherlib.posPh);
                voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
                if (voucherlib.voucherlib.cmPh.Count > 0)
                {
                    // Moves the current position after removal. For example, position 3 becomes 2,
                    // and position 0 becomes 1 when the manager still has rows.
                    voucherlib.voucherlib.cmPh.Position = voucherlib.voucherlib.cmPh.Position == 0 ? voucherlib.voucherlib.cmPh.Position + 1 : voucherlib.voucherlib.cmPh.Position - 1;
                }
                voucherlib.voucherlib.SetNotify("");
                voucherlib.voucherlib.M_MODE = 'U';
            }
            return true;
        }

        /// <summary>
        /// Opens the print dialog, prefilled with the title for the current language and the
        /// default copy count. Nothing is printed when the dialog is cancelled or the copy count is
        /// 0 or less. Yes shows a preview, any other non-cancel result prints that many copies, and
        /// the dialog is disposed in every case.
        /// </summary>
        public void Print()
        {
            print frm = new print();
            // So lien
            frm.txtTitle.Value = Public.M_LAN == "V" ? voucherlib.voucherlib.boDmct.Tieu_De_Ct : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
            frm.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;

            // Get Report
            Global.reportlib.InitComboReport(frm.cboMau_Bao_Cao, Public.SysID);
            DialogResult dlr = frm.ShowDialog();
            if (dlr != DialogResult.Cancel && Public.Get_Int(frm.txtSo_Lien.Value) > 0)
            {
                DataSet ds = new DataSet();
                // Builds the report dataset from in-memory data: one copied table per entry in
                // ListTableNames, taken from the matching index of ListDataViews.
                for (int i = 0; i < voucherlib.voucherlib.ListTableNames.Length; i++)
                {
                    ds.Tables.Add(voucherlib.voucherlib.ListDataViews[i].ToTable());
                }

                // The combo's selected index is used as a row index into dtReports. For example,
                // rep_file "abc" resolves to Rpts_Path + "abc.rpt".
                string path = Public.Get_String(Global.reportlib.dtReports.Rows[frm.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
                path = Public.Rpts_Path + path + ".rpt";
                Global.reportlib report = new Global.reportlib(frm, path, ds);
                Global.reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;

                DateTime dt = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
                string t_date = FA.Global.Message.Str("401");
                // Message 401 is formatted with day, month and year as arguments {0}, {1} and {2}.
                t_date = string.Format(t_date, dt.Day, dt.Month, dt.Year);

                string t_number = FA.Global.Message.Str("402");
                t_number = string.Format(t_number, Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]));

                string f_byword = FA.Global.Message.Str("403");
                // The amount in words is built from the header's t_tt total.
                f_byword = string.Format(f_byword, Global.reportlib.Num2Words(voucherlib.voucherlib.drvPh["t_tt"]));

                string nguoiyeucau = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_nvyc.Text;

                Global.reportlib.SetReportVar("title", frm.txtTitle.Value);
                Global.reportlib.SetReportVar("t_Date", t_date);
                Global.reportlib.SetReportVar("t_Number", t_number);
                // A copy number that converts to 0 is passed as 0; otherwise the raw box value is
                // passed unchanged.
                Global.reportlib.SetReportVar("so_ct_goc", Public.Get_Int(frm.txtSo_Ct_Goc.Value) == 0 ? 0 : frm.txtSo_Ct_Goc.Value);
                Global.reportlib.SetReportVar("s_byword", f_byword);
                Global.reportlib.SetReportVar("f_kh", Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_kh"]));
                Global.reportlib.SetReportVar("f_dia_chi", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi"]));
                Global.reportlib.SetReportVar("f_dien_giai", Public.Get_String(voucherlib.voucherlib.drvPh["dien_giai"]));
                Global.reportlib.SetReportVar("f_nguoiyeucau", nguoiyeucau);
                // In this layout f_ten_dc repeats the dia_chi value that was also given to
                // f_dia_chi.
                Global.reportlib.SetReportVar("f_ten_dc", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi"]));
                Global.reportlib.SetReportVar("nAmount", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien0"]));
                Global.reportlib.SetReportVar("nTax", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue"]));
                Global.reportlib.SetReportVar("nTotal", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tt"]));

                // SetReportVars runs after the individual variables are set, just before the
                // report is shown or printed.
                Global.reportlib.SetReportVars(Public.SysID);

                int printcount = Public.Get_Int(frm.txtSo_Lien.Value);
                if (dlr == DialogResult.Yes) Global.reportlib.ShowReport(); else Global.reportlib.PrintReport(printcount);
            }
            frm.Dispose();
        }
        /// <summary>
        /// Same dialog flow as Print. This layout reads its data fresh through Poctrq2 for the
        /// current voucher and adds a t_seri variable. It takes the customer, addresses and the
        /// amount in words from the ma_kh2, ten_kh2, dia_chi2, dia_chi3 and t_tien2 fields, while
        /// nTax and nTotal still come from t_thue and t_tt.
        /// </summary>
        public void Print2()
        {
            print frm = new print();
            // So lien
            frm.txtTitle.Value = Public.M_LAN == "V" ? voucherlib.voucherlib.boDmct.Tieu_De_Ct : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
            frm.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;

            // Get Report
            FA.Global.reportlib.InitComboReport(frm.cboMau_Bao_Cao, FA.Global.Public.SysID);
            DialogResult dlr = frm.ShowDialog();
            if (dlr != DialogResult.Cancel && Public.Get_Int(frm.txtSo_Lien.Value) > 0)
            {
                BusinessTier bt = new Poctrq2();
                bt.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                bt.CtOrder = voucherlib.voucherlib.CtOrderDefault;
                // Single quotes in the id are doubled so they cannot end the SQL literal. For
                // example, A'1 becomes stt_rec = 'A''1'.
                bt.PhWhere = string.Format("stt_rec = '{0}'", Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''"));

                DataSet ds = bt.ReadData();
                string path = Public.Get_String(Global.reportlib.dtReports.Rows[frm.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
                path = Public.Rpts_Path + path + ".rpt";
                Global.reportlib report = new Global.reportlib(frm, path, ds);
                Global.reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;

                DateTime dt = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
                string t_date = FA.Global.Message.Str("401");
                t_date = string.Format(t_date, dt.Day, dt.Month, dt.Year);

                string t_number = FA.Global.Message.Str("402");
                t_number = string.Format(t_number, Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]));

                string t_seri = FA.Global.Message.Str("404");
                t_seri = string.Format(t_seri, Public.Get_String(voucherlib.voucherlib.drvPh["so_seri"]));

                string f_byword = FA.Global.Message.Str("403");
                // Unlike Print, the amount in words and nAmount here come from t_tien2 rather than
                // t_tt and t_tien0.
                f_byword = string.Format(f_byword, Global.reportlib.Num2Words(voucherlib.voucherlib.drvPh["t_tien2"]));

                Global.reportlib.SetReportVar("title", frm.txtTitle.Value);
                Global.reportlib.SetReportVar("t_Date", t_date);
                Global.reportlib.SetReportVar("t_Number", t_number);
                Global.reportlib.SetReportVar("t_seri", t_seri);
                Global.reportlib.SetReportVar("so_ct_goc", Public.Get_Int(frm.txtSo_Ct_Goc.Value) == 0 ? 0 : frm.txtSo_Ct_Goc.Value);
                Global.reportlib.SetReportVar("s_byword", f_byword);
                Global.reportlib.SetReportVar("f_kh", Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh2"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_kh2"]));
                Global.reportlib.SetReportVar("f_dia_chi", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi2"]));
                Global.reportlib.SetReportVar("f_ten_dc", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi3"]));
                Global.reportlib.SetReportVar("nAmount", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien2"]));
                Global.reportlib.SetReportVar("nTax", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue"]));
                Global.reportlib.SetReportVar("nTotal", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tt"]));

                Global.reportlib.SetReportVars(Public.SysID);

                int printcount = Public.Get_Int(frm.txtSo_Lien.Value);
                if (dlr == DialogResult.Yes) Global.reportlib.ShowReport(); else Global.reportlib.PrintReport(printcount);
            }
            frm.Dispose();
        }

        #region [GetLnDetail]
        /// <summary>
        /// Reads one detail line from ct77 by voucher id and line number and returns it as a
        /// DataRowView, or null when no row matches.
        /// </summary>
        public static DataRowView GetLnDetailFromPR1(string pstt_rec, int pln)
        {
            String sSQL = "select so_ct, stt_rec, ln, ma_vt,dvt, loai_vt_xuat, gia0, gia_nt0, ma_thue, thue_suat, thue, thue_nt, ma_ck, pt_ck, ck_nt, ck";
            sSQL += " FROM ct77";
            // A null pstt_rec is treated as an empty string, and quotes are doubled. The integer
            // pln is appended directly.
            sSQL += @" WHERE stt_rec = '" + (pstt_rec ?? "").Replace("'", "''") + "' and ln = " + pln;
            DataSet detail = new DataSet();
            // The result lands in a table named "ct77" inside a new DataSet, which is then read
            // back by that name.
            Sql.SQLRetrieve(Global.Public.cn, sSQL, "ct77", ref detail);
            DataTable tablect77 = detail.Tables["ct77"];
            DataView newView = new DataView(tablect77);

            // Returns the first matching row only; when no row matches it returns null, so callers
            // must check for null.
            if (newView != null && newView.Count > 0) return newView[0];
            else return null;
        }
        #endregion
    }
}
