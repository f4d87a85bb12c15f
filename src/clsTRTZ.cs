/*
 * Holds the key of one retention slip and works on that slip's lines in TRTZ. FncTRTZ_DATA_Get
 * reads every line into mdtbTRTZ in GYO order and warns when there are none. FncTRTZ_Torioki_Syori
 * changes the lines' status inside one transaction on the shared connection. The caller fills
 * mudtKey before the read, and the status, terminal, staff, company, program id and expected row
 * count before the update.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace MT2801
{
	public class clsTRTZ
	{
		public struct udtKey
		{
			public int intKUBN, intKAISYA, intTENPO, intREGI;
			public DateTime dtmDDATE;
			public long lngDENP;
		}
		public udtKey mudtKey;
		public int mintTNMTNO, mintKaisya, mintM_udt_Max;
		public long mlngTANTO;
		public string mstrPGMID;
		// the slip's lines, read by FncTRTZ_DATA_Get
		public DataTable mdtbTRTZ;

		private const string C_WHERE = " WHERE KAISYA = @p0 AND TENPO = @p1 AND DDATE = @p2 AND REGI = @p3 AND DENP = @p4 AND KUBN = @p5";

		public bool FncTRTZ_DATA_Get()
		{
			mdtbTRTZ = modMT2801.fncDtb_Get("SELECT * FROM TRTZ" + C_WHERE + " ORDER BY GYO", mudtKey.intKAISYA, mudtKey.intTENPO, mudtKey.dtmDDATE, mudtKey.intREGI, mudtKey.lngDENP, mudtKey.intKUBN);
			if (mdtbTRTZ.Rows.Count == 0) {
				MessageBox.Show("該当する伝票がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		public bool FncTRTZ_Torioki_Syori()
		{
			using (NpgsqlTransaction objTran = modMT2801.gobjCommDB.mcnnMate.BeginTransaction()) {
				NpgsqlCommand cmd = modMT2801.fncCmd("UPDATE TRTZ SET KUBN = @p6, TNMTNO = @p7, UPD_TANTO = @p8, PGMID = @p9, UPD_DATE = now()" + C_WHERE,
					mintKaisya, mudtKey.intTENPO, mudtKey.dtmDDATE, mudtKey.intREGI, mudtKey.lngDENP, 1, mudtKey.intKUBN, mintTNMTNO, mlngTANTO, mstrPGMID);
				cmd.Transaction = objTran;
				// Only lines still at KUBN 1 match, because 1 is passed for @p5 while intKUBN
				// fills @p6. For example, if mintM_udt_Max is 3 but one line already has KUBN 2,
				// only two rows change and the whole update is rolled back.
				if (cmd.ExecuteNonQuery() != mintM_udt_Max) {
					objTran.Rollback();
					return false;
				}
				objTran.Commit();
			}
			return true;
		}
	}
}
