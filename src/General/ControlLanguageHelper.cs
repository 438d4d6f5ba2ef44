using System;
using System.Windows.Forms;

namespace SELBERO.DeviceSelector.General
{
	/// <summary>Puts the texts of the program's windows into the selected language.</summary>
	public static class ControlLanguageHelper
	{
		/// <summary>Updates every open window.</summary>
		public static void Update()
		{
			foreach (Form form in Application.OpenForms)
				Update(form);
		}

		/// <summary>Updates <paramref name="form"/>: its title, controls, menu items and list columns,
		/// each found as "form.name" in Language.</summary>
		public static void Update(Form form)
		{
			SetText(form.Name, t => form.Text = t);
			UpdateControls(form.Name + ".", form.Controls);
		}

		private static void UpdateControls(string prefix, Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				SetText(prefix + c.Name, t => c.Text = t);
				if (c is ToolStrip)
					UpdateItems(prefix, ((ToolStrip)c).Items);
				if (c is ListView)
					foreach (ColumnHeader col in ((ListView)c).Columns)
						SetText(prefix + c.Name + "." + col.Index, t => col.Text = t);
				UpdateControls(prefix, c.Controls);
			}
		}

		private static void UpdateItems(string prefix, ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				SetText(prefix + item.Name, t => item.Text = t);
				if (item is ToolStripMenuItem)
					UpdateItems(prefix, ((ToolStripMenuItem)item).DropDownItems);
			}
		}

		private static void SetText(string key, Action<string> set)
		{
			string text = Program.MainClass.Language.GetText(key);
			if (text != null)
				set(text);
		}
	}
}
