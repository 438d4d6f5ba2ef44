using System;
using System.Windows.Forms;

namespace SELBERO.DeviceSelector.General
{
	/// <summary>Message boxes in the selected language.</summary>
	public static class Msg
	{
		/// <summary>Shows the message <paramref name="id"/> with <paramref name="text"/> put in.</summary>
		public static DialogResult Show(enumText id, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
		{
			Language language = Program.MainClass.Language;
			return MessageBox.Show(String.Format(language.GetText(id.ToString()), text), language.GetText("frmMain"), buttons, icon, defaultButton);
		}

		/// <summary>Shows an error with the step it happened in.</summary>
		public static DialogResult ShowError(string context, Exception ex, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
		{
			return MessageBox.Show(context + ":" + Environment.NewLine + ex.Message, Program.MainClass.Language.GetText("frmMain"), buttons, icon, defaultButton);
		}
	}
}
