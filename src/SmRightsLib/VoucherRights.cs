/*
 * Returns the units the current user may work in as one comma-joined string: every unit code from
 * dmdvcs in code order for an administrator, otherwise the user's stored rights string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;

namespace SmRightsLib
{
    public class VoucherRights
    {
        /// <summary>The units the user may work in, as "A,B" for inlist: every unit for an administrator.</summary>
        public static string GetBranchRights()
        {
            if (Session.Is_Admin)
            {
                List<string> units = new List<string>();
                foreach (DataRow dr in Sql.Query(Public.syscn, "SELECT ma_dvcs FROM dmdvcs ORDER BY ma_dvcs").Rows)
                    units.Add(Public.Get_String(dr[0]).Trim());
                return string.Join(",", units);
            }
            DataTable dt = Sql.Query(Public.syscn, "SELECT dvcs_rights FROM users WHERE user_id = @p0", Session.CurrUserId);
            string rights = dt.Rows.Count > 0 ? Public.Get_String(dt.Rows[0][0]).Trim() : "";
            // A missing user row and a blank rights string both give the session's default unit
            // instead.
            return rights == "" ? Session.DfUnit : rights;
        }
    }
}
