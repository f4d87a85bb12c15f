/*
 * Modal editor for the ten item definitions. The grid is filled from gudt項目Data slots 1 to 10;
 * saving writes the edited columns back to those slots and closes with Yes, while 戻る or Escape
 * closes with No and leaves them untouched.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace MT2801
{
	public class frmMT2801_設定 : Form
	{
		internal DataGridView dgv項目 = new DataGridView();
		internal Button btn保存 = new Button();

		public frmMT2801_設定()
		{
			Button btn戻る = new Button();
			Text = "設定";
			ClientSize = new System.Drawing.Size(900, 340);
			StartPosition = FormStartPosition.CenterScreen;
			dgv項目.SetBounds(10, 10, 880, 280);
			dgv項目.AllowUserToAddRows = false;
			foreach (string strHead in new string[] { "項目", "Level", "初期化", "Index", "TabStop", "Focus", "初期値", "ガイド", "メモ" }) {
				dgv項目.Columns.Add(strHead, strHead);
			}
			// Item names can't be edited, and btn保存_Click doesn't copy column 0 back.
			dgv項目.Columns[0].ReadOnly = true;
			for (int i = 1; i <= 10; i++) {
				modMT2801.項目 udt = modMT2801.gudt項目Data[i];
				dgv項目.Rows.Add(udt.strName, udt.intLevel, udt.intInit, udt.intIndex, udt.intTabStop, udt.intFocus, udt.strNewSet, udt.strMemo1, udt.strMemo2);
			}
			btn保存.SetBounds(730, 302, 76, 26);
			btn保存.Text = "保存";
			btn保存.Click += btn保存_Click;
			btn戻る.SetBounds(814, 302, 76, 26);
			btn戻る.Text = "戻る";
			btn戻る.DialogResult = DialogResult.No;
			CancelButton = btn戻る;
			Controls.AddRange(new Control[] { dgv項目, btn保存, btn戻る });
		}

		private void btn保存_Click(object sender, System.EventArgs e)
		{
			// EndEdit commits a cell still being edited so its value is read. Grid row i-1 holds
			// item i, and a non-numeric entry in columns 1 to 5 makes ToInteger throw before the
			// later items are copied.
			dgv項目.EndEdit();
			for (int i = 1; i <= 10; i++) {
				DataGridViewCellCollection cells = dgv項目.Rows[i - 1].Cells;
				modMT2801.gudt項目Data[i].intLevel = Conversions.ToInteger(cells[1].Value);
				modMT2801.gudt項目Data[i].intInit = Conversions.ToInteger(cells[2].Value);
				modMT2801.gudt項目Data[i].intIndex = Conversions.ToInteger(cells[3].Value);
				modMT2801.gudt項目Data[i].intTabStop = Conversions.ToInteger(cells[4].Value);
				modMT2801.gudt項目Data[i].intFocus = Conversions.ToInteger(cells[5].Value);
				modMT2801.gudt項目Data[i].strNewSet = System.Convert.ToString(cells[6].Value);
				modMT2801.gudt項目Data[i].strMemo1 = System.Convert.ToString(cells[7].Value);
				modMT2801.gudt項目Data[i].strMemo2 = System.Convert.ToString(cells[8].Value);
			}
			DialogResult = DialogResult.Yes;
		}
	}
}
