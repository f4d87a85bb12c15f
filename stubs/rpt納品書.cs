// Stand-in for the suite's delivery-note printer: writes the note's table as text to 納品書.txt.
using System.Data;
using System.IO;

namespace MT2801
{
	public static class rpt納品書
	{
		public static void subPrint(DataTable dtbPrint)
		{
			using (StreamWriter objWrite = new StreamWriter(modMT2801.gstrAPL_PATH + "納品書.txt")) {
				objWrite.WriteLine("納品書");
				foreach (DataRow row in dtbPrint.Rows) {
					objWrite.WriteLine(string.Join("\t", row.ItemArray));
				}
			}
		}
	}
}
