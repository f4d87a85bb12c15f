/*
 * Loads the client settings from DClient.xml beside the executable when the constructor runs, and
 * builds the Npgsql connection from their connection string. psb共通終了 serializes the same settings
 * object back to that file, overwriting it.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Npgsql;

namespace clsCommDB
{
	public class DClient
	{
		public string Xml会社, Xml会社名, Xml店舗, Xml端末, Xml担当者, Xml担当Level, Xml処理店舗, Xml実行chk, XmlCSV_WRITE_PATHLast, XmlConnectionString;
	}

	public class mclsCommDB
	{
		private readonly string mstrPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DClient.xml");
		public NpgsqlConnection mcnnMate;
		public DClient Xml初期設定;

		public mclsCommDB()
		{
			if (File.Exists(mstrPath)) {
				using (FileStream objRead = File.OpenRead(mstrPath)) {
					Xml初期設定 = (DClient)new XmlSerializer(typeof(DClient)).Deserialize(objRead);
				}
			}
			// A missing file leaves Xml初期設定 null and gives the connection an empty connection
			// string.
			mcnnMate = new NpgsqlConnection(Xml初期設定 == null ? "" : Xml初期設定.XmlConnectionString);
		}

		public void psb共通終了()
		{
			using (StreamWriter objWrite = new StreamWriter(mstrPath)) {
				new XmlSerializer(typeof(DClient)).Serialize(objWrite, Xml初期設定);
			}
		}
	}
}
