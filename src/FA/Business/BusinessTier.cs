/*
 * Supplies an abstract base whose subclasses return their data as a DataSet and, by default,
 * refuse to save, plus a voucher-type record read from the dmct table on the system connection.
 * The record's last-used voucher number is written straight back to dmct whenever it is set, so
 * the object and its row stay in step.
 */
using System;
using System.Data;
using FA.Global;

namespace FA.Business
{
    /// <summary>A business object that reads a voucher's header and lines as one data set.</summary>
    public abstract class BusinessTier
    {
        public string PhOrder;
        public string CtOrder;
        public string PhWhere;
        public string CtWhere;
        public string PhGroup;
        public string CtGroup;
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;

        public abstract DataSet ReadData();

        public virtual void SaveData(DataSet ds)
        {
            // The message carries the concrete type's name; a business object that can write
            // overrides this.
            throw new NotSupportedException(GetType().Name + " is read-only.");
        }
    }

    /// <summary>The voucher-type record (dmct).</summary>
    public class DmCt
    {
        private readonly string ma_ct;
        private string so_ct;

        public int M_Sl_Ct0;
        public int M_Ngay_Ct;
        public string Tieu_De_Ct;
        public string Tieu_De_Ct2;
        public int So_Lien;
        public string M_Ct;
        public string M_Ph;

        public DmCt(string ma_ct)
        {
            this.ma_ct = ma_ct;
            DataTable dt = Sql.Query(Public.syscn, "SELECT * FROM dmct WHERE ma_ct = @p0", ma_ct);
            // A missing code stops construction, so every DmCt holds values from a real row; with
            // several matches the first returned row is used.
            if (dt.Rows.Count == 0) throw new ArgumentException("Unknown voucher type: " + ma_ct);
            DataRow dr = dt.Rows[0];
            so_ct = Public.Get_String(dr["so_ct"]).Trim();
            M_Sl_Ct0 = Public.Get_Int(dr["m_sl_ct0"]);
            M_Ngay_Ct = Public.Get_Int(dr["m_ngay_ct"]);
            Tieu_De_Ct = Public.Get_String(dr["tieu_de_ct"]);
            Tieu_De_Ct2 = Public.Get_String(dr["tieu_de_ct2"]);
            So_Lien = Public.Get_Int(dr["so_lien"]);
            M_Ct = Public.Get_String(dr["m_ct"]).Trim();
            M_Ph = Public.Get_String(dr["m_ph"]).Trim();
        }

        /// <summary>The last number used; setting it stores it on the voucher type.</summary>
        public string So_Ct
        {
            get { return so_ct; }
            set
            {
                // Null is stored as an empty string, and each assignment runs the UPDATE at once,
                // even when the value is unchanged.
                so_ct = (value ?? "").Trim();
                Sql.Command(Public.syscn, "UPDATE dmct SET so_ct = @p0 WHERE ma_ct = @p1", so_ct, ma_ct).ExecuteNonQuery();
            }
        }
    }
}
