/*
 * Looks up one staff code for a company in TANTO. On a match it fills name, level and numeric
 * password and returns true; otherwise it returns false and leaves the fields as they were.
 */
using System;
using System.Data;

namespace MT2801
{
	public class clsTanto
	{
		public int mintKAISYA;
		public long mlngCD;
		public string mstrTANTO_Name;
		public int mintLevel;
		public int mintPassWord;

		public bool fncTANTO_Check()
		{
			DataTable dtb = modMT2801.fncDtb_Get("SELECT NM, LEVEL, PASSWORD FROM TANTO WHERE KAISYA = @p0 AND CD = @p1", mintKAISYA, mlngCD);
			if (dtb.Rows.Count == 0) {
				return false;
			}
			mstrTANTO_Name = dtb.Rows[0]["NM"].ToString();
			mintLevel = Convert.ToInt32(dtb.Rows[0]["LEVEL"]);
			mintPassWord = Convert.ToInt32(dtb.Rows[0]["PASSWORD"]);
			return true;
		}
	}
}
