/*
 * Text box whose Validating event is skipped for every instance while the shared static flag is
 * false.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NnsTextBox
{
	public class NnsTextBox : TextBox
	{
		public static bool NnsExitCheckSh = true;

		protected override void OnValidating(CancelEventArgs e)
		{
			if (NnsExitCheckSh) {
				base.OnValidating(e);
			}
		}
	}
}
