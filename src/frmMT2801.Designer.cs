using System.Drawing;
using System.Windows.Forms;

namespace MT2801
{
	public partial class frmMT2801
	{
		private Label _Label6, _lblTURkei, _lblTkosu, _Label1, _Label4;
		private CheckBox _chkPrint;
		internal cntHaedPanel.cntHeadPanel CntHP;
		internal cntFuncPanel.cntFuncPanel CntFP;
		internal Panel pnlKey, pnlTAIL;
		internal Label lbl処理区分, lblTenpoNM, lblTtax, lblTNebiki, lblTotal;
		internal ComboBox cboKUBUN, cboTenpo, cboTanto;
		internal NnsTextBox.NnsTextBox txtTenpo, txt顧客, txt客層, txtTanto, txtBiko, txtRegi, txtDDate, txtDenp, txt小計値引;
		internal GrapeCity.Win.ElTabelle.MultiRowSheet mrsMEISAI;

		private void InitializeComponent()
		{
			CntHP = new cntHaedPanel.cntHeadPanel();
			CntFP = new cntFuncPanel.cntFuncPanel();
			pnlKey = new Panel();
			pnlTAIL = new Panel();
			mrsMEISAI = new GrapeCity.Win.ElTabelle.MultiRowSheet();
			lbl処理区分 = new Label();
			lblTenpoNM = new Label();
			cboKUBUN = new ComboBox();
			cboTenpo = new ComboBox();
			cboTanto = new ComboBox();
			chkPrint = new CheckBox();
			txtTenpo = new NnsTextBox.NnsTextBox();
			txt顧客 = new NnsTextBox.NnsTextBox();
			txt客層 = new NnsTextBox.NnsTextBox();
			txtTanto = new NnsTextBox.NnsTextBox();
			txtBiko = new NnsTextBox.NnsTextBox();
			txtRegi = new NnsTextBox.NnsTextBox();
			txtDDate = new NnsTextBox.NnsTextBox();
			txtDenp = new NnsTextBox.NnsTextBox();
			txt小計値引 = new NnsTextBox.NnsTextBox();
			lblTkosu = new Label();
			lblTURkei = new Label();
			lblTNebiki = new Label();
			lblTtax = new Label();
			lblTotal = new Label();
			Label1 = new Label();
			Label4 = new Label();
			Label6 = new Label();

			CntHP.Dock = DockStyle.Top;
			CntHP.Height = 50;
			CntFP.Dock = DockStyle.Bottom;
			CntFP.Height = 64;
			CntFP.cntFkey_Down += CntFP_cntFkey_Down;
			CntFP.cntFkey_Mouse += CntFP_cntFkey_Mouse;
			pnlKey.Dock = DockStyle.Top;
			pnlKey.Height = 140;
			pnlTAIL.Dock = DockStyle.Bottom;
			pnlTAIL.Height = 32;
			mrsMEISAI.Dock = DockStyle.Fill;

			// 明細の上のキー項目: 見出しと入力欄
			Control[] ctrlKey = { cboKUBUN, txtTenpo, txtDDate, txtRegi, txtDenp, txt顧客, txt客層, txtBiko, txtTanto, chkPrint };
			string[] strCaption = { "区分", "店舗", "売上日付", "レジ番号", "伝票番号", "顧客", "客層", "備考", "担当者", "" };
			for (int i = 0; i < ctrlKey.Length; i++) {
				Label lbl = new Label();
				lbl.Text = strCaption[i];
				lbl.SetBounds(10 + i / 5 * 400, 10 + i % 5 * 26, 70, 20);
				ctrlKey[i].SetBounds(80 + i / 5 * 400, 8 + i % 5 * 26, 100, 20);
				ctrlKey[i].TabIndex = i;
				if (ctrlKey[i] != chkPrint) {
					ctrlKey[i].GotFocus += HeddaControl_GotFocus;
					ctrlKey[i].KeyDown += subNextCtrl_KeyDown;
				}
				pnlKey.Controls.Add(lbl);
				pnlKey.Controls.Add(ctrlKey[i]);
			}
			cboKUBUN.DropDownStyle = ComboBoxStyle.DropDownList;
			cboKUBUN.Items.AddRange(new object[] { "取置中", "引渡済", "キャンセル済" });
			chkPrint.Text = "納品書印刷";
			txtTenpo.Validating += txtTenpo_Validating;
			lblTenpoNM.SetBounds(185, 36, 110, 20);
			cboTenpo.SetBounds(300, 34, 90, 20);
			cboTanto.SetBounds(485, 86, 110, 20);
			foreach (ComboBox cbo in new ComboBox[] { cboTenpo, cboTanto }) {
				cbo.DropDownStyle = ComboBoxStyle.DropDownList;
				cbo.TabStop = false;
				cbo.SelectionChangeCommitted += cbo_SelectionChangeCommitted;
			}
			lbl処理区分.SetBounds(800, 10, 90, 24);
			lbl処理区分.Font = new Font(Font.FontFamily, 12, FontStyle.Bold);
			pnlKey.Controls.AddRange(new Control[] { lblTenpoNM, cboTenpo, cboTanto, lbl処理区分 });

			// 合計欄
			Control[] ctrlTail = { lblTkosu, lblTURkei, lblTNebiki, lblTtax, lblTotal, txt小計値引 };
			Label[] lblCaption = { Label1, Label4, new Label(), new Label(), Label6, new Label() };
			string[] strTail = { "点数", "売上計", "値引", "消費税", "合計", "小計値引" };
			for (int i = 0; i < ctrlTail.Length; i++) {
				lblCaption[i].Text = strTail[i];
				lblCaption[i].SetBounds(10 + i * 145, 8, 55, 20);
				ctrlTail[i].SetBounds(65 + i * 145, 6, 75, 20);
				pnlTAIL.Controls.Add(lblCaption[i]);
				pnlTAIL.Controls.Add(ctrlTail[i]);
			}

			ClientSize = new Size(900, 560);
			Controls.AddRange(new Control[] { mrsMEISAI, pnlTAIL, pnlKey, CntFP, CntHP });
		}
	}
}
