/*
 * Modal picker that lists a master table's NM values with CD as the value; after an OK result, the
 * caller reads lstMaster.SelectedValue.
 */
using System.Data;
using System.Windows.Forms;

namespace MT2801
{
	public class frmMT2801_検索 : Form
	{
		internal ListBox lstMaster = new ListBox();

		public frmMT2801_検索(DataTable dtbMaster)
		{
			Button btnOK = new Button();
			Button btnCancel = new Button();
			Text = "検索";
			ClientSize = new System.Drawing.Size(260, 300);
			StartPosition = FormStartPosition.CenterScreen;
			lstMaster.SetBounds(10, 10, 240, 240);
			lstMaster.DisplayMember = "NM";
			lstMaster.ValueMember = "CD";
			lstMaster.DataSource = dtbMaster;
			// Double-clicking an entry closes with OK, as do 選択 and Enter; Escape and 戻る give
			// Cancel.
			lstMaster.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
			btnOK.SetBounds(90, 262, 76, 26);
			btnOK.Text = "選択";
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.SetBounds(174, 262, 76, 26);
			btnCancel.Text = "戻る";
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lstMaster, btnOK, btnCancel });
		}
	}
}
