/*
 * Entry point that runs the main form on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace MT2801
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmMT2801());
		}
	}
}
