/*
 * Recalculates each detail row's discount, net amount, import duty, tax and unit cost, and spreads
 * a voucher-level discount across the rows. It also fills header fields from lookup lists when
 * code boxes are validated, and sets approval columns from the action combo. All shared state
 * lives in static members of voucherlib.voucherlib: drvPh is the header row, ListDataViews[1]
 * holds the detail rows, ListDataTables[3] the discount lines, and Ma_Nt and Ty_Gia the currency
 * and rate. ReCalAllOnRows runs AllocateDiscount first so that ck_nt3/ck3 are current before the
 * row figures are derived, then calls UpdateTotal and refreshes the grid. Throughout, when Ma_Nt
 * equals option M_MA_NT0, foreign and base figures are forced equal using base-currency rounding.
 */
using System;
using System.Data;
using FA.Global;
using C1.Win.C1Input;
using FA.Form;


namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {

        /// <summary>
        /// Rebuilds every derived amount on each detail row from its quantity, purchase amount,
        /// discounts and rates, writing the results back into the row. Three header flags decide
        /// whether discounts reduce the taxable amount, whether prices include tax, and whether
        /// discounts and tax enter the cost. Values that a branch does not recompute keep what was
        /// already stored in the row.
        /// </summary>
        private void ReCalAllOnRows()
        {
            // This runs first so that ck_nt3/ck3 hold the freshly allocated voucher discount when
            // each row reads them below. Outside modes 'A' and 'E' it returns at once, and the
            // stored ck3 values are used instead.
            AllocateDiscount();
            // Each flag is compared only with 1. Any other value, including a null that Get_Int
            // turns into a number other than 1, takes the default branch.
            int nCachTinhThue = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["cach_tinh_thue"]);
            int nLoaiGia = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["loai_gia"]);
            int nCachTinhCk = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["cach_tinh_ck"]);
            int nCachTinhGv = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["cach_tinh_gv"]);

            foreach (DataRowView drvD in voucherlib.voucherlib.ListDataViews[1])
            {

                string stt_rec = FA.Global.Public.Get_String(drvD["stt_rec"]);
                int ln = FA.Global.Public.Get_Int(drvD["ln"]);
                decimal so_luong = FA.Global.Public.Get_Decimal(drvD["so_luong"]);
                decimal tien_mua_nt = FA.Global.Public.Get_Decimal(drvD["tien_mua_nt"]);
                decimal tien_mua = FA.Global.Public.Get_Decimal(drvD["tien_mua"]);
                decimal gia_mua_nt = FA.Global.Public.Get_Decimal(drvD["gia_mua_nt"]);
                decimal gia_mua = FA.Global.Public.Get_Decimal(drvD["gia_mua"]);
                decimal gia_nt0 = FA.Global.Public.Get_Decimal(drvD["gia_nt0"]);
                decimal gia0 = FA.Global.Public.Get_Decimal(drvD["gia0"]);
                decimal tien_nt0 = FA.Global.Public.Get_Decimal(drvD["tien_nt0"]);
                decimal tien0 = FA.Global.Public.Get_Decimal(drvD["tien0"]);
                decimal pt_ck = FA.Global.Public.Get_Decimal(drvD["pt_ck"]);
                decimal ck_nt = FA.Global.Public.Get_Decimal(drvD["ck_nt"]);
                decimal ck = FA.Global.Public.Get_Decimal(drvD["ck"]);
                decimal ck_nt2 = FA.Global.Public.Get_Decimal(drvD["ck_nt2"]);
                decimal ck2 = FA.Global.Public.Get_Decimal(drvD["ck2"]);
                decimal ck_nt3 = FA.Global.Public.Get_Decimal(drvD["ck_nt3"]);
                decimal ck3 = FA.Global.Public.Get_Decimal(drvD["ck3"]);

                decimal thue_suat = FA.Global.Public.Get_Decimal(drvD["thue_suat"]);
                decimal thue_nt = FA.Global.Public.Get_Decimal(drvD["thue_nt"]);
                decimal thue = FA.Global.Public.Get_Decimal(drvD["thue"]);

                decimal nk_nt = FA.Global.Public.Get_Decimal(drvD["nk_nt"]);
                decimal nk = FA.Global.Public.Get_Decimal(drvD["nk"]);
                // Re cal 
                decimal rq_tien_mua_nt = 0;
                decimal rq_tien_mua = 0;

                // A nonzero percentage overrides the stored ck_nt/ck amounts. For example, pt_ck 5
                // on tien_mua_nt 200 gives ck_nt 10. A zero percentage leaves the stored amounts
                // as they are.
                if (pt_ck != 0)
                {
                    ck_nt = FA.Global.Math.Round((pt_ck * tien_mua_nt) / 100, FA.Global.Options.Int("M_ROUND_TIEN_NT"));
                    ck = FA.Global.Math.Round((pt_ck * tien_mua) / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
                    if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                    {
                        // In base currency both discount columns are taken from the foreign amount
                        // with base rounding, so they cannot drift apart through separate
                        // rounding.
                        ck_nt = ck = FA.Global.Math.Round((pt_ck * tien_mua_nt) / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
                    }
                    drvD["ck_nt"] = ck_nt;
                    drvD["ck"] = ck;

                }

                rq_tien_mua_nt = tien_mua_nt;
                rq_tien_mua = tien_mua;

                // Flag 1 makes the taxable base the purchase amount minus all three discount
                // levels. Otherwise the discounts are not subtracted here.
                if (nCachTinhThue == 1)
                {
                    rq_tien_mua_nt = tien_mua_nt - (ck_nt + ck_nt2 + ck_nt3);
                    rq_tien_mua = tien_mua - (ck + ck2 + ck3);
                }
                if (nLoaiGia == 1)
                {
                    // Price includes tax, so the tax is stripped out. With 110 at a 10% rate, 110
                    // * (100/110) gives 100. The base amount is then rebuilt from the rounded
                    // foreign amount times Ty_Gia, which replaces the discount-adjusted tien_mua
                    // computed above.
                    rq_tien_mua_nt = FA.Global.Math.Round(rq_tien_mua_nt * (100 / (100 + thue_suat)), FA.Global.Options.Int("M_ROUND_TIEN_NT"));
                    rq_tien_mua = FA.Global.Math.Round(rq_tien_mua_nt * voucherlib.voucherlib.Ty_Gia, FA.Global.Options.Int("M_ROUND_TIEN"));
                }


                // ---------------------------------------------------
                if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                {
                    rq_tien_mua = rq_tien_mua_nt = FA.Global.Math.Round(rq_tien_mua_nt, FA.Global.Options.Int("M_ROUND_TIEN"));
                }
                // tien_nt0/tien0 hold the pre-tax net amount. Later import duty, VAT and cost all
                // build on these values.
                tien_nt0 = rq_tien_mua_nt;
                tien0 = rq_tien_mua;

                // With zero quantity gia_nt0/gia0 are not divided. They keep the values read from
                // the row and are still written back below.
                if (so_luong != 0)
                {
                    gia_nt0 = FA.Global.Math.Round(tien_nt0 / so_luong, FA.Global.Options.Int("M_ROUND_GIA_NT"));
                    gia0 = FA.Global.Math.Round(gia_nt0 * voucherlib.voucherlib.Ty_Gia, FA.Global.Options.Int("M_ROUND_GIA"));
                }
                // ------------------------------------------------------------
                if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                {
                    gia0 = gia_nt0 = FA.Global.Math.Round(gia_nt0, FA.Global.Options.Int("M_ROUND_GIA"));
                    tien_nt0 = tien0 = FA.Global.Math.Round(tien_nt0, FA.Global.Options.Int("M_ROUND_TIEN"));

                }


                drvD["gia_nt0"] = gia_nt0;
                drvD["gia0"] = gia0;
                drvD["tien_nt0"] = tien_nt0;
                drvD["tien0"] = tien0;

                // Thuế suất nk


                {
                    decimal nHeso_nk_nt = FA.Global.Public.Get_Decimal(drvD["thue_suat_nk"]);

                    // A zero duty rate skips this block, so nk_nt/nk keep the row's stored values.
                    // Those stored values still feed the VAT and cost below.
                    if (nHeso_nk_nt != 0)
                    {
                        // Duty is a percentage of the net amount. For example, tien_nt0 100 at
                        // thue_suat_nk 5 gives nk_nt 5.
                        nk_nt = tien_nt0 * nHeso_nk_nt / 100;
                        drvD["nk_nt"] = nk_nt = FA.Global.Math.Round(nk_nt, FA.Global.Options.Int("M_ROUND_TIEN_NT"));

                        drvD["nk"] = nk = FA.Global.Math.Round(nk_nt * voucherlib.voucherlib.Ty_Gia, FA.Global.Options.Int("M_ROUND_TIEN"));

                        if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                        {
                            drvD["nk_nt"] = nk_nt = FA.Global.Math.Round(nk_nt, FA.Global.Options.Int("M_ROUND_TIEN"));
                            drvD["nk"] = nk = nk_nt;
                        }
                    }
                }


                // Tien Thue
                {
                    // VAT is charged on the net amount plus import duty. For example, (100 + 5) *
                    // 10 / 100 gives 10.5 before rounding. The base tax is the rounded foreign tax
                    // times Ty_Gia.
                    thue_nt = FA.Global.Math.Round((tien_nt0 + nk_nt) * thue_suat / 100, FA.Global.Options.Int("M_ROUND_TIEN_NT"));

                    thue = FA.Global.Math.Round(thue_nt * voucherlib.voucherlib.Ty_Gia, FA.Global.Options.Int("M_ROUND_TIEN"));

                    if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                    {
                        thue_nt = thue = FA.Global.Math.Round((tien_nt0 + nk_nt) * thue_suat / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
                    }

                    drvD["thue_nt"] = thue_nt;
                    drvD["thue"] = thue;

                }

                // Zero quantity clears the unit cost and the cost amount, because no per-unit
                // figure can be derived from it.
                if (so_luong == 0) // tien_nt = gia_nt = 0
                {
                    drvD["gia_nt"] = 0;
                    drvD["gia"] = 0;
                    drvD["tien_nt"] = 0;
                    drvD["tien"] = 0;
                }
                else
                {
                    decimal cp_nt = FA.Global.Public.Get_Decimal(drvD["cp_nt"]); // Chi Phí Mua
                    decimal cp = FA.Global.Public.Get_Decimal(drvD["cp"]); // Chi Phí mua

                    // Cost starts from the net purchase amount after the tax-method and price-type
                    // adjustments above. Import duty and purchase cost cp are then added to it.
                    decimal rq_tien_nt = rq_tien_mua_nt + nk_nt + cp_nt;
                    decimal rq_tien = rq_tien_mua + nk + cp;

                    // This subtraction is independent of the one under nCachTinhThue. The
                    // discounts come off rq_tien_mua once for each flag that is set.
                    if (nCachTinhCk == 1)
                    {
                        rq_tien_nt -= (ck_nt + ck_nt2 + ck_nt3);
                        rq_tien -= (ck + ck2 + ck3);
                    }

                    // Flag 1 adds the VAT into the cost, for example net 100 + tax 10 giving 110.
                    if (nCachTinhGv == 1)
                    {
                        rq_tien_nt += thue_nt;
                        rq_tien += thue;
                    }




                    // The unit cost is the cost total over quantity. For example, 110 / 4 gives
                    // 27.5, rounded with M_ROUND_GIA_NT/M_ROUND_GIA.
                    decimal rq_gia_nt = FA.Global.Math.Round(rq_tien_nt / so_luong, FA.Global.Options.Int("M_ROUND_GIA_NT"));
                    decimal rq_gia = FA.Global.Math.Round(rq_tien / so_luong, FA.Global.Options.Int("M_ROUND_GIA"));

                    if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                    {
                        rq_tien = rq_tien_nt = FA.Global.Math.Round(rq_tien_nt, FA.Global.Options.Int("M_ROUND_TIEN"));
                        rq_gia = rq_gia_nt = FA.Global.Math.Round(rq_gia_nt, FA.Global.Options.Int("M_ROUND_GIA"));
                    }


                    // Đơn giá
                    // Tiền Hàng
                    drvD["gia_nt"] = rq_gia_nt;
                    drvD["gia"] = rq_gia;
                    drvD["tien_nt"] = rq_tien_nt;
                    drvD["tien"] = rq_tien;

                }






            }

            // Totals are recomputed only once the loop has finished, so that they see every
            // rewritten row, and the grid is then repainted.
            UpdateTotal();
            voucherlib.voucherlib.ListGridDetails[0].Refresh();
        }

        /// <summary>
        /// Event handler form of the allocation. It redistributes the discount, refreshes the
        /// totals and posts a status message. Unlike ReCalAllOnRows, it does not recompute the
        /// other row amounts.
        /// </summary>
        private void AllocateDiscount(object sender, EventArgs e)
        {
            AllocateDiscount();
            UpdateTotal();
            voucherlib.voucherlib.SetNotify("Hoan thanh");
        }
        /// <summary>
        /// CK thêm
        /// </summary>
        private void AllocateDiscount()
        {
            // Allocation is skipped unless the voucher is in mode 'A' or 'E'. In that case the ck3
            // columns keep whatever values they already hold.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            voucherlib.voucherlib.SetNotify(FA.Global.Options.Str("m_process"));

            int i;
            DataRowView drvD;
            // Tri CK
            for (i = 0; i < voucherlib.voucherlib.ListDataViews[1].Count; i++)
            {
                // ck_nt3/ck3 are cleared on every row first, because AllocateBy adds to the column
                // rather than assigning it. Without the reset, repeated runs would pile up the
                // discount.
                drvD = voucherlib.voucherlib.ListDataViews[1][i];
                drvD["ck_nt3"] = 0;
                drvD["ck3"] = 0;
            }

            string field = "ck3";
            string field_nt = "ck_nt3";
            string sX_Ck3 = "1";
            decimal nTien, nTien_NT;
            string cQ = "";
            string cQ_NT = "";
            // The amount to spread is the sum of tien_ck on the current voucher's discount lines
            // that have an empty ma_vt and loai_ck2 = 1. Lines tied to an item code are not
            // included. The foreign total comes from tien_ck_nt by the same filter.
            decimal nCK_CT = FA.Global.Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[3].Compute("SUM(tien_ck)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ma_vt = '' and loai_ck2 =1"));
            decimal nCK_NT_CT = FA.Global.Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[3].Compute("SUM(tien_ck_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ma_vt = '' and loai_ck2 =1"));

            decimal rq;
            // sX_Ck3 is set to "1" just above, so this branch runs on every call.
            if (sX_Ck3 == "1")
            {
                voucherlib.voucherlib.SetNotify("Dang phan bo chiet khau....");
                cQ = "tien_mua";
                cQ_NT = "tien_mua_nt";

                // Shares are weighted by each row's purchase amount against the header totals
                // t_tien_mua/t_tien_mua_nt. The shares sum to one only when those totals equal the
                // sum over the rows.
                nTien = FA.Global.Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_mua"]);
                nTien_NT = FA.Global.Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_mua_nt"]);
                AllocateBy(nCK_CT, nTien, cQ, field, FA.Global.Public.M_ROUND_TIEN);
                // The base column always uses base rounding. The foreign column uses base rounding
                // in base currency and foreign rounding otherwise.
                if (voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
                    AllocateBy(nCK_NT_CT, nTien_NT, cQ_NT, field_nt, FA.Global.Public.M_ROUND_TIEN);
                else
                    AllocateBy(nCK_NT_CT, nTien_NT, cQ_NT, field_nt, FA.Global.Public.M_ROUND_TIEN_NT);
            }

            decimal tien_nt;
            foreach (DataRowView d in voucherlib.voucherlib.ListDataViews[1])
            {
                tien_nt = FA.Global.Public.Get_Decimal(d["tien_mua_nt"]);
                rq = FA.Global.Public.Get_Decimal(d["ck_nt3"]);
                decimal pt_ck = 0;
                // The percentage stays 0 when either the allocated discount or the purchase amount
                // is zero, which also avoids dividing by zero. For example, 10 on 200 gives pt_ck3
                // 5.
                if (rq * tien_nt != 0)
                {
                    pt_ck = FA.Global.Math.Round(rq * 100 / tien_nt, FA.Global.Options.Int("M_ROUND_HESO"));
                }
                d["pt_ck3"] = pt_ck;
            }


            // After an allocation, the header row records the current user and the time in
            // user_id2, date2 and time2.
            voucherlib.voucherlib.drvPh.BeginEdit();
            voucherlib.voucherlib.drvPh["user_id2"] = FA.Global.Session.CurrUserId;
            voucherlib.voucherlib.drvPh["date2"] = DateTime.Now;
            voucherlib.voucherlib.drvPh["time2"] = DateTime.Now;
            voucherlib.voucherlib.drvPh.EndEdit();
            voucherlib.voucherlib.SetNotify("");
        }

        /// <summary>
        /// Adds a share of nAmount to cField on each row, in proportion to that row's cQ value over
        /// nTQ. For example, 100 over rows of 100 and 200 with nTQ 300 adds 33.33 and 66.67. Each
        /// share is rounded separately, so the parts may not add up exactly to nAmount, and no row
        /// takes the difference.
        /// </summary>
        private void AllocateBy(decimal nAmount, decimal nTQ, string cQ, string cField, int nRound)
        {
            // A zero total leaves every row unchanged instead of dividing by zero.
            if (nTQ == 0) return;

            for (int i = 0; i < voucherlib.voucherlib.ListDataViews[1].Count; i++)
            {
                DataRowView drv = voucherlib.voucherlib.ListDataViews[1][i];
                decimal rq = FA.Global.Public.Get_Decimal(drv[cQ]) / nTQ;

                drv[cField] = FA.Global.Public.Get_Decimal(drv[cField])
                              + FA.Global.Math.Round(nAmount * rq, nRound);
                // Each row edit is committed as it is made.
                drv.EndEdit();
            }
        }

        /// <summary>
        /// Runs after the code box is left, and does nothing until the form has finished loading.
        /// The lookup opens when the code changed or the box is empty, limited to dmkh records with
        /// cc_yn = 1. A chosen record fills the code, name, address and contact into both the form
        /// boxes and the header row.
        /// </summary>
        private void txtMa_Kh_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string strID =
                FA.Global.Public.Get_String(txtMa_Kh.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_Kh.OldValue);
            if (String.Compare(strID, strOldID) != 0 || strID == String.Empty)
            {
                LookUpLib Lookup = new LookUpLib(strID, true, true,
                    "cc_yn=1 ", "dmkh");
                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_kh"]);
                    string ma_so_thue = FA.Global.Public.Get_String(Lookup.drvReturn["ma_so_thue"]);
                    string dia_chi = FA.Global.Public.Get_String(Lookup.drvReturn["dia_chi"]);
                    string ten_kh = FA.Global.Public.Get_String(Lookup.drvReturn["ten_kh"]);
                    string ong_ba = FA.Global.Public.Get_String(Lookup.drvReturn["ong_ba"]);

                    // Each chained assignment sets the control first and then stores the same
                    // value in the header row, so the two stay in step.
                    voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = strID;
                    voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtTen_Kh.Value = ten_kh;
                    voucherlib.voucherlib.drvPh["dia_chi"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Value = dia_chi;
                    voucherlib.voucherlib.drvPh["ong_ba"] = (voucherlib.voucherlib.frmVoucher as voucher).txtOng_ba.Value = ong_ba;



                }
            }
        }
        /// <summary>
        /// Same pattern as the customer box, but limited to dmkh records with nv_yn = 1. The name
        /// comes from ten_kh when M_LAN is "V" and from ten_kh2 otherwise.
        /// </summary>
        private void txtMa_nvyc_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string strID =FA.Global.Public.Get_String(txtMa_nvyc.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_nvyc.OldValue);
            if (String.Compare(strID, strOldID) != 0 || strID == String.Empty)
            {
                LookUpLib Lookup = new LookUpLib(strID, true, true,
                    "nv_yn = 1", "dmkh");
                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_kh"]);
                   
                    voucherlib.voucherlib.drvPh["ma_nvyc"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nvyc.Value = strID;
                    voucherlib.voucherlib.drvPh["ten_nvyc"] = (voucherlib.voucherlib.frmVoucher as voucher).txtTen_nvyc.Value =FA.Global.Public.M_LAN == "V" ? FA.Global.Public.Get_String(Lookup.drvReturn["ten_kh"]) : FA.Global.Public.Get_String(Lookup.drvReturn["ten_kh2"]);
                }
            }
        }
        /// <summary>
        /// Unlike the other boxes, this one has no changed-value check. After loading, the dmgd
        /// lookup opens on every validation, filtered to the current Ma_Ct, and fills ma_gd and
        /// ten_gd.
        /// </summary>
        private void txtMa_Gd_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
           
            string strID = FA.Global.Public.Get_String(txtMa_Gd.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_Gd.OldValue);

            LookUpLib Lookup = new LookUpLib(strID, true, true, "ma_ct = '" + voucherlib.voucherlib.Ma_Ct +"'", "dmgd");
            if (Lookup.drvReturn != null)
            {
                strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_gd"]);
                string ten_gd = FA.Global.Public.Get_String(Lookup.drvReturn["ten_gd"]);
                voucherlib.voucherlib.drvPh["ma_gd"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Value = strID;
                voucherlib.voucherlib.drvPh["ten_gd"] =	(voucherlib.voucherlib.frmVoucher as voucher).txtTen_gd.Value = ten_gd  ;                         
              
            }
        }
        /// <summary>
        /// This handler does not check FinishedLoad and runs only when the value changed. The
        /// lookup is called without a filter, and only ma_loai_vc is written to the header.
        /// </summary>
        private void txtMa_Loai_Vc_Validated(object sender, System.EventArgs e)
            {
            string strID = FA.Global.Public.Get_String(txtMa_Loai_Vc.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_Loai_Vc.OldValue);
            if (String.Compare(strID, strOldID) != 0)
            {
                LookUpLib Lookup = new LookUpLib(strID, false, true, "dmloaivc");

                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_loai"]);
                    string ten_loai = FA.Global.Public.Get_String(Lookup.drvReturn["ten_loai"]);
                    voucherlib.voucherlib.drvPh["ma_loai_vc"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Loai_Vc.Value = strID;
                }

            }
        }

        private void txtMa_Tinh_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string strID = FA.Global.Public.Get_String(txtMa_tinh.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_tinh.OldValue);


            // Unlike the customer boxes, a non-empty value reopens the search even when it is
            // unchanged, and an empty unchanged value skips it.
            if (String.Compare(strID, strOldID) != 0 || strID != String.Empty)
            {

                // The filter matches the typed text anywhere in the code or the name, in upper
                // case and with quotes doubled. For example, "ha" gives (upper(ma_tinh) like
                // '%HA%' or upper(ten_tinh) like '%HA%'). ten_tinh2 is used instead of ten_tinh
                // when M_LAN is not "V".
                string strWhere = "(upper(ma_tinh) like '%" + (strID.ToUpper()).Replace("'", "''") + "%'";
                strWhere = strWhere + " or " 
                   + (FA.Global.Public.M_LAN == "V" ? "upper(ten_tinh)" : "upper(ten_tinh2)") 
                    + " like '%" + (strID.ToUpper()).Replace("'", "''") + "%'";
                strWhere = strWhere + ")";


                // When TrySearch returns false for this filter, it is replaced by 1=1, so the
                // lookup lists every record.
                if (!FA.Business.Poctrq2.TrySearch("dmtinh", strWhere))
                    strWhere = "1=1";

                LookUpLib Lookup = new LookUpLib(strID, true, true, strWhere, "dmtinh");

    

                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_tinh"]);
                    string ten_tinh = FA.Global.Public.Get_String(Lookup.drvReturn["ten_tinh"]);
                    voucherlib.voucherlib.drvPh["ma_tinh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_tinh.Value = strID;
                }

            }
        }
        /// <summary>
        /// Works like the province box, but adds the condition that ma_huyen belongs to a ma_tinh
        /// starting with the province currently entered. An empty province therefore matches all
        /// provinces.
        /// </summary>
        private void txtMa_Huyen_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string strID = FA.Global.Public.Get_String(txtMa_huyen.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_huyen.OldValue);
            string strTinh = FA.Global.Public.Get_String(txtMa_tinh.Value);


            if (String.Compare(strID, strOldID) != 0 || strID != String.Empty)
            {

                string strWhere = "(upper(ma_huyen) like '%" + (strID.ToUpper()).Replace("'", "''") + "%'";
                strWhere = strWhere + " or " + (FA.Global.Public.M_LAN == "V" ? "upper(ten_huyen)" : "upper(ten_huyen2)") + " like '%" + (strID.ToUpper()).Replace("'", "''") + "%'";
                strWhere = strWhere + ")";
                strWhere = strWhere + " and ma_tinh like '" + FA.Global.Strings.Trim(strTinh.Replace("'", "''")) + "%'";


                // On fallback, the text filter is dropped and only the province restriction is
                // kept.
                if (!FA.Business.Poctrq2.TrySearch("dmhuyen", strWhere))
                    strWhere =" ma_tinh like '" + FA.Global.Strings.Trim(strTinh.Replace("'", "''")) + "%'";

                LookUpLib Lookup = new LookUpLib(strID, true, true, strWhere, "dmhuyen");



                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_huyen"]);
                    string ten_huyen = FA.Global.Public.Get_String(Lookup.drvReturn["ten_huyen"]);
                    decimal so_km = FA.Global.Public.Get_Decimal(Lookup.drvReturn["so_km"]);
                    voucherlib.voucherlib.drvPh["ma_huyen"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_huyen.Value = strID;
                    // so_km is copied from the chosen record together with the code.
                    voucherlib.voucherlib.drvPh["so_km"] = (voucherlib.voucherlib.frmVoucher as voucher).txtSo_km.Value = so_km;

                }

            }
        }
        private void cboAction_SelectedValueChanged(object sender, System.EventArgs e)
        {
            SelectAction();
        }
        /// <summary>
        /// Indexes 2 and 3 approve every row at its full quantity, and 6 and 7 clear approval and
        /// the approved quantity. Both groups unlock the two approval columns for editing. Any
        /// other index locks the columns and leaves their values as they are.
        /// </summary>
        private void SelectAction()
        {
            int nSelect = (voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedIndex;
            try
            {
                if (nSelect == 2 || nSelect == 3)
                {
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_duyet"].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["app_yn_i"].AllowEditing = true;
                    foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                    {
                        drv["app_yn_i"] = 1;
                        drv["sl_duyet"] = FA.Global.Public.Get_Decimal(drv["so_luong"]);
                    }

                }
                else if (nSelect == 6 || nSelect == 7)
                {
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_duyet"].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["app_yn_i"].AllowEditing = true;
                    foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                    {
                        drv["app_yn_i"] = 0;
                        drv["sl_duyet"] = 0;
                    }
                }
                else
                {
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_duyet"].AllowEditing = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["app_yn_i"].AllowEditing = false;
                }


            }
            catch
            {

            }
        }

        /// <summary>
        /// Same pattern as the requester box: it fills the approver code and name from dmkh records
        /// with nv_yn = 1, with the name column chosen by M_LAN.
        /// </summary>
        private void txtMa_nv_duyet_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string strID =
                FA.Global.Public.Get_String(txtMa_nv_duyet.Value);
            string strOldID = FA.Global.Public.Get_String(txtMa_nv_duyet.OldValue);
            if (String.Compare(strID, strOldID) != 0 || strID == String.Empty)
            {
                LookUpLib Lookup = new LookUpLib(strID, true, true,
                    "nv_yn = 1", "dmkh");
                if (Lookup.drvReturn != null)
                {
                    strID = FA.Global.Public.Get_String(Lookup.drvReturn["ma_kh"]);

                    voucherlib.voucherlib.drvPh["Ma_nv_duyet"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_nv_duyet.Value = strID;
                    voucherlib.voucherlib.drvPh["ten_nvduyet"] = (voucherlib.voucherlib.frmVoucher as voucher).txtTen_nvduyet.Value = FA.Global.Public.M_LAN == "V" ? FA.Global.Public.Get_String(Lookup.drvReturn["ten_kh"]) : FA.Global.Public.Get_String(Lookup.drvReturn["ten_kh2"]);
                }
            }
        }


        #region "Boilerplate"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
