using System;
using System.Data;
using FA.Global;

namespace solib
{
    /// <summary>The defaults of a voucher type (dmct), used when imported lines leave a field empty.</summary>
    public class VoucherDefault
    {
        public string ma_ck = "";

        public VoucherDefault(string ma_ct)
        {
            DataTable dt = Sql.Query(Public.syscn, "SELECT ma_ck FROM dmct WHERE ma_ct = @p0", ma_ct);
            if (dt.Rows.Count > 0) ma_ck = Public.Get_String(dt.Rows[0]["ma_ck"]).Trim();
        }
    }
}
