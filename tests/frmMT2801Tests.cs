using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace MT2801.Tests
{
	public class frmMT2801Tests : IDisposable
	{
		private static readonly string gstrPath = AppDomain.CurrentDomain.BaseDirectory;
		private frmMT2801 frm;
		private string mstrMsg;

		// 毎回 db/MT2801.sql を入れ直し、Program と同じく画面を開く
		public frmMT2801Tests()
		{
			modMT2801.gobjCommDB = null;
			subSQL(File.ReadAllText(Path.Combine(gstrPath, "MT2801.sql")));
			frm = new frmMT2801();
			frm.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			frm.Close();
		}

		private static void subSQL(string strSQL)
		{
			using (NpgsqlConnection cnn = new NpgsqlConnection(new clsCommDB.mclsCommDB().Xml初期設定.XmlConnectionString)) {
				cnn.Open();
				new NpgsqlCommand(strSQL, cnn).ExecuteNonQuery();
			}
		}

		// 次に開くモーダル画面に順に答える
		private void subAnswer(params Action<Form>[] acts)
		{
			Queue<Action<Form>> que = new Queue<Action<Form>>(acts);
			Timer tmr = new Timer();
			tmr.Interval = 100;
			tmr.Tick += (s, e) => {
				Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (dlg != null) {
					que.Dequeue()(dlg);
					if (que.Count == 0) {
						tmr.Stop();
					}
				}
			};
			tmr.Start();
		}

		// メッセージボックス: 文を記録して閉じる
		private void subOK(Form dlg)
		{
			mstrMsg = (string)dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
			dlg.Close();
		}

		[Fact]
		public void StartUp()
		{
			Assert.Equal("MT2801取置引渡し", frm.Text);
			Assert.Equal("1", frm.CntHP.mcntHP_NAME[8]);
			Assert.Equal("山田", frm.CntHP.mcntHP_NAME[9]);
			Assert.Equal("1", frm.txtTenpo.Text);
			Assert.Equal("本店", frm.lblTenpoNM.Text);
			Assert.Equal(2, frm.cboTenpo.Items.Count);
			Assert.Equal(2, frm.cboTanto.Items.Count);
			Assert.True(frm.chkPrint.Checked);
			Assert.Same(frm.txtTenpo, frm.ActiveControl);
			Assert.Equal(new[] { 1, 3, 11, 13, 17 }, Enumerable.Range(1, 24).Where(i => frm.CntFP.mcntFPintF_FUNC[i]));
			frm.CntFP.cntFkey_Down_Chk(1);
			Assert.True(frm.IsDisposed);
		}
	}
}
