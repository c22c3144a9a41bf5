using System;
using System.Windows.Forms;

namespace VALVOBEX.QuickReport
{
	static class Program
	{
		/// <summary>
		/// The first argument, if any, is handed to the main form (the camera monitor passes a drive, e.g. "E:").
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			FormMain form = new FormMain();
			if (args.Length > 0)
			{
				form.SetProgArgument(args[0]);
			}
			Application.Run(form);
		}
	}
}
