/*
 * Masked entry box for a numeric password; the caller reads the value from mintPassWord after the
 * dialog hides.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MT2801
{
	public class frmPassWord : Form
	{
		public int mintPassWord;
		internal TextBox txtPassWord = new TextBox();

		public frmPassWord()
		{
			Button btnOK = new Button();
			Text = "パスワード";
			ClientSize = new System.Drawing.Size(220, 70);
			StartPosition = FormStartPosition.CenterScreen;
			txtPassWord.SetBounds(10, 10, 200, 20);
			txtPassWord.PasswordChar = '*';
			btnOK.SetBounds(130, 38, 80, 24);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			AcceptButton = btnOK;
			Controls.Add(txtPassWord);
			Controls.Add(btnOK);
			VisibleChanged += frmPassWord_VisibleChanged;
		}

		private void frmPassWord_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible) {
				txtPassWord.Text = "";
			}
			// On showing, the box is cleared and the value is 0; on hiding, Val takes the leading
			// digits, so "1234" gives 1234.
			mintPassWord = (int)Conversion.Val(txtPassWord.Text);
		}
	}
}
