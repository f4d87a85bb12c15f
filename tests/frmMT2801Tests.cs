/*
 * UI tests that rebuild the database and settings files before each case, open the real form, and
 * drive it by invoking key and function-key handlers. A timer answers modal dialogs by handing
 * each to the next queued action, and message-box texts are captured into mstrMsg. The tests check
 * screen contents, the rows written to TRTZ, and the files written next to the program.
 */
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
		private Timer mtmrAnswer = new Timer();

		// 毎回 db/MT2801.sql と設定ファイル (org/) を入れ直し、Program と同じく画面を開く
		public frmMT2801Tests()
		{
			// Overwriting with the copies in org restores DClient.xml and MT2801設定.xml after
			// earlier tests deleted or changed them.
			foreach (string strFile in Directory.GetFiles(Path.Combine(gstrPath, "org"))) {
				File.Copy(strFile, Path.Combine(gstrPath, Path.GetFileName(strFile)), true);
			}
			modMT2801.gobjCommDB = null;
			subSQL(File.ReadAllText(Path.Combine(gstrPath, "MT2801.sql")));
			frm = new frmMT2801();
			frm.Show();
			Application.DoEvents();
		}

		// 店舗が空のままでも閉じる (F1 をマウスで押した時と同じく出口チェックなし)
		public void Dispose()
		{
			mtmrAnswer.Stop();
			NnsTextBox.NnsTextBox.NnsExitCheckSh = false;
			frm.Close();
			NnsTextBox.NnsTextBox.NnsExitCheckSh = true;
		}

		private static void subSQL(string strSQL)
		{
			// A separate connection, built from the settings file, independent of the form's
			// connection.
			using (NpgsqlConnection cnn = new NpgsqlConnection(new clsCommDB.mclsCommDB().Xml初期設定.XmlConnectionString)) {
				cnn.Open();
				new NpgsqlCommand(strSQL, cnn).ExecuteNonQuery();
			}
		}

		// 次に開くモーダル画面に順に答える
		private void subAnswer(params Action<Form>[] acts)
		{
			Queue<Action<Form>> que = new Queue<Action<Form>>(acts);
			mtmrAnswer = new Timer();
			mtmrAnswer.Interval = 100;
			// ShowDialog runs its own message loop, so Tick keeps firing while a dialog is open.
			// Every 100 ms it hands the topmost visible modal form to the next action, and it
			// stops once the queue is empty.
			mtmrAnswer.Tick += (s, e) => {
				Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (dlg != null) {
					que.Dequeue()(dlg);
					if (que.Count == 0) {
						mtmrAnswer.Stop();
					}
				}
			};
			mtmrAnswer.Start();
		}

		// メッセージボックス: 文を記録して閉じる
		private void subOK(Form dlg)
		{
			// The message-box form keeps its text in the private msgbox_text field, which is read
			// by reflection; closing the form lets the Show call return.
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
			// Only F1, F3, F11, F13 and F17 are enabled at start: the keys captioned 終了, 取消, 呼出,
			// 担当変更 and 設定.
			Assert.Equal(new[] { 1, 3, 11, 13, 17 }, Enumerable.Range(1, 24).Where(i => frm.CntFP.mcntFPintF_FUNC[i]));
			frm.CntFP.cntFkey_Down_Chk(1);
			Assert.True(frm.IsDisposed);
		}

		[Fact]
		public void MissingSettings()
		{
			clsCommDB.mclsCommDB objCommDB = modMT2801.gobjCommDB;
			// Without DClient.xml, reading the settings fails, so fncStartMain must return false
			// and show its message.
			File.Delete(Path.Combine(gstrPath, "DClient.xml"));
			modMT2801.gobjCommDB = new clsCommDB.mclsCommDB();
			subAnswer(subOK);
			Assert.False(modMT2801.fncStartMain());
			Assert.Equal("Mtメインを起動して再度実行下さい　プログラムを終了します。", mstrMsg);
			modMT2801.gobjCommDB = objCommDB;
		}

		[Fact]
		public void KeyEntry()
		{
			subKey(Keys.Enter);
			Assert.Same(frm.txtDDate, frm.ActiveControl);
			Assert.Equal("売上日付を入力して下さい (例 2026/12/01)", frm.CntFP.mcntFPstrMsg);
			subKey(Keys.Down);
			Assert.Same(frm.txtRegi, frm.ActiveControl);
			subKey(Keys.Up);
			subKey(Keys.Up);
			Assert.Same(frm.txtTenpo, frm.ActiveControl);
			// Store 99 is not in the master, so Validating cancels and focus stays in txtTenpo.
			frm.txtTenpo.Text = "99";
			subAnswer(subOK);
			subKey(Keys.Enter);
			Assert.Equal("店舗が登録されていません", mstrMsg);
			Assert.Same(frm.txtTenpo, frm.ActiveControl);
			frm.txtTenpo.Text = "2";
			subKey(Keys.Enter);
			Assert.Equal("駅前店", frm.lblTenpoNM.Text);
			frm.cboTanto.SelectedIndex = 1;
			// Setting SelectedIndex in code doesn't raise SelectionChangeCommitted, so the
			// protected handler is invoked directly.
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm.cboTanto, new object[] { EventArgs.Empty });
			Assert.Equal("2", frm.txtTanto.Text);
			frm.txt顧客.Text = "x";
			frm.CntFP.cntFkey_Down_Chk(3);
			Assert.Equal("", frm.txt顧客.Text);
		}

		// 区分 取置中で店舗 1、2026/12/01、レジ 1 の伝票を呼び出す
		private void subCall(string strDenp)
		{
			frm.txtDDate.Text = "2026/12/01";
			frm.txtRegi.Text = "1";
			frm.txtDenp.Text = strDenp;
			frm.CntFP.cntFkey_Down_Chk(11);
		}

		[Fact]
		public void CallUp()
		{
			subCall("101");
			Assert.Equal("鈴木様", frm.txt顧客.Text);
			Assert.Equal("土曜来店", frm.txtBiko.Text);
			Assert.Equal(3, frm.mrsMEISAI.MaxMRows);
			Assert.Equal("スカート", frm.mrsMEISAI.Rows[1].Cells[2].Value);
			Assert.Equal("雑貨", frm.mrsMEISAI.Rows[2].Cells[1].Value);
			Assert.Equal(new[] { "6", "12,500", "200", "1,230", "13,530" }, new[] { frm.lblTkosu.Text, frm.lblTURkei.Text, frm.lblTNebiki.Text, frm.lblTtax.Text, frm.lblTotal.Text });
			Assert.False(frm.txtDenp.Enabled);
			// Calling up a slip enables F9 (キャンセル) and F12 (引渡), which are off at start.
			Assert.True(frm.CntFP.mcntFPintF_FUNC[12] && frm.CntFP.mcntFPintF_FUNC[9]);
			frm.CntFP.cntFkey_Down_Chk(3);
			Assert.True(frm.txtDenp.Enabled);
			Assert.Equal(0, frm.mrsMEISAI.MaxMRows);
		}

		[Fact]
		public void CallUpErrors()
		{
			subAnswer(subOK);
			// A blank number fails the numeric check before any lookup.
			subCall("");
			Assert.Equal("伝票番号を入力して下さい", mstrMsg);
			Assert.Same(frm.txtDenp, frm.ActiveControl);
			subAnswer(subOK);
			subCall("999");
			Assert.Equal("該当する伝票がありません。", mstrMsg);
			Assert.True(frm.txtDenp.Enabled);
		}

		private static object[] fncRow(string strDenp)
		{
			using (NpgsqlConnection cnn = new NpgsqlConnection(new clsCommDB.mclsCommDB().Xml初期設定.XmlConnectionString)) {
				cnn.Open();
				// Columns of the slip's last line (highest GYO): category, TNMTNO, updating staff
				// and program ID.
				NpgsqlDataReader rdr = new NpgsqlCommand("SELECT KUBN, TNMTNO, UPD_TANTO, PGMID FROM TRTZ WHERE DENP = " + strDenp + " ORDER BY GYO DESC", cnn).ExecuteReader();
				rdr.Read();
				object[] objRow = new object[4];
				rdr.GetValues(objRow);
				return objRow;
			}
		}

		[Fact]
		public void HandOverAndPrint()
		{
			File.Delete(Path.Combine(gstrPath, "納品書.txt"));
			subCall("101");
			frm.txtTanto.Text = "1";
			frm.CntFP.cntFkey_Down_Chk(12);
			// After handover, the last line holds category 2, TNMTNO 3, staff 1 from txtTanto, and
			// program MT2801; Cancel below expects category 3 and staff 2.
			Assert.Equal(new object[] { 2, 3, 1, "MT2801" }, fncRow("101"));
			Assert.Equal("伝票番号 :   101 を  取置き引渡し処理  しました。", frm.CntFP.mcntFPstrMsg);
			Assert.Equal(0, frm.mrsMEISAI.MaxMRows);
			string strNote = File.ReadAllText(Path.Combine(gstrPath, "納品書.txt"));
			Assert.Contains("\tブラウス\t", strNote);
			Assert.Contains("\t赤\tM\t綿", strNote);
		}

		[Fact]
		public void Cancel()
		{
			subCall("102");
			frm.txtTanto.Text = "2";
			frm.chkPrint.Checked = false;
			frm.CntFP.cntFkey_Down_Chk(9);
			Assert.Equal(new object[] { 3, 3, 2, "MT2801" }, fncRow("102"));
		}

		[Fact]
		public void HandOverErrors()
		{
			subCall("101");
			subAnswer(subOK);
			// Blank staff gives Val 0, which is not in the master, so handover stops at the staff
			// check.
			frm.CntFP.cntFkey_Down_Chk(12);
			Assert.Equal("担当者が登録されていません", mstrMsg);
			Assert.Same(frm.txtTanto, frm.ActiveControl);
			subSQL("UPDATE TRTZ SET KUBN = 2 WHERE DENP = 101 AND GYO = 1");
			frm.txtTanto.Text = "1";
			subAnswer(subOK);
			frm.CntFP.cntFkey_Down_Chk(12);
			Assert.Equal("伝票番号 :   101 の 取置き引渡し処理 に失敗しました。", mstrMsg);
			Assert.Equal(new object[] { 1, DBNull.Value, DBNull.Value, DBNull.Value }, fncRow("101"));
		}

		[Fact]
		public void ChangeOperator()
		{
			Action<Form> act佐藤 = dlg => { ((frmMT2801_検索)dlg).lstMaster.SelectedValue = 2; dlg.DialogResult = DialogResult.OK; };
			Action<Form> actPass1 = dlg => { ((frmPassWord)dlg).txtPassWord.Text = "1"; dlg.DialogResult = DialogResult.OK; };
			Action<Form> actPass1234 = dlg => { ((frmPassWord)dlg).txtPassWord.Text = "1234"; dlg.DialogResult = DialogResult.OK; };
			// Answers in order: pick 佐藤 (code 2), enter password 1, close the rejection message,
			// pick 佐藤 again, enter 1234.
			subAnswer(act佐藤, actPass1, subOK, act佐藤, actPass1234);
			frm.CntFP.cntFkey_Down_Chk(13);
			Assert.Equal("パスワードが違います。担当者入力できません", mstrMsg);
			Assert.Equal("佐藤", frm.CntHP.mcntHP_NAME[9]);
			// After closing with F1, DClient.xml must hold staff code 2 and level 5.
			frm.CntFP.cntFkey_Down_Chk(1);
			string strIni = File.ReadAllText(Path.Combine(gstrPath, "DClient.xml"));
			Assert.Contains("<Xml担当者>2</Xml担当者>", strIni);
			Assert.Contains("<Xml担当Level>5</Xml担当Level>", strIni);
		}

		[Fact]
		public void Settings()
		{
			Form frm設定 = null;
			// Row 3 is item 4, 顧客; its initial value is set to 常連 and saved.
			subAnswer(dlg => { frm設定 = dlg; ((frmMT2801_設定)dlg).dgv項目.Rows[3].Cells[6].Value = "常連"; ((frmMT2801_設定)dlg).btn保存.PerformClick(); });
			subKey(Keys.ShiftKey);
			frm.CntFP.cntFkey_Down_Chk(5);
			Assert.Equal("常連", frm.txt顧客.Text);
			Assert.True(frm設定.IsDisposed);
			// The saved line keeps the padded field layout that subXml_to_項目Data reads.
			Assert.Contains("<Xml顧客>顧客,0000,0001,0000,0001,00000,      常連,", File.ReadAllText(Path.Combine(gstrPath, "MT2801設定.xml")));
		}

		// キーを押す: KeyPreview のフォーム、次に入力中の項目へ
		private void subKey(Keys key)
		{
			// The active control is captured before the form handles the key, since that handler
			// may move focus.
			Control ctrl = frm.ActiveControl;
			MethodInfo mi = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
			mi.Invoke(frm, new object[] { new KeyEventArgs(key) });
			mi.Invoke(ctrl, new object[] { new KeyEventArgs(key) });
		}
	}
}
