/*
 * Dialog for the shared filter values voucher.ma_kh_loc, ngay_pn_loc and so_pn_loc. It shows their
 * current values on load and writes the edited values back when OK is clicked. Leaving the
 * supplier code box looks the code up in dmkh and fills in its name.
 */
using System;
using System.Windows.Forms;
using FA.Form;
using FA.Global;

namespace voucher
{
    public partial class frmDataFilter : FA.Form.Control.FAForm
    {
        public frmDataFilter()
        {
            InitializeComponent();
        }

        private void frmDataFilter_Load(object sender, EventArgs e)
        {
            txtMa_Kh.Value = voucher.ma_kh_loc;
            txtNgay_Ct1.Value = voucher.ngay_pn_loc;

            txtSo_dh.Value = voucher.so_pn_loc;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            voucher.ma_kh_loc = FA.Global.Public.Get_String(txtMa_Kh.Value);
            voucher.so_pn_loc = FA.Global.Public.Get_String(txtSo_dh.Value);
            voucher.ngay_pn_loc = FA.Global.Public.Get_DateTime(txtNgay_Ct1.Value);
            this.Close();
        }

        private void txtMa_Kh_Validated(object sender, EventArgs e)
        {
            // Skipped until voucherlib.voucherlib.FinishedLoad is set, so values assigned during
            // loading trigger no lookup.
            if (!voucherlib.voucherlib.FinishedLoad)
                return;

            string val = FA.Global.Public.Get_String(txtMa_Kh.Value);
            // The lookup runs when the code changed or is empty. If it returns no row, the code
            // and name are left as they were.
            if (string.Compare(val, FA.Global.Public.Get_String(txtMa_Kh.OldValue)) != 0 || val == string.Empty)
            {
                LookUpLib lookup = new LookUpLib(val, true, true, "dmkh");
                if (lookup.drvReturn != null)
                {
                    string ma_kh = FA.Global.Public.Get_String(lookup.drvReturn["ma_kh"]);
                    string ten_kh = FA.Global.Public.Get_String(lookup.drvReturn["ten_kh"]);
                    txtMa_Kh.Value = ma_kh;
                    txtTen_Kh.Value = ten_kh;
                }
            }
        }
    }
}
