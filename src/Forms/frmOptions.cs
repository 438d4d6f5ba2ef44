/*
 * Modal dialog for choosing the program's language: the combo box lists Language.Names in their
 * order, so its index is the same as Language.SelectedIndex, and only OK copies the choice back to
 * the running program.
 */
using System.Windows.Forms;
using SELBERO.DeviceSelector.General;

namespace SELBERO.DeviceSelector.Forms
{
	/// <summary>Options dialog: the program's language.</summary>
	public class frmOptions : frmBaseForm
	{
		private Label lblLanguage;
		private ComboBox cbLanguage;
		private Button btOk;
		private Button btCancel;

		/// <summary>Constructor</summary>
		public frmOptions()
		{
			InitializeComponent();
			cbLanguage.Items.AddRange(Language.Names);
			cbLanguage.SelectedIndex = Program.MainClass.Language.SelectedIndex;
		}

		///<summary>Shows the dialog. OK selects the chosen language and returns true; Cancel changes nothing.</summary>
		public static bool FactoryShowDialog(IWin32Window owner)
		{
			using (frmOptions dlg = new frmOptions())
			{
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				// Read before the using block disposes the dialog; the index maps straight onto
				// Language.Names because the items were added in that order.
				Program.MainClass.Language.SelectedIndex = dlg.cbLanguage.SelectedIndex;
				return true;
			}
		}

		private void InitializeComponent()
		{
			this.lblLanguage = new System.Windows.Forms.Label();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.btOk = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(12, 15);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Text = "Language:";
			// 
			// cbLanguage
			// 
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(100, 12);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(160, 21);
			this.cbLanguage.TabIndex = 0;
			// 
			// btOk
			// 
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(104, 50);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(75, 24);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(185, 50);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 24);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btOk;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(272, 86);
			this.Controls.Add(this.lblLanguage);
			this.Controls.Add(this.cbLanguage);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
