/*
 * Loads the company's CD/NM master tables and binds them to combo boxes. The store table is loaded
 * by modMT2801.fncInitDB, while the staff and department tables are reloaded on each binding call.
 */
using System.Data;
using System.Windows.Forms;

namespace MT2801
{
	public static class modMT2801MF_Get
	{
		public static DataTable gdtbTENPO, gdtbTANTO, gdtbBUMON;

		public static void subMF_Index_Get_Tenpo(ref ComboBox cbo)
		{
			subCbo_Set(cbo, gdtbTENPO);
		}

		public static void subMF_Index_Get_Tanto(ref ComboBox cbo)
		{
			gdtbTANTO = fncMF_Get("TANTO");
			subCbo_Set(cbo, gdtbTANTO);
		}

		public static void subMF_Index_Get_Bumon(ref ComboBox cbo)
		{
			gdtbBUMON = fncMF_Get("BUMON");
			subCbo_Set(cbo, gdtbBUMON);
		}

		public static DataTable fncMF_Get(string strTable)
		{
			return modMT2801.fncDtb_Get("SELECT CD, NM FROM " + strTable + " WHERE KAISYA = @p0 ORDER BY CD", modMT2801.gintIni会社);
		}

		private static void subCbo_Set(ComboBox cbo, DataTable dtb)
		{
			if (cbo != null) {
				cbo.DisplayMember = "NM";
				cbo.ValueMember = "CD";
				cbo.DataSource = dtb;
			}
		}

		public static string fncGetNM_MyTable(DataTable dtb, long lngCD)
		{
			DataRow[] rows = dtb.Select("CD = " + lngCD);
			// Returns the first matching name, or "" when the code is absent, which callers treat
			// as unregistered.
			return rows.Length == 0 ? "" : rows[0]["NM"].ToString();
		}
	}
}
