using System;
using System.Windows.Forms;
using Microsoft.Win32;
using SELBERO.DeviceSelector.Forms;
using SELBERO.DeviceSelector.General;

namespace SELBERO.DeviceSelector
{
	/// <summary>Start of the DeviceSelector and the settings that its windows read.</summary>
	public class Program
	{
		/// <summary>Command-line switch that turns the update hint on closing on.</summary>
		public const string SWITCH_UPDATE_HINT = "/UpdateHint";

		/// <summary>The running program's settings.</summary>
		public static Program MainClass { get; private set; }

		/// <summary>True when the main window shows the update hint on closing.</summary>
		public bool ShowUpdateHint { get; private set; }

		/// <summary>The language of the program's texts.</summary>
		public Language Language { get; private set; }

		private Program(string[] args)
		{
			ShowUpdateHint = Array.Exists(args, a => String.Compare(a, SWITCH_UPDATE_HINT, true) == 0);
			Language = new Language(RegistryHelper.GetRegValue(Registry.CurrentUser, "Software\\Dordevel+Quadalio\\FS Soft\\GardeLor", "", "Language"));
		}

		/// <summary>Main entry point.</summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainClass = new Program(args);
			Application.Run(new frmMain());
		}
	}
}
