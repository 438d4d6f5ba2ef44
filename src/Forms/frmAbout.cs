/*
 * Modal dialog that shows the program's name, the executing assembly's version and the header
 * logo; its single OK button is both accept and cancel button, so Enter, Escape and OK all close
 * it.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SELBERO.DeviceSelector.Forms
{
	/// <summary>About dialog: the program's name, version and logo.</summary>
	public class frmAbout : frmBaseForm
	{
		private PictureBox pictureBox1;
		private Label lblName;
		private Label lblVersion;
		private Button btOk;

		/// <summary>Constructor</summary>
		public frmAbout()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}

		///<summary>Shows the dialog until OK closes it.</summary>
		public static void FactoryShowDialog(IWin32Window owner)
		{
			using (frmAbout dlg = new frmAbout())
				dlg.ShowDialog(owner);
		}

		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::SELBERO.DeviceSelector.Properties.Resources.Headerlogo;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(12, 54);
			this.lblName.Name = "lblName";
			this.lblName.Text = "DTM Device Selector";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(12, 84);
			this.lblVersion.Name = "lblVersion";
			// 
			// btOk
			// 
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(197, 110);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(75, 24);
			this.btOk.TabIndex = 0;
			this.btOk.Text = "OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btOk;
			this.CancelButton = this.btOk;
			this.ClientSize = new System.Drawing.Size(284, 146);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
