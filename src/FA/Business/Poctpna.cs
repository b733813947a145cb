/*
 * Loads headers and lines of stored vouchers, filtered by the customer code, start date and
 * voucher-number prefix held in the properties, so these must be set before ReadData. Loai_hd
 * chooses the table pair: ph71/ct71 for 0, ph72/ct72 otherwise. The header query fills table
 * "phxx". The same query is reused as a subquery to fill "ct71" with the matching lines, joined to
 * dmvt and ct77. The two tables are linked on stt_rec.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Data;
using FA.Global;

namespace FA.Business
{
	public class Poctpna : BusinessTier
	{
		private string _so_pn;
		private string _ma_kh;
		private DateTime _ngay_pn;
		private int _loai_hd = 0;

		public string Ma_kh	
		{
			set	{ _ma_kh = value;	}
			get	{ return _ma_kh ;	}
		}
		public string So_pn
		{
			set	{ _so_pn = value;	}
			get	{ return _so_pn;	}
		}
		public DateTime Ngay_pn
		{
			get	{ return _ngay_pn;	}
			set	{ _ngay_pn = value;	}
		}
		public int Loai_hd
		{
			get	{ return _loai_hd;	}
			set	{ _loai_hd = value;	}
		}
		public Poctpna()
		{
			_so_pn="";
			_ma_kh="";
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Ha
		/// becomes O''Ha; null stays null.
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		public override DataSet ReadData()
		{
			DataSet ds= new DataSet("ctrq2"); 
			DataTable dtCt=null;
			DataTable dtPh=null;
			// Each clause starts as "1=1" so that " and ..." can always be appended, and an unset
			// filter matches every row.
			string strWhereNgay="1=1", strWhereSo="1=1";
			string strWhereKh="1=1";
			
			// An empty customer code adds no clause.
			if(string.Compare(_ma_kh, string.Empty) != 0)
				strWhereKh += string.Format(" and ma_kh ='{0}'", Quote(_ma_kh));

			// The date is a lower bound, ngay_ct on or after Ngay_pn; the value from
			// Public.GetEmptyDate() means no date filter.
			if(_ngay_pn!=Public.GetEmptyDate())
				strWhereNgay+=string.Format(" and ngay_ct >='{0}'",Public.Convert_to_en_US(_ngay_pn));
			// Prefix match: "PN01" also selects "PN0123".
			if(string.Compare(_so_pn,string.Empty)!=0)
				strWhereSo+=string.Format(" and so_ct like '{0}%'",Quote(_so_pn));
			
			//so pn
			string sql1=string.Empty;
			// Both branches select the same columns and differ only in the header table.
			if(Loai_hd==0)
			{
				sql1=string.Format(" SELECT 0 as tag, ma_nt, ty_gia, stt_rec, so_ct as so_dh, ngay_ct, ma_kh, ten_kh, dia_chi, ong_ba");
				sql1+=string.Format(" FROM ph71 ");
				sql1+=string.Format(" WHERE {0} and {1} and {2} ", strWhereKh, strWhereNgay, strWhereSo);
			}
			else
			{
				sql1=string.Format(" SELECT 0 as tag, ma_nt, ty_gia, stt_rec, so_ct as so_dh, ngay_ct, ma_kh, ten_kh, dia_chi, ong_ba");
				sql1+=string.Format(" FROM ph72 ");
				sql1+=string.Format(" WHERE {0} and {1} and {2} ", strWhereKh, strWhereNgay, strWhereSo);
			}
			Sql.SQLRetrieve(Public.cn,sql1,"phxx",ref ds);
			dtPh=ds.Tables["phxx"];
			
			string sql2=string.Empty;
			if(Loai_hd==0)
			{
				sql2 = " SELECT 0 as tag, a.stt_rec, a.ln, a.ngay_ct, trim(a.so_ct) as so_ct, trim(a.so_ct) as so_dh, a.ma_vt, a.dvt, a.he_so, a.ma_ck, a.pt_ck, a.ma_thue, a.thue_suat ";
				sql2 += " ,a.so_luong as so_luong_mua, a.so_luong as so_luong_yc, a.gia_nt, a.gia, a.tien_nt, a.tien, a.gia_nt0, a.gia0, a.tien_nt0, a.tien0, a.so_luong, ";
				sql2 += " a.tk_vt, b.ten_vt, b.ma_kho, c.po_khsx, c.dau_tuan";
				sql2 += " FROM ct71 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN ct77 c ON a.stt_rec_pr1 = c.stt_rec AND  a.ln_pr1 = c.ln";
				// Lines are limited to the stt_rec values returned by the header query, so both
				// tables cover the same vouchers.
				sql2+=string.Format(" WHERE a.stt_rec IN (SELECT stt_rec FROM ({0})a)",sql1);
			}
			else
			{
				sql2 = " SELECT 0 as tag, a.stt_rec, a.ln, a.ngay_ct, trim(a.so_ct) as so_ct, trim(a.so_ct) as so_dh, a.ma_vt, a.dvt, a.he_so, a.ma_ck, a.pt_ck, a.ma_thue, a.thue_suat ";
				sql2 += " ,a.so_luong as so_luong_mua, a.so_luong as so_luong_yc, a.gia_nt, a.gia, a.tien_nt, a.tien, a.gia_nt0, a.gia0, a.tien_nt0, a.tien0, a.so_luong, ";
				sql2 += " a.tk_vt, b.ten_vt, b.ma_kho, c.po_khsx, c.dau_tuan";
				sql2 += " FROM ct72 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN ct77 c ON a.stt_rec_pr1 = c.stt_rec AND  a.ln_pr1 = c.ln";
				sql2+=string.Format(" WHERE a.stt_rec IN (SELECT stt_rec FROM ({0})a)",sql1);
			}
			Sql.SQLRetrieve(Public.cn, sql2, "ct71", ref ds);
			dtCt=ds.Tables["ct71"];
			

			// The last argument is false, so no constraints are created. A line whose header is
			// missing from "phxx" therefore does not make Add throw.
			DataRelation r1 =new DataRelation("rPh_Ct",dtPh.Columns["stt_rec"],dtCt.Columns["stt_rec"],false);
			ds.Relations.Add(r1);

			return ds;
		}
	}
}
