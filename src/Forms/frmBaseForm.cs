using System;
using System.Windows.Forms;
using SELBERO.DeviceSelector.General;

namespace SELBERO.DeviceSelector.Forms
{
	/// <summary>Base of the program's windows: each shows the selected language as it loads.</summary>
	public class frmBaseForm : Form
	{
		/// <summary>Applies the selected language before the load handlers run.</summary>
		protected override void OnLoad(EventArgs e)
		{
			ControlLanguageHelper.Update(this);
			base.OnLoad(e);
		}
	}
}
