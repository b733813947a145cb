/*
 * Recalculates a voucher's detail lines as the user edits them in a grid and keeps the header
 * totals in step. GridCt_AfterEdit reads the edited row, skips the edit when the new value equals
 * the grid's Tag, fills the dependent fields from lookups and the exchange rate Ty_Gia, and then
 * calls UpdateTotal. UpdateTotal sums the current voucher's detail rows into the header row drvPh
 * and the total text boxes, all held as static state in voucherlib.voucherlib. The remaining
 * methods bind data, redo amounts after a rate change, snapshot old values and lock or unlock
 * controls according to the edit right.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using voucherlib;
using Math = FA.Global.Math;
using Message = FA.Global.Message;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so a'b becomes
        /// a''b; null gives an empty string, so the filter then compares against ''.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs after a detail cell is edited. The case chosen by the column name rewrites only the
        /// fields that depend on that column, and the local variables are kept equal to what is
        /// written so that later lines in the same case use the new values.
        /// </summary>
        private void GridCt_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            FAGrid gridCt = sender as FAGrid;
            DataRowView r = gridCt.Rows[e.Row].DataSource as DataRowView;

            string Ma_vt = Public.Get_String(r["ma_vt"]);
            decimal So_Luong = Public.Get_Decimal(r["so_luong"]);
            decimal Gia0 = Public.Get_Decimal(r["gia0"]);
            decimal Gia_Nt0 = Public.Get_Decimal(r["gia_nt0"]);
            decimal Tien0 = Public.Get_Decimal(r["tien0"]);
            decimal Tien_Nt0 = Public.Get_Decimal(r["tien_nt0"]);
            string Ma_thue = Public.Get_String(r["ma_thue"]);
            decimal Thue_suat = Public.Get_Decimal(r["thue_suat"]);
            decimal Thue = Public.Get_Decimal(r["thue"]);
            decimal Thue_nt = Public.Get_Decimal(r["thue_nt"]);
            string Ma_ck = Public.Get_String(r["ma_ck"]);
            string Tk_ck = Public.Get_String(r["tk_ck"]);
            decimal Pt_ck = Public.Get_Decimal(r["pt_ck"]);
            decimal Ck = Public.Get_Decimal(r["ck"]);
            decimal Ck_nt = Public.Get_Decimal(r["ck_nt"]);
            string Dvt = Public.Get_String(r["dvt"]);
            decimal So_luong1 = Public.Get_Decimal(r["so_luong1"]);
            decimal He_So = Public.Get_Decimal(r["he_so"]);
            DateTime Ngay_tra_hang = Public.Get_DateTime(r["ngay_tra_hang"]);

            // When a case's value equals gridCt.Tag, that case stops before any lookup or
            // recalculation, so an unchanged cell leaves the row and the totals as they were.
            switch (gridCt.Cols[e.Col].Name.ToLower())
            {
                case "ma_vt":
                    #region ma_vt
                    if (Ma_vt == Public.Get_String(gridCt.Tag)) break;
                    // If the lookup returns no row (drvReturn is null), nothing on the line
                    // changes and the totals are not refreshed.
                    LookUpLib LookUpLib_vt = new LookUpLib(Ma_vt, true, true, "1=1", "dmvt");
                    if (LookUpLib_vt.drvReturn != null)
                    {
                        r["ma_vt"] = Ma_vt = Public.Get_String(LookUpLib_vt.drvReturn["ma_vt"]);
                        r["ten_vt"] = LookUpLib_vt.drvReturn["ten_vt"];
                        r["dvt"] = Dvt = Public.Get_String(LookUpLib_vt.drvReturn["dvt"]);
                        // A conversion factor of zero, or no row in dmqddvt, is taken as 1 so
                        // that the converted quantity is never forced to zero.
                        He_So = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + QuoteValue(Ma_vt) + "' and dvt = '" + QuoteValue(Dvt) + "'"));
                        r["he_so"] = He_So = He_So == 0 ? 1 :He_So;
                        r["tk_vt"] = LookUpLib_vt.drvReturn["tk_vt"];
                        r["tk_ck"] = LookUpLib_vt.drvReturn["tk_ck"];
                        r["ma_kho"] = LookUpLib_vt.drvReturn["ma_kho"];
                        // The converted quantity follows the new unit factor, for example 3 items
                        // with a factor of 12 give so_luong1 = 36.
                        So_luong1 = So_Luong * He_So;
                        r["so_luong1"] = So_luong1;
                        
                        UpdateTotal();
                    }
                    #endregion
                    break;
                case "dvt":
                    #region dvt
                    if (Dvt == Public.Get_String(gridCt.Tag)) break;
                    // The unit list is limited to the dmqddvt rows of the line's item, so only
                    // units defined for that item can be picked.
                    LookUpLib LookUpLib_dvt = new LookUpLib(Dvt, true, true, "ma_vt = '" + QuoteValue(Ma_vt) + "'", "dmqddvt");
                    if (LookUpLib_dvt.drvReturn != null)
                    {
                        r["dvt"] = Dvt = Public.Get_String(LookUpLib_dvt.drvReturn["dvt"]);
                        r["he_so"] = He_So = Public.Get_Decimal(LookUpLib_dvt.drvReturn["he_so"]);
                        // The factor that is finally stored comes from this query for the chosen
                        // item and unit, and a result of 0 becomes 1 before so_luong1 is
                        // recomputed.
                        He_So = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + QuoteValue(Ma_vt) + "' and dvt = '" + QuoteValue(Dvt) + "'"));
                        r["he_so"] = He_So = He_So == 0 ? 1 : He_So;
                        So_luong1 = So_Luong * He_So;
                        r["so_luong1"] = So_luong1;

                        UpdateTotal();
                    }
                    #endregion
                    break;
                case "ngay_tra_hang":
                    #region ngay_tra_hang
                    if (Ngay_tra_hang == Public.Get_DateTime(gridCt.Tag)) break;
                    // The question is asked only when the current voucher has more than one line.
                    // Answering with result 1 copies this line's return date to every line of that
                    // voucher.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("COUNT(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) > 1)
                    {
                        if (Msg.Question(Message.Str("M02"), 2) == 1)
                        {
                            // This filter is left on the shared detail view after the loop, so
                            // later code that walks ListDataViews[1] sees only the current
                            // voucher's lines.
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                            foreach (DataRowView rowT in voucherlib.voucherlib.ListDataViews[1])
                            {
                                rowT.BeginEdit();
                                rowT["ngay_tra_hang"] = Ngay_tra_hang;
                                rowT.EndEdit();
                            }
                        }
                    }
                    break;
                #endregion
                case "ma_ck":
                    #region ma_ck
                    if (Ma_ck == Public.Get_String(gridCt.Tag)) break;
                    LookUpLib LookUpLib_ck = new LookUpLib(Ma_ck, true, true, "dmmack");
                    if (LookUpLib_ck.drvReturn != null)
                    {
                        // The discount is a percentage of the line's foreign amount. For example,
                        // pt_ck 5 on tien_nt0 200 gives ck_nt 10, and at a rate of 2 that gives ck
                        // 20.
                        r["pt_ck"] = Pt_ck = Public.Get_Decimal(LookUpLib_ck.drvReturn["pt_ck"]);
                        r["tk_ck"] = Public.Get_String(LookUpLib_ck.drvReturn["tk_ck_no"]);
                        r["ck_nt"] = Ck_nt = Math.Round(Pt_ck * Tien_Nt0 / 100, Options.Int("M_ROUND_TIEN_NT"));
                        r["ck"] = Ck = Math.Round(Ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                    }
                    // This branch runs even when the lookup returned nothing, using the pt_ck
                    // already on the row. It rounds with the local-amount precision and sets ck
                    // equal to ck_nt.
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        r["ck_nt"] = Ck_nt = Math.Round(Pt_ck * Tien_Nt0 / 100, Options.Int("M_ROUND_TIEN"));
                        r["ck"] = Ck = Ck_nt;
                    }
                    UpdateTotal();
                    #endregion
                    break;
                case "ma_thue":
                    #region ma_thue
                    if (Ma_thue == Public.Get_String(gridCt.Tag)) break;
                    LookUpLib LookUpLib_thue = new LookUpLib(Ma_thue, true, true, "dmthue");
                    if (LookUpLib_thue.drvReturn != null)
                    {
                        r["tk_thue"] = LookUpLib_thue.drvReturn["tk_thue_co"];
                        r["thue_suat"] = Thue_suat = Public.Get_Decimal(LookUpLib_thue.drvReturn["thue_suat"]);
                    }
                    // Tax is computed whether or not a code was picked, using the rate already on
                    // the row if none was. Each side uses its own amount: tien0 1000 at 10 gives
                    // thue 100.
                    r["thue_nt"] = Thue_nt = Math.Round(Tien_Nt0 * Thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                    r["thue"] = Thue = Math.Round(Tien0 * Thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                    // When Ma_Nt equals the M_MA_NT0 option, the foreign tax is rounded with
                    // M_ROUND_TIEN and the local tax is copied from it, so the two are identical.
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        r["thue_nt"] = Thue_nt = Math.Round(Tien_Nt0 * Thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                        r["thue"] = Thue = Thue_nt;
                    }
                    UpdateTotal();
                    #endregion
                    break;
                case "so_luong":
                    #region so_luong
                    // A quantity change reprices both amounts and the converted quantity. thue and
                    // ck keep their old values, because they are recomputed only when ma_thue or
                    // ma_ck is edited.
                    if (So_Luong == Public.Get_Decimal(gridCt.Tag)) break;
                    r["tien0"] = Tien0 = Math.Round(So_Luong * Gia0, Options.Int("M_ROUND_TIEN"));
                    r["tien_nt0"] = Tien_Nt0 = Math.Round(So_Luong * Gia_Nt0, Options.Int("M_ROUND_TIEN_NT"));
                    r["so_luong1"] = So_luong1 = So_Luong * He_So;
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                        r["tien_nt0"] = Tien_Nt0 = Math.Round(So_Luong * Gia_Nt0, Options.Int("M_ROUND_TIEN"));
                    UpdateTotal();
                    #endregion
                    break;
                case "so_luong1":
                    #region so_luong1
                    if (So_luong1 == Public.Get_Decimal(gridCt.Tag)) break;
                    // This is the reverse conversion, so 36 at factor 12 gives so_luong 3, and it
                    // is not rounded. He_So must be non-zero, since decimal division by zero
                    // throws.
                    r["so_luong"] = So_Luong = So_luong1 / He_So;
                    r["tien0"] = Tien0 = Math.Round(So_Luong * Gia0, Options.Int("M_ROUND_TIEN"));
                    r["tien_nt0"] = Tien_Nt0 = Math.Round(So_Luong * Gia_Nt0, Options.Int("M_ROUND_TIEN_NT"));
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                        r["tien_nt0"] = Tien_Nt0 = Math.Round(So_Luong * Gia_Nt0, Options.Int("M_ROUND_TIEN"));
                    UpdateTotal();
                    #endregion
                    break;
                case "gia_nt0":
                    #region gia_nt0
                    if (Gia_Nt0 == Public.Get_Decimal(gridCt.Tag)) break;
                    // When the product is zero, because either the price or the rate is 0, gia0,
                    // tien_nt0 and tien0 are left untouched.
                    if (Gia_Nt0 * voucherlib.voucherlib.Ty_Gia != 0)
                    {
                        r["gia0"] = Gia0 = Math.Round(Gia_Nt0 * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        r["tien_nt0"] = Tien_Nt0 = Math.Round(Gia_Nt0 * So_Luong, Options.Int("M_ROUND_TIEN_NT"));
                        // The local amount is built from the rounded local price, not from
                        // tien_nt0 times the rate, so it can differ from that by the rounding of
                        // gia0.
                        r["tien0"] = Tien0 = Math.Round(Gia0 * So_Luong, Options.Int("M_ROUND_TIEN"));
                    }
                    // When Ma_Nt equals M_MA_NT0, the local price and amount are set equal to the
                    // foreign ones, which overrides the rate-based values above.
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        r["gia0"] = Gia0 = Gia_Nt0;
                        r["tien_nt0"] = Tien_Nt0 = Math.Round(Gia_Nt0 * So_Luong, Options.Int("M_ROUND_TIEN"));
                        r["tien0"] = Tien0 = Tien_Nt0;
                    }
                    UpdateTotal();
                    #endregion
                    break;
                case "gia0":
                    #region gia0
                    if (Gia0 == Public.Get_Decimal(gridCt.Tag)) break;
                    // Only the local amount changes here, and gia_nt0 and tien_nt0 keep their old
                    // values.
                    r["tien0"] = Tien0 = Math.Round(Gia0 * So_Luong, Options.Int("M_ROUND_TIEN"));
                    UpdateTotal();
                    #endregion
                    break;
                case "tien_nt0":
                    #region tien_nt0
                    if (Tien_Nt0 == Public.Get_Decimal(gridCt.Tag)) break;
                    // A zero foreign amount or a zero rate leaves tien0 as it was instead of
                    // clearing it.
                    if (Tien_Nt0 * voucherlib.voucherlib.Ty_Gia != 0)
                    {
                        r["tien0"] = Tien0 = Math.Round(Tien_Nt0 * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                    }
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                        r["tien0"] = Tien0 = Tien_Nt0;
                    UpdateTotal();
                    break;
                #endregion
                case "tien0":
                    #region tien0
                    // A direct edit of the local amount needs no derived fields, only new totals.
                    UpdateTotal();
                    break;
                #endregion
                default:
                    break;
            }
        }

        /// <summary>
        /// A new detail line gets the current local date and time as its return date.
        /// </summary>
        private void GridCt_AfterAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            FAGrid gridCt = sender as FAGrid;
            DataRowView r = gridCt.Rows[e.Row].DataSource as DataRowView;
            r["ngay_tra_hang"] = DateTime.Now;
        }

        /// <summary>
        /// Each SUM runs on the whole detail table filtered by stt_rec, not on the view, so a
        /// RowFilter on ListDataViews[1] does not change the totals. The same value goes to both
        /// the header row and the form's text box.
        /// </summary>
        public void UpdateTotal()
        {
            voucherlib.voucherlib.drvPh["t_so_luong"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_So_Luong.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_so_luong1"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_so_luong1.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong1)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien0"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Tien0.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien0)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien_nt0"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Tien_Nt0.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien_nt0)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_ck"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Ck.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(ck)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_ck_nt"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Ck_nt.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(ck_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_thue"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Thue.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(thue)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_thue_nt"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Thue_Nt.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(thue_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");

            // The payable totals are derived from the sums stored just above, so these lines must
            // stay after them. For example, 1000 + 100 tax − 50 discount = 1050.
            voucherlib.voucherlib.drvPh["t_tt"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Tt.Value = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien0"])
                + Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue"])
                - Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck"]);

            voucherlib.voucherlib.drvPh["t_tt_nt"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_Tt_Nt.Value = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt0"])
                + Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"])
                - Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck_nt"]);
        }
        /// <summary>
        /// Tìm kiếm hóa đơn
        /// </summary>
        public void Search()
        {
            // The search form is created once, on the first call, and then kept in
            // voucherlib.voucherlib and reused. Later calls only show it again with its previous
            // state.
            if (voucherlib.voucherlib.frmSearch == null)
            {
                voucherlib.voucherlib.frmSearch = new search() { Text = SysMessage.Str("122") };
                voucherlib.voucherlib.frmSearch.StartPosition = FormStartPosition.CenterParent;
                voucherlib.voucherlib.frmSearch.MaximizeBox = false;
                voucherlib.voucherlib.frmSearch.MinimizeBox = false;
            }
            // ShowDialog is modal, so Search returns only after the search form closes.
            voucherlib.voucherlib.frmSearch.ShowDialog();
        }
        /// <summary>
        /// Gan databinding.
        /// </summary>
        public void SetDBindings()
        {
            #region txt
            // Header controls bind to view 0 and the detail grid binds to view 1, the view that
            // GridCt_AfterEdit and vFCRate read from.
            FA.Form.DBindings.Set("txt", voucherlib.voucherlib.frmVoucher, voucherlib.voucherlib.ListDataViews[0]);
            voucherlib.voucherlib.ListGridDetails[0].SetDataBinding(voucherlib.voucherlib.ListDataViews[1], null, false);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ct67", voucherlib.voucherlib.ListGridDetails[0]);
            #endregion
        }
        /// <summary>
        /// Recalculate prices and amounts when the exchange rate changes.
        /// </summary>
        public void vFCRate()
        {
            // Nothing is recomputed unless the rate differs from its OldValue, which vTextRefresh
            // does not reset.
            if (voucherlib.voucherlib.txtTy_Gia.Value != voucherlib.voucherlib.txtTy_Gia.OldValue)
            {
                decimal ty_gia = Public.Get_Decimal(voucherlib.voucherlib.txtTy_Gia.Value);
                // The loop walks the detail view, so only rows passing its current RowFilter are
                // repriced. Tax and discount are not touched.
                for (int index = 0; index < voucherlib.voucherlib.ListDataViews[1].Count; ++index)
                {
                    DataRowView drv = voucherlib.voucherlib.ListDataViews[1][index];
                    decimal gia_nt0 = Public.Get_Decimal(drv["gia_nt0"]);
                    // For example, gia_nt0 1.5 at rate 20000 gives gia0 30000, rounded with
                    // M_ROUND_GIA, while tien0 uses M_ROUND_TIEN.
                    drv["gia0"] = Math.Round(gia_nt0 * ty_gia, Options.Int("M_ROUND_GIA"));
                    decimal tien_nt0 = Public.Get_Decimal(drv["tien_nt0"]);
                    drv["tien0"] = Math.Round(tien_nt0 * ty_gia, Options.Int("M_ROUND_TIEN"));
                }
                UpdateTotal();
            }
        }
        /// <summary>
        /// Update OldValue for voucher.
        /// </summary>
        public void vTextRefresh()
        {
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value;
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Value;
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nvyc.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nvyc.Value;
        }
        /// <summary>
        /// Update the lock status of the components.
        /// </summary>
        public void vCaptionRefresh()
        {
            // ConfigureCurrencyDisplay runs first on every call, whatever the edit right is.
            this.ConfigureCurrencyDisplay();
            // Without the edit right, the listed header controls are disabled and every detail
            // grid is locked. With it, they are enabled, except that txtNgay_Ct opens only when
            // boDmct.M_Ngay_Ct is 1 and txtTy_Gia only when Ma_Nt differs from M_MA_NT0.
            if (!voucherlib.voucherlib.CheckRights("edit"))
            {
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nvyc.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nv_duyet.Enabled = false;

                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_Ct.Enabled =  false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Ct.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).cboAction.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtOng_ba.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_tinh.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_huyen.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtVc_yn.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Gh.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtGio_Gh.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Loai_Vc.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_km.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_chuyen.Enabled = false;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Lct.Enabled = false;
                // Adding, editing and deleting are turned off together on each detail grid, not
                // only on the first one.
                for (int index = 0; index < voucherlib.voucherlib.ListGridDetails.Length; ++index)
                {
                    voucherlib.voucherlib.ListGridDetails[index].AllowAddNew = false;
                    voucherlib.voucherlib.ListGridDetails[index].AllowEditing = false;
                    voucherlib.voucherlib.ListGridDetails[index].AllowDelete = false;
                }
            }
            else
            {
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nvyc.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nv_duyet.Enabled = true;

                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_Ct.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1;
                (voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = voucherlib.voucherlib.Ma_Nt != Options.Str("M_MA_NT0");
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).cboAction.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtOng_ba.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_tinh.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_huyen.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtVc_yn.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Gh.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtGio_Gh.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Loai_Vc.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_km.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtSo_chuyen.Enabled = true;
                (voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Lct.Enabled = true;

                // Every detail grid gets back all three permissions together.
                for (int index = 0; index < voucherlib.voucherlib.ListGridDetails.Length; ++index)
                {
                    voucherlib.voucherlib.ListGridDetails[index].AllowAddNew = true;
                    voucherlib.voucherlib.ListGridDetails[index].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[index].AllowDelete = true;
                }
            }
        }
    }
}
