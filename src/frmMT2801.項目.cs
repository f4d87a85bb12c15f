/*
 * Loads ten input-item definitions from MT2801設定.xml into modMT2801.gudt項目Data slots 1 to 10 and
 * applies them to the controls at the same indexes in mctrlKey: tab stops, initial values, first
 * focus and guide text. subXml_画面定義_Read must run before subXml_to_項目Data, and that must run
 * before any method here that reads gudt項目Data. The rest of the code checks the header keys, fills
 * the shared gobjTRTZ key for a slip lookup, shows a looked-up slip with totals, and lets the
 * operator pick staff from a search dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MT2801
{
	public class XmlData
	{
		public string XmlTitle, Xml区分, Xml納品書印刷, Xml店舗, Xml顧客, Xml客層, Xml担当者, Xml備考, Xmlレジ番号, Xml売上日付, Xml伝票番号;
	}

	public partial class frmMT2801
	{
		private const string C_FILE_MyXML = "MT2801設定.xml";
		private bool[] mblnFkeyUse;
		private Control[] mctrlKey;
		private bool mblnDoubleAction, mblnChk_Cancel, mblnFlgUpKey, mblnERR_On;
		private ConnectionState mIniCnnState;
		private XmlData mXml画面定義;

		private void subXml_画面定義_Read()
		{
			// gstrAPL_PATH ends with a directory separator, so the file name is appended directly;
			// a missing file makes File.OpenRead throw.
			using (FileStream objRead = File.OpenRead(modMT2801.gstrAPL_PATH + C_FILE_MyXML)) {
				mXml画面定義 = (XmlData)new XmlSerializer(typeof(XmlData)).Deserialize(objRead);
			}
		}

		private void subXml_to_項目Data()
		{
			string[] strLine = { mXml画面定義.Xml区分, mXml画面定義.Xml納品書印刷, mXml画面定義.Xml店舗, mXml画面定義.Xml顧客, mXml画面定義.Xml客層,
				mXml画面定義.Xml担当者, mXml画面定義.Xml備考, mXml画面定義.Xmlレジ番号, mXml画面定義.Xml売上日付, mXml画面定義.Xml伝票番号 };
			for (int i = 1; i <= 10; i++) {
				// A limit of 9 keeps any further commas inside the last field (strMemo2), and a
				// line with fewer than nine fields throws on the missing index. For example,
				// "顧客,0000,0001,0000,0001,00000,      常連,..." gives name 顧客, Level 0, Init 1,
				// Index 0, TabStop 1, Focus 0 and NewSet 常連 after Trim.
				string[] strItem = strLine[i - 1].Split(new char[] { ',' }, 9);
				modMT2801.gudt項目Data[i].strName = strItem[0].Trim();
				modMT2801.gudt項目Data[i].intLevel = Conversions.ToInteger(strItem[1]);
				modMT2801.gudt項目Data[i].intInit = Conversions.ToInteger(strItem[2]);
				modMT2801.gudt項目Data[i].intIndex = Conversions.ToInteger(strItem[3]);
				modMT2801.gudt項目Data[i].intTabStop = Conversions.ToInteger(strItem[4]);
				modMT2801.gudt項目Data[i].intFocus = Conversions.ToInteger(strItem[5]);
				modMT2801.gudt項目Data[i].strNewSet = strItem[6].Trim();
				modMT2801.gudt項目Data[i].strMemo1 = strItem[7].Trim();
				modMT2801.gudt項目Data[i].strMemo2 = strItem[8].Trim();
			}
		}

		private void sub画面項目セット処理()
		{
			for (int i = 1; i <= 10; i++) {
				mctrlKey[i].TabStop = modMT2801.gudt項目Data[i].intTabStop != 0;
			}
		}

		private void subInit_FuncPanel(ref bool[] blnFkeyUse)
		{
			string[] strCaption = CntFP.mcntFPstrF_Caption;
			strCaption[1] = "終了";
			strCaption[3] = "取消";
			strCaption[9] = "キャンセル";
			strCaption[11] = "呼出";
			strCaption[12] = "引渡";
			strCaption[13] = "担当変更";
			strCaption[17] = "設定";
			Array.Clear(blnFkeyUse, 0, blnFkeyUse.Length);
		}

		private void subSet_MrsPropaty()
		{
			mrsMEISAI.ReadOnly = true;
			foreach (string strHead in new string[] { "行", "部門", "商品", "数量", "金額", "値引", "消費税" }) {
				mrsMEISAI.Columns.Add(strHead, strHead);
			}
		}

		private void subInit_KeyControl(bool blnKeyInit)
		{
			for (int i = 1; i <= 10; i++) {
				modMT2801.項目 udt = modMT2801.gudt項目Data[i];
				// With blnKeyInit false, only items whose Init value is 1 are reset; with true,
				// all ten are.
				if (!blnKeyInit && udt.intInit != 1) {
					continue;
				}
				if (mctrlKey[i] == chkPrint) {
					chkPrint.Checked = udt.strNewSet == "1";
				} else if (mctrlKey[i] == cboKUBUN) {
					cboKUBUN.SelectedIndex = udt.intIndex;
				} else {
					mctrlKey[i].Text = udt.strNewSet;
				}
			}
		}

		private void subSetFocus_KeyControl()
		{
			for (int i = 1; i <= 10; i++) {
				// Focus goes to the first enabled item, in 1 to 10 order, with a nonzero Focus
				// value; if none qualifies, focus stays where it is.
				if (mctrlKey[i].Enabled && modMT2801.gudt項目Data[i].intFocus != 0) {
					mctrlKey[i].Focus();
					return;
				}
			}
		}

		private void HeddaControl_GotFocus(object sender, EventArgs e)
		{
			// The flag is used up by one focus event, so a message just shown stays on the panel
			// instead of being replaced by guide text.
			if (modMT2801.gblnFlgGuidMsg残す) {
				modMT2801.gblnFlgGuidMsg残す = false;
				return;
			}
			// Tag must hold the item number; that item's strMemo1 is the guide, e.g. the 売上日付
			// guide appears when txtDDate gets focus.
			CntFP.mcntFPstrMsg = modMT2801.gudt項目Data[Conversions.ToInteger(((Control)sender).Tag)].strMemo1;
			CntFP.cntsubFP_Disp(5);
		}

		private void subNextCtrl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) {
				// Moves forward to the next tab stop and wraps at the end, so items whose TabStop
				// value is 0 are skipped.
				SelectNextControl((Control)sender, true, true, true, true);
			}
		}

		private void txtTenpo_Validating(object sender, CancelEventArgs e)
		{
			if (mblnChk_Cancel) {
				return;
			}
			// Conversion.Val reads leading digits only, so blank text looks up code 0 and "2a"
			// looks up 2; an empty name means an unknown code, and cancelling keeps focus in the
			// box.
			lblTenpoNM.Text = modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbTENPO, (long)Conversion.Val(txtTenpo.Text));
			if (lblTenpoNM.Text == "") {
				MessageBox.Show("店舗が登録されていません", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
		}

		private void cbo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (sender == cboTenpo) {
				txtTenpo.Text = Convert.ToString(cboTenpo.SelectedValue);
				lblTenpoNM.Text = modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbTENPO, Convert.ToInt64(cboTenpo.SelectedValue));
			} else {
				txtTanto.Text = Convert.ToString(cboTanto.SelectedValue);
			}
		}

		private bool fnc検索_FrmDENP_GET()
		{
			if (!Information.IsNumeric(txtDenp.Text)) {
				MessageBox.Show("伝票番号を入力して下さい", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDenp.Focus();
				return false;
			}
			if (!Information.IsDate(txtDDate.Text)) {
				MessageBox.Show("売上日付を正しく入力して下さい", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDDate.Focus();
				return false;
			}
			clsTRTZ objTRTZ = modMT2801.gobjTRTZ;
			objTRTZ.mudtKey.intKAISYA = modMT2801.gintIni会社;
			objTRTZ.mudtKey.intTENPO = (int)Conversion.Val(txtTenpo.Text);
			objTRTZ.mudtKey.dtmDDATE = Conversions.ToDate(txtDDate.Text);
			objTRTZ.mudtKey.intREGI = (int)Conversion.Val(txtRegi.Text);
			objTRTZ.mudtKey.lngDENP = Conversions.ToLong(txtDenp.Text);
			objTRTZ.mudtKey.intKUBN = cboKUBUN.SelectedIndex + 1;
			return true;
		}

		private void sub表示_1伝票()
		{
			DataTable dtb = modMT2801.gobjTRTZ.mdtbTRTZ;
			// Header fields come from the first row, so the table must hold at least one row.
			txt顧客.Text = dtb.Rows[0]["KOKYAKU"].ToString();
			txt客層.Text = dtb.Rows[0]["KYAKUSO"].ToString();
			txtBiko.Text = dtb.Rows[0]["BIKO"].ToString();
			mrsMEISAI.MaxMRows = dtb.Rows.Count;
			for (int i = 0; i < dtb.Rows.Count; i++) {
				DataRow row = dtb.Rows[i];
				mrsMEISAI.Rows[i].SetValues(row["GYO"], modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbBUMON, Convert.ToInt64(row["BUMON"])),
					row["SYOHIN"], row["SURYO"], row["KINGAKU"], row["NEBIKI"], row["TAX"]);
			}
			decimal decURkei = Convert.ToDecimal(dtb.Compute("SUM(KINGAKU)", ""));
			decimal decNebiki = Convert.ToDecimal(dtb.Compute("SUM(NEBIKI)", ""));
			decimal decTax = Convert.ToDecimal(dtb.Compute("SUM(TAX)", ""));
			// Totals are summed over all rows. For example, sales 12,500, discount 200 and tax
			// 1,230 give 12,500 − 200 + 1,230 = 13,530.
			lblTkosu.Text = Strings.Format(dtb.Compute("SUM(SURYO)", ""), "#,##0");
			lblTURkei.Text = Strings.Format(decURkei, "#,##0");
			lblTNebiki.Text = Strings.Format(decNebiki, "#,##0");
			lblTtax.Text = Strings.Format(decTax, "#,##0");
			lblTotal.Text = Strings.Format(decURkei - decNebiki + decTax, "#,##0");
			txtTenpo.Enabled = false;
			cboTenpo.Enabled = false;
			txt顧客.Enabled = false;
			txtDDate.Enabled = false;
			txtDenp.Enabled = false;
			sub処理区分Fkey設定(modMT2801.genmMode);
		}

		private bool fncCheck_HeddaKeyValue()
		{
			// Blank and unknown staff codes both fail here, because Val of blank is 0 and the
			// lookup then returns an empty name.
			if (modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbTANTO, (long)Conversion.Val(txtTanto.Text)) == "") {
				MessageBox.Show(modMessage.gstrMsg担当者未登録, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtTanto.Focus();
				return false;
			}
			return true;
		}

		private bool fnc検索ByMasterGet(int intLevel, Control ctrl)
		{
			CntHP.mcntHP_Disp();
			using (frmMT2801_検索 frm検索 = new frmMT2801_検索(modMT2801MF_Get.gdtbTANTO)) {
				if (frm検索.ShowDialog() != DialogResult.OK) {
					return false;
				}
				// The chosen CD goes into header slot 8 as text and is read before the using block
				// disposes the dialog; Cancel returns false before anything changes.
				CntHP.mcntHP_NAME[8] = Convert.ToString(frm検索.lstMaster.SelectedValue);
			}
			subTANTO_Get(true);
			return true;
		}
	}
}
