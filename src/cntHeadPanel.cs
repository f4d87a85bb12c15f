/*
 * Shows a bold title from slot 0 and one info line built from slots 1 to 9. Callers fill
 * mcntHP_NAME and call mcntHP_Disp to redraw, and mcntHP_Init clears every slot.
 */
using System.Drawing;
using System.Windows.Forms;

namespace cntHaedPanel
{
	public class cntHeadPanel : UserControl
	{
		public string[] mcntHP_NAME = new string[10];
		private Label lblTitle = new Label();
		private Label lblInfo = new Label();

		public cntHeadPanel()
		{
			lblTitle.Font = new Font(Font.FontFamily, 14, FontStyle.Bold);
			lblTitle.Dock = DockStyle.Fill;
			lblInfo.Dock = DockStyle.Bottom;
			Controls.Add(lblTitle);
			Controls.Add(lblInfo);
		}

		public void mcntHP_Init()
		{
			mcntHP_NAME = new string[10];
		}

		public void mcntHP_Disp()
		{
			lblTitle.Text = mcntHP_NAME[0];
			// Null slots are joined as empty text, so unfilled slots leave wider gaps instead of
			// failing.
			lblInfo.Text = string.Join("  ", mcntHP_NAME, 1, 9);
		}
	}
}
