/*
 * Shared state and helpers for the program: startup settings, the ten screen-item definitions,
 * per-mode colours and captions, shared business objects, and PostgreSQL query helpers that run on
 * gobjCommDB's connection. fncStartMain must run first, since it sets gstrAPL_PATH and the company
 * number that master queries filter on.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Npgsql;

namespace MT2801
{
	public static class modMT2801
	{
		public static clsCommDB.mclsCommDB gobjCommDB;
		public static string gstrVER;
		public enum 処理Mode { 新規, 変更, 削除 }
		public static 処理Mode genmMode;
		public static string gstrAPL_PATH;
		public const string gstrPGMID = "MT2801";
		public static string gstrName;
		public static int gintIni会社, gintIni店舗, gintIni端末, gintIni処理店舗, gintIni担当Level;
		public static long glngIni担当者;
		public static bool gblnIni実行chk;
		public static string gstrIniCSV_WRITE_PATHLast;
		public static bool gblnFlgGuidMsg残す;

		public struct 項目
		{
			public string strName;
			public int intLevel, intInit, intIndex, intTabStop, intFocus;
			public string strNewSet, strMemo1, strMemo2;
		}
		/// <summary>
		/// Eleven slots, so items are numbered 1 to 10; slot 0 is not read here.
		/// </summary>
		public static 項目[] gudt項目Data = new 項目[11];

		public static Color gcolB新規 = Color.LightCyan, gcolB変更 = Color.Honeydew, gcolB削除 = Color.MistyRose;
		public static Color gcolF新規 = Color.Blue, gcolF変更 = Color.Green, gcolF削除 = Color.Red;
		public static string gstr新規処理 = "新規処理", gstr変更処理 = "変更処理", gstr削除処理 = "削除処理";

		public static clsTRTZ gobjTRTZ = new clsTRTZ();
		public static clsTanto gobjTanto = new clsTanto();
		public static clsSName gobjSName = new clsSName();
		public static frmPassWord gobjPassWord = new frmPassWord();

		public static bool fncStartMain()
		{
			// The base folder gets exactly one trailing separator, so file names can be appended
			// directly.
			gstrAPL_PATH = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// gobjCommDB must be set before this call.
			clsCommDB.DClient objIni = gobjCommDB.Xml初期設定;
			try {
				gstrName = objIni.Xml会社名;
				gintIni会社 = Conversions.ToInteger(objIni.Xml会社);
				gintIni店舗 = Conversions.ToInteger(objIni.Xml店舗);
				gintIni端末 = Conversions.ToInteger(objIni.Xml端末);
				glngIni担当者 = Conversions.ToLong(objIni.Xml担当者);
				gintIni担当Level = Conversions.ToInteger(objIni.Xml担当Level);
				gintIni処理店舗 = Conversions.ToInteger(objIni.Xml処理店舗);
				gblnIni実行chk = objIni.Xml実行chk == "1";
				gstrIniCSV_WRITE_PATHLast = objIni.XmlCSV_WRITE_PATHLast;
				// Any failure, in a conversion or in opening the connection, ends in the same
				// message and a false result.
				if (gobjCommDB.mcnnMate.State == ConnectionState.Closed) {
					gobjCommDB.mcnnMate.Open();
				}
			} catch (Exception) {
				MessageBox.Show("Mtメインを起動して再度実行下さい　プログラムを終了します。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		public static string fncInitDB()
		{
			try {
				modMT2801MF_Get.gdtbTENPO = modMT2801MF_Get.fncMF_Get("TENPO");
			} catch (Exception ex) {
				return "店舗マスターを取得できません。" + ex.Message;
			}
			// An empty string means success; on failure, the exception text is appended to the
			// message.
			return "";
		}

		public static NpgsqlCommand fncCmd(string strSQL, params object[] objParam)
		{
			NpgsqlCommand cmd = new NpgsqlCommand(strSQL, gobjCommDB.mcnnMate);
			for (int i = 0; i < objParam.Length; i++) {
				// Parameters are named by position, p0, p1 and so on, to match @p0 placeholders in
				// the SQL.
				cmd.Parameters.AddWithValue("p" + i, objParam[i]);
			}
			return cmd;
		}

		public static DataTable fncDtb_Get(string strSQL, params object[] objParam)
		{
			DataTable dtb = new DataTable();
			new NpgsqlDataAdapter(fncCmd(strSQL, objParam)).Fill(dtb);
			return dtb;
		}
	}
}
