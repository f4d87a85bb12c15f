/*
 * Fetches the NM column from SNAME for the company, main and sub codes held in mudtSNAME[0] and
 * stores it back there. It returns false and leaves mstrNM unchanged when no row matches.
 */
using System.Data;

namespace MT2801
{
	public class clsSName
	{
		public struct udtSNAME
		{
			public int mintKAISYA, mintMAIN;
			public long mlngSUB;
			public string mstrNM;
		}
		public udtSNAME[] mudtSNAME = new udtSNAME[1];

		public bool fncその他名_get()
		{
			DataTable dtb = modMT2801.fncDtb_Get("SELECT NM FROM SNAME WHERE KAISYA = @p0 AND MAIN = @p1 AND SUB = @p2", mudtSNAME[0].mintKAISYA, mudtSNAME[0].mintMAIN, mudtSNAME[0].mlngSUB);
			if (dtb.Rows.Count == 0) {
				return false;
			}
			mudtSNAME[0].mstrNM = dtb.Rows[0]["NM"].ToString();
			return true;
		}
	}
}
