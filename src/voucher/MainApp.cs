/*
 * Starts the editing window for one voucher type, optionally opened on a single record. Main opens
 * the connection and shared settings and reads the type code and an optional record key from the
 * arguments. After a successful login it builds a header filter, puts the business object, the
 * loaded data and the form into voucherlib's static fields, and runs the form until it closes. The
 * connection is closed after the form exits, or after a caught exception has been printed.
 */
using System;
using System.Windows.Forms;

namespace voucher
{

public partial class voucher : FA.Form.Control.FAForm
{
    public static string ma_kh_loc = "";
    public static string so_pn_loc = "";
    public static string ma_kho_imp = "";
}

public class MainApp
{
    public MainApp()
    {
    }
    /// <summary>
    /// Set true only just before Application.Run, so it stays false while voucherlib initialises
    /// the form.
    /// </summary>
    public static bool IsInitComponent = false;
    [STAThread]
    private static void Main(string[] args)
    {
        FA.Global.Public.CreateConnection();
        FA.Global.Public.CreatePublic();
        voucherlib.voucherlib vlib = new voucherlib.voucherlib();

        string ma_ct = "";
        string stt_rec = "";
        // With two arguments the first is the type code and the second the record key. With one,
        // the key stays empty and the default-unit filter is used. Any other count leaves both
        // empty.
        if (args.Length == 2)
        {
            stt_rec = args[1];
            ma_ct = args[0];
        }
        else
            if (args.Length == 1)
        {
            stt_rec = "";
            ma_ct = args[0];
        }

        Application.CurrentCulture = FA.Global.Public.ci;
        try
        {
            if (FA.Global.Security.isLogin())
            {
                FA.Global.Public.SysID = "PORequest2";
                FA.Global.Message.InitMessage(FA.Global.Public.SysID);

                FA.Business.BusinessTier boVoucher = new FA.Business.Poctrq2();
                boVoucher.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                boVoucher.CtOrder = voucherlib.voucherlib.CtOrderDefault;

                string phWhere = "";

                // A record key from the command line is quoted and its single quotes doubled
                // before it goes into the filter. Opening by key keeps to the units the user has
                // rights on, so the one voucher loads from any of them.
                if (stt_rec != string.Empty) phWhere = string.Format("status <> '*' AND stt_rec = '{0}' AND inlist(ma_dvcs,'{1}')", stt_rec.Replace("'", "''"), SmRightsLib.VoucherRights.GetBranchRights().Replace("'", "''"));
                else
                {
                    // Without a key, the list is limited to the session's default unit.
                    phWhere = string.Format("status <> '*'");
                    phWhere += string.Format(" AND ma_dvcs = '{0}'", FA.Global.Session.DfUnit);
                }
                // Applies in both branches: users without the "read" right see only rows whose
                // user_id0 matches their own id.
                if (!FA.Global.Security.CheckRights("read"))
                {
                    phWhere += string.Format(" AND user_id0 = {0}", FA.Global.Session.CurrUserId);
                }

                voucher frmVoucher = new voucher();

                FA.Business.DmCt boDmct = new FA.Business.DmCt(ma_ct);
                // These statics are all assigned before VoucherInit(true) and frmVoucher_Init are
                // called.
                voucherlib.voucherlib.Ma_Ct = ma_ct;
                voucherlib.voucherlib.boDmct = boDmct;
                voucher.VoucherDefaults = new solib.VoucherDefault(ma_ct);

                voucherlib.voucherlib.boVoucher = boVoucher;
                boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(phWhere);
                // Set from the voucher type before ReadData runs.
                voucherlib.voucherlib.boVoucher.First = boDmct.M_Sl_Ct0;
                voucherlib.voucherlib.dsVoucher = boVoucher.ReadData();
                voucherlib.voucherlib.ListTableNames = new string[] { "ph67", "ct67" };
                voucherlib.voucherlib.frmVoucher = frmVoucher;
                voucherlib.voucherlib.frmVoucherFirstControl = frmVoucher.txtMa_Gd;
                voucherlib.voucherlib.vlib = vlib;
                voucherlib.voucherlib.VoucherInit(true);
                vlib.frmVoucher_Init(frmVoucher);
                frmVoucher.Text = FA.Global.Message.Str("000");

                voucherlib.voucherlib.ListDataViews[0].RowFilter = "status <> '*'";
                
                IsInitComponent = true;
                Application.Run(frmVoucher);
                FA.Global.Public.CloseConnection();
            }

        }
        catch (System.Exception ex)
        {
            // Covers failures during reading and initialisation and while the form runs.
            FA.Global.Public.PrintError(ex);
            FA.Global.Public.CloseConnection();
        }

    }
}
}
