/*
 * Calls the database function postrq2 once for each non-deleted header row, passing its stt_rec.
 * The constructor and the empty ConstructDataAdapter exist only to satisfy DataTier.
 */
using System;
using System.Data;
using FA.Global;

namespace FA.Data
{
	public class PostRQ : DataTier
	{
		public PostRQ(string tablename) : base(tablename)
		{
		}

		protected override void ConstructDataAdapter()
		{
		}

		public static void Post(DataTable dtPh)
		{
			string stt_rec = "";

			foreach (DataRow dr in dtPh.Rows)
			{
				// Reading fields of a deleted row throws, so such rows are skipped.
				if (dr.RowState == DataRowState.Deleted) continue;
				stt_rec = Convert.ToString(dr["stt_rec"]);
				Sql.SQLExecute(Public.cn, string.Format("SELECT postrq2('{0}')", stt_rec.Replace("'", "''")));
			}
		}
	}
}
