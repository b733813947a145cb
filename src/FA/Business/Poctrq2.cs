/*
 * Reads and saves ph67 headers with their ct67 lines through the data-tier Table class. ReadData
 * applies the base-class filter, grouping, order and row limit to the headers. It then reads only
 * the lines of those headers and sets keys and a relation between the two tables. SaveData writes
 * header changes, then line changes, and posts the headers when both saves succeed. Failures are
 * stored in Exception instead of being thrown to the caller. Two static helpers query sale lines
 * not yet returned and test whether a row exists.
 */
using System;
using System.Data;
using FA.Data;
using FA.Global;

namespace FA.Business
{
	public class Poctrq2 : BusinessTier
	{
		public Poctrq2()
		{
		}

		private static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public override DataSet ReadData()
		{
			DataSet ds = new DataSet("poctrq2");
			DataTier oPh = null;
			DataTier oCt = null;
			DataRelation r;
			DataTable dtPh, dtCt;
			try
			{
				// Cleared so the caller sees only this call's error. On failure the catch keeps
				// the exception, sets AffectedRecords to 0 and returns the DataSet as far as it
				// was filled.
				Exception = null;
				//Phần header
				oPh = new FA.Data.Table("ph67");
				oPh.Group = PhGroup;
				oPh.Order = PhOrder;
				oPh.Where = PhWhere;
				oPh.First = First;
				oPh.SetDataRelation("ten_kh", "ten_kh", "dmkh", "ma_kh", "dmkh", "ma_kh", "Ph67", null, null, false);
				oPh.SetDataRelation("ten_kh", "ten_nvduyet", "Dmnvduyet", "ma_kh", "dmkh", "ma_nv_duyet", "Ph67", null, null, false);
				oPh.SetDataRelation("ten_kh", "ten_nvyc", "Dmnvyc", "ma_kh", "dmkh", "ma_nvyc", "Ph67", null, null, false);
				// Only the dmmagd lookup carries a condition, restricting it to the current
				// voucherlib.voucherlib.Ma_Ct.
				oPh.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Ph67", "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", null, true);
				dtPh = oPh.ReadData();
				dtPh.PrimaryKey = new DataColumn[] { dtPh.Columns["Stt_Rec"] };

				//Phần details
				oCt = new FA.Data.Table("ct67");
				oCt.Group = CtGroup;
				oCt.Order = CtOrder;

				// The line filter repeats the header filter and order. When First is 0 or more,
				// LIMIT First keeps the lines to the same top headers; a negative First reads all.
				// CtWhere is set too, so the base class holds the filter actually used.
				if (oPh.First >= 0)
					oCt.Where = CtWhere
						= " stt_rec IN (SELECT stt_rec from ph67 where " + PhWhere + " ORDER BY " + oPh.Order + " LIMIT " + oPh.First + ")";				
				else
					oCt.Where = CtWhere
						= " stt_rec IN (SELECT stt_rec from ph67 where " + PhWhere + " ORDER BY " + oPh.Order + ")";				
				oCt.SetDataRelation("ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn", "ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn", "dmvt", "ma_vt", "dmvt", "ma_vt", "ct67",
					null, null, false);
				dtCt = oCt.ReadData();
				// Lines are keyed by (Stt_Rec, Ln); a duplicate pair would throw here and end in
				// the catch.
				dtCt.PrimaryKey = new DataColumn[] { dtCt.Columns["Stt_Rec"], dtCt.Columns["Ln"] };
				
				ds.Tables.Add(dtCt);
				ds.Tables.Add(dtPh);
				// This relation creates constraints by default, so every line's stt_rec must exist
				// among the headers or Add throws.
				r = new DataRelation("Ph_Ct", dtPh.Columns["stt_rec"], dtCt.Columns["stt_rec"]);
				ds.Relations.Add(r);

				// Reports the header count, not the line count.
				AffectedRecords = oPh.AffectedRecords;

				// Marks the freshly read rows unchanged, so a later SaveData sends only the user's
				// edits via GetChanges.
				ds.AcceptChanges();

				return ds;
			}
			catch (Exception e)
			{
				Exception = e;
				AffectedRecords = 0;
				return ds;
			}
			finally
			{
				oCt = null;
				dtCt = null;
				oPh = null;
				dtPh = null;
			}
		}

		public override void SaveData(DataSet dsDataSet)
		{
			DataTable dtPh = null;
			DataTier oPh = null;

			DataTable dtCt = null;
			DataTier oCt = null;

			try
			{
				Exception = null;

				// With no DataSet or no pending changes nothing runs, and Exception stays null.
				if (dsDataSet != null && dsDataSet.HasChanges())
				{
					dtPh = dsDataSet.Tables["ph67"].GetChanges();
					dtCt = dsDataSet.Tables["ct67"].GetChanges();

					if (dtCt != null || dtPh != null)
					{
						oCt = new Table("ct67");
						oPh = new Table("ph67");

						// Headers are saved before lines.
						if (dtPh != null)
							oPh.SaveData(dtPh);
						
						if (dtCt != null)
							oCt.SaveData(dtCt);

						// Posting runs only when neither save reported an error. It happens before
						// any error is rethrown below.
						if (dtPh != null && oPh.Exception == null && oCt.Exception == null)
							PostRQ.Post(dtPh);

						// The line error is checked first. Throwing it jumps to the catch, so the
						// header AcceptChanges is skipped and a header error goes unreported. When
						// both succeed, AffectedRecords ends as the header count.
						if (oCt.Exception != null)
						{
							AffectedRecords = 0;
							throw oCt.Exception;
						}
						else
							AffectedRecords = oCt.AffectedRecords;
						// Changes are accepted only after a successful save, so rows that failed
						// stay pending for another attempt.
						dsDataSet.Tables["ct67"].AcceptChanges();

						if (oPh.Exception != null)
						{
							AffectedRecords = 0;
							throw oPh.Exception;
						}
						else
							AffectedRecords = oPh.AffectedRecords;
						dsDataSet.Tables["ph67"].AcceptChanges();
					}
				}
			}
			catch (Exception e)
			{
				Exception = e;
			}
			finally
			{
				dtPh = null;
				oPh = null;
				dtCt = null;
				oCt = null;
			}
		}

		/// <summary>
		/// sql selects status '1' ph83 vouchers for the customer and unit, dated on or before
		/// ngay_ct, with the given so_dh. sql1 lists their ct83 lines with dmvt names, plus
		/// so_luong_da_tra taken from the ct66 rows of stt_rec that link through stt_rec_px. That
		/// quantity is 0 when no such row exists.
		/// </summary>
		public static DataView GetSalesRetail(string stt_rec, string so_dh, string ma_dvcs, string ma_kh, DateTime ngay_ct)
		{
			DataView ret;

			// Lay danh sách phiếu bán lẻ
			string sql = string.Format("select stt_rec from ph83 where ma_kh = '{0}' and inlist(status, '1') and ngay_ct <= '{1}' and ma_dvcs = '{2}'", 
				Quote(ma_kh), Public.Convert_to_en_US(ngay_ct), Quote(ma_dvcs));
			sql += " and so_dh = '" + Quote(so_dh) + "'";

			// Câu query trả về các mặt hàng chưa được trả lại theo phiếu bán lẻ
			string sql1 = string.Format("select 0 as tag, 0 as app_yn_i, ct83.stt_rec, ct83.ln, ct83.ngay_ct, ct83.so_ct, ct83.so_dh, ct83.ma_vt, ct83.dvt, ct83.ma_kho, ");
			sql1 += string.Format(" ct83.so_luong, ct83.he_so, ct83.ma_vv,");
			sql1 += string.Format(" COALESCE(ct66.so_luong, 0) as so_luong_da_tra, ");
			sql1 += string.Format(" ct83.tk_vt, ct83.tk_gv, ct83.tk_dt, ct83.tk_ck, ct83.tk_thue, ");
			sql1 += string.Format(" ct83.gia_ban, ct83.gia_ban_nt, ct83.tien_ban, ct83.tien_ban_nt, ct83.gia2, ct83.gia_nt2, ct83.tien2, ct83.tien_nt2, ");
			sql1 += string.Format(" ct83.ma_ck, ct83.ck_nt, ct83.ck, ct83.ma_thue, ct83.thue_suat, ct83.thue_nt, ct83.thue, ");
			sql1 += string.Format(" COALESCE(dmvt.ten_vt, '') as ten_vt, COALESCE(dmvt.ten_vt2, '') as ten_vt2, COALESCE(dmvt.weight, 0) as weight, COALESCE(dmvt.volume, 0) as volume ");
			sql1 += string.Format(" from  ct83 left join dmvt on (ct83.ma_vt = dmvt.ma_vt) ");
			sql1 += string.Format(" left join (select * from ct66 where stt_rec = '{0}') ct66 on (ct66.stt_rec_px = ct83.stt_rec)", Quote(stt_rec));
			sql1 += string.Format(" where ct83.stt_rec in ({0})", sql);
			// Bỏ qua những mặt hàng trùng với mặt hàng đã chọn.
			sql1 += " AND ct83.ma_vt not in (SELECT ma_vt FROM ct66 WHERE so_dh = '" + Quote(so_dh) + "')";

			DataSet temp = new DataSet();
			Sql.SQLRetrieve(Public.cn, sql1, "ct83", ref temp);

			ret = new DataView(temp.Tables["ct83"]);
			// Rows come back ordered by date, then voucher number.
			ret.Sort = "ngay_ct, so_ct";
			return ret;
		}

		/// <summary>
		/// Builds its query from _lulist as the table name and _lukey as a raw condition inserted
		/// unchanged. Returns true when at least one status '1' row matches; LIMIT 1 stops at the
		/// first.
		/// </summary>
		public static bool TrySearch(string _lulist, string _lukey)
		{
			DataSet ds = new DataSet();
			string sql = string.Format(" SELECT  * FROM {0} WHERE status = '1' and {1} LIMIT 1 ", _lulist, _lukey);
			Sql.SQLRetrieve(Public.cn, sql, "check", ref ds);
			DataView dv = new DataView(ds.Tables["check"]);
			if (dv.Count > 0)
				return true;
			return false;
		}
	}
}
