/*
 * Draws twelve function-key buttons that show either F1–F12 or F13–F24, plus a message line. The
 * owner fills the 25-slot enable and caption arrays (slot 0 unused), then calls cntsubFP_Disp.
 * Clicks and key presses go through cntFkey_Down_Chk, which raises cntFkey_Down only for enabled
 * keys. Hovering raises cntFkey_Mouse with the shifted key number.
 */
using System;
using System.Windows.Forms;

namespace cntFuncPanel
{
	public class cntFuncPanel : UserControl
	{
		public bool[] mcntFPintF_FUNC = new bool[25];
		public string[] mcntFPstrF_Caption = new string[25];
		public string mcntFPstrMsg = "";
		public event Action<int> cntFkey_Down;
		public event Action<bool, int> cntFkey_Mouse;
		private Button[] mbtnFunc = new Button[13];
		private Label lblMsg = new Label();
		// 0: F1-F12 shown, 12: F13-F24 shown
		private int mintShift;

		public cntFuncPanel()
		{
			lblMsg.Dock = DockStyle.Bottom;
			Controls.Add(lblMsg);
			for (int i = 1; i <= 12; i++) {
				int intKey = i;
				mbtnFunc[i] = new Button();
				// Buttons sit 66 pixels apart, with an extra 8 after every fourth one, so button 5
				// starts at 4*66+8 = 272.
				mbtnFunc[i].SetBounds((i - 1) * 66 + (i - 1) / 4 * 8, 0, 64, 40);
				mbtnFunc[i].TabStop = false;
				mbtnFunc[i].Click += (s, e) => cntFkey_Down_Chk(intKey);
				mbtnFunc[i].MouseEnter += (s, e) => cntFkey_Mouse?.Invoke(true, intKey + mintShift);
				mbtnFunc[i].MouseLeave += (s, e) => cntFkey_Mouse?.Invoke(false, intKey + mintShift);
				Controls.Add(mbtnFunc[i]);
			}
		}

		public void cntsubFP_Disp(int intMode)
		{
			if (intMode == 5) {
				lblMsg.Text = mcntFPstrMsg;
				return;
			}
			// Mode 2 shifts the buttons to F13–F24; any other mode except 5 shows F1–F12.
			mintShift = intMode == 2 ? 12 : 0;
			for (int i = 1; i <= 12; i++) {
				mbtnFunc[i].Text = "F" + (i + mintShift) + "\n" + mcntFPstrF_Caption[i + mintShift];
				mbtnFunc[i].Enabled = mcntFPintF_FUNC[i + mintShift];
			}
		}

		public void cntFkey_Down_Chk(int intKey)
		{
			// Numbers 1 to 12 are shifted by the current view, so button 1 means F13 while the
			// second set is shown; 13 to 24 pass through unchanged.
			if (intKey <= 12) {
				intKey += mintShift;
			}
			if (mcntFPintF_FUNC[intKey]) {
				cntFkey_Down?.Invoke(intKey);
			}
		}
	}
}
