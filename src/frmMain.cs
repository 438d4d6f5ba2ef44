/*
 * Shows the installed device descriptions in a checkable list and lets the user import, delete and
 * enable or disable them. On load, each subfolder of the device list root that holds a
 * DEVICELIST.XML becomes one DeviceDescriptorList in m_DescList, and FillDeviceList draws the list
 * view from it. The import, delete and check handlers change m_DescList, save the affected list
 * file and then redraw the view. Run as administrator, loading also opens access rights on the
 * folders and files it reads.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELBERO.DeviceSelector.Classes.General;
using SELBERO.DeviceSelector.General;
using SELBERO.DeviceSelector.Forms;
using Ionic.Zip;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Security.Principal;
using Microsoft.Win32;
using SELBERO.DeviceSelector.Classes.Exceptions;
#endregion

namespace SELBERO.DeviceSelector.Forms
{
	/// <summary>Mainclass for the DeviceSelector.</summary>
	public class frmMain : frmBaseForm
	{
		/// <summary>
		/// Default extension of the open dialog, and the one package type whose devices must name
		/// their own DtmName and DtmPath.
		/// </summary>
		private const string CDEF_EXTENSION = "pfdef";

		/// <summary>
		/// One entry per device list folder that holds at least one device, shared by every
		/// handler. It stays null until OnLoad runs.
		/// </summary>
		private List<DeviceDescriptorList> m_DescList = null;

		private IContainer components;
		private Panel panelTop;
		private Label lblTitle;
		private ListView lsvList;
		private Button btImport;
		private Button btDelete;
private Label lblNoDtmsAvailable;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ImageList imgList;
		private Label lblExpain;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private PictureBox pictureBox1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem mnFile;
		private ToolStripMenuItem mnExit;
		private ToolStripMenuItem mnOptions;
		private ToolStripMenuItem mnHelp;
		private ToolStripMenuItem mnAbout;

		/// <summary>Constructor</summary>
		public frmMain()
		{
			InitializeComponent();

			// The label and the list view have the same location and size, so the label must lie
			// on top; FillDeviceList then switches between them through Visible.
			lblNoDtmsAvailable.BringToFront();
			// Hooked up after InitializeComponent so the handler never sees a half-built list
			// view.
			lsvList.ItemChecked += new ItemCheckedEventHandler(lsvList_ItemChecked);
		}


		/// <summary>Form load funktion.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				//Is running as admin?
				bool isRoleAdmin = false;
				try
				{
					using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
					{
						WindowsPrincipal principal = new WindowsPrincipal(identity);
						isRoleAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
					}
				}
				catch { /* no Error need to catch */ }

				m_DescList = new List<DeviceDescriptorList>();
				if (Directory.Exists(Consts.DeviceListPath))
				{
					foreach (string path in Directory.GetDirectories(Consts.DeviceListPath))
					{
						string pfFile = "";
						string pfPath = "";
						if (isRoleAdmin)
							ToolFunctionsFile.DirectoryAllowAllAccess(path);

						// The VARIKONT-L folder keeps its device list one level deeper, in
						// PFVARIKONTLDTM. Every other folder is used as it is.
						if (String.Compare(path, Path.Combine(Consts.DeviceListPath, "VARIKONT-L"), true) == 0)
						{
							pfPath = Path.Combine(path, "PFVARIKONTLDTM");
							if (isRoleAdmin && Directory.Exists(pfPath))
								ToolFunctionsFile.DirectoryAllowAllAccess(pfPath);
						}
						else
							pfPath = path;
						pfFile = Path.Combine(pfPath, "DEVICELIST.XML");
						if (File.Exists(pfFile))
						{
							// Access is opened for the list file, for each direct subfolder and
							// for that subfolder's files, but not for anything deeper.
							if (isRoleAdmin)
							{
								ToolFunctionsFile.FileAllowAllAccess(pfFile);
								foreach (string subPath in Directory.GetDirectories(pfPath))
								{
									ToolFunctionsFile.DirectoryAllowAllAccess(subPath);
									foreach (string subFilePath in Directory.GetFiles(subPath))
									{
										ToolFunctionsFile.FileAllowAllAccess(subFilePath);
									}
								}
							}
							DeviceDescriptorList desc = new DeviceDescriptorList(pfPath, "");
							// Folders whose list parses to no devices are not kept, so m_DescList
							// holds only non-empty lists.
							if (desc.Count > 0)
								m_DescList.Add(desc);
						}
					}
					if (m_DescList.Count > 0)
						FillDeviceList();
				}
			}
			catch (Exception ex)
			{
				// Any error while scanning aborts loading and closes the main window.
				Msg.ShowError("Initialize main window", ex, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				Close();
			}
		}

    protected override void OnClosing(CancelEventArgs e)
    {
      // The base handler runs first, and the hint is shown whether or not the close was cancelled.
      base.OnClosing(e);

      if (Program.MainClass.ShowUpdateHint)
      {
        Msg.Show(enumText.MSG_FRAME_HINT, "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      }
    }


    ///<summary>Fills the device list view and selects the entry of <paramref name="desc"/>.</summary>
		///<param name="desc">Device to select, or null for the first entry</param>
    private void FillDeviceList(DeviceDescriptor desc = null)
		{
			// Starts from the empty state (label shown, Delete disabled) and only switches to the
			// filled state if at least one item was added.
			lsvList.Items.Clear();
			imgList.Images.Clear();

			lsvList.Visible = false;
			lblNoDtmsAvailable.Visible = true;
			btDelete.Enabled = false;
			ListViewItem selItem = null;
			foreach (DeviceDescriptorList pdd in m_DescList)
			{
				foreach (DeviceDescriptor d in pdd.GetDeviceDescriptionList())
				{
					string imageKey = null;
					if (d.DeviceIcon != "")
					{
						if (File.Exists(d.DeviceIcon))
						{
							// The folder plus the Id is used both as the image key and as the item
							// key. An icon that is blank or points to a missing file leaves
							// imageKey null, and the row shows no image.
							imageKey = pdd.DeviceListDir + d.Id;
							imgList.Images.Add(imageKey, new Icon(d.DeviceIcon));
						}
					}
					ListViewItem item = lsvList.Items.Add(pdd.DeviceListDir + d.Id, d.DeviceName, imageKey);
					// Tag is set before Checked. Setting Checked raises ItemChecked, and
					// lsvList_ItemChecked then finds a descriptor whose Active already matches, so
					// it saves nothing.
					item.Tag = d;
					item.Checked = d.Active;
					item.SubItems.Add(d.Vendor);
					item.SubItems.Add(d.Group);
					if (d.VersionDate.HasValue)
						item.SubItems.Add(d.VersionDate.Value.ToString("yyyy-MM-dd"));
					else
						item.SubItems.Add("");
					// This is a reference comparison, so only the very descriptor object passed in
					// gets selected. With no match, or with desc null, the first row is selected.
					if (d == desc)
						selItem = item;
				}
			}
			if (lsvList.Items.Count > 0)
			{

				lsvList.Visible = true;
				lblNoDtmsAvailable.Visible = false;
				btDelete.Enabled = true;
				if(selItem == null)
					selItem = lsvList.Items[0];
				selItem.Selected = true;
				selItem.EnsureVisible();
			}
		}

		private void btImport_Click(object sender, EventArgs e)
		{
			try
			{
				string[] fileNames = null;
				using (OpenFileDialog dlg = new OpenFileDialog())
				{
					dlg.Filter = "DTM Description|*.ucgsdef;*.vkdef;*.pfdef";
					dlg.DefaultExt = CDEF_EXTENSION;
					dlg.CheckFileExists = true;
					dlg.Multiselect = true;
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						fileNames = dlg.FileNames;
				}
				// Each chosen file is imported on its own, so one failing package only shows a
				// message and the next file is still tried.
				if (fileNames != null && fileNames.Length > 0)
				{
					foreach (string fileName in fileNames)
					{
						ZipFile zipFile = null;
						try
						{
							string fileLastName = Path.GetFileName(fileName);
							string fileType = Path.GetExtension(fileName).ToLower();

							zipFile = ZipFile.Read(fileName);
							// The extension is lowercased with its dot removed, so "X.VKDEF" gives
							// "vkdef" for the type checks below.
							if (fileType.StartsWith("."))
								fileType = fileType.Substring(1);

							if (!zipFile.ContainsEntry("DEVICELIST.XML"))
								throw new Exception(fileLastName + " invalid: File <DEVICELIST.XML> not found.");
							// Only the list file is unpacked into the temp folder to read the
							// descriptors; the whole package is unpacked later, after the path
							// checks.
							zipFile["DEVICELIST.XML"].Extract(Path.GetTempPath(), ExtractExistingFileAction.OverwriteSilently);

							DeviceDescriptorList packageList = new DeviceDescriptorList(Path.GetTempPath(), Guid.NewGuid().ToString());
							if (packageList.Count == 0)
								throw new Exception(fileLastName + " invalid: DEVICELIST.XML is empty.");

							DeviceDescriptor[] ddl = packageList.GetDeviceDescriptionList();
							//Now check all of components for allread existing in DeviceList
							List<Tuple<DeviceDescriptorList, DeviceDescriptor>> delList = new List<Tuple<DeviceDescriptorList, DeviceDescriptor>>();
							bool first = false;
							// Only the first existing match can trigger the prompt. Every device
							// of the package is checked and each installed one is queued for
							// removal, except one without a version date.
							foreach (DeviceDescriptor d in ddl)
							{
								DeviceDescriptor desc = null;
								// For ucgsdef and vkdef packages the target folder and DTM name
								// are fixed no matter what the XML says. Any other extension keeps
								// the XML values unchecked.
								if (fileType == "ucgsdef")
								{
									//set forced values
									d.DtmPath = "PFUC18GSDtm";
									d.DtmName = "UC-18GS Dtm";
								}
								else if (fileType == "vkdef")
								{
									//set forced values
									d.DtmPath = "VARIKONT-L\\PFVARIKONTLDTM";
									d.DtmName = "VARIKONT-L";
								}
								else if (fileType == CDEF_EXTENSION)
								{
									if (String.IsNullOrEmpty(d.DtmName))
										throw new Exception("The mandatory DEVICE attribute DtmName is missing.");
									if (String.IsNullOrEmpty(d.DtmPath))
										throw new Exception("The mandatory DEVICE attribute DtmPath is missing.");
								}
								foreach (DeviceDescriptorList list in m_DescList)
								{
									desc = list.GetDescriptionByName(d.DeviceName);
									//Already exist device
									if (desc != null)
									{
										// An installed device without a version date stops the
										// search for that device, so it is neither queued for
										// removal nor able to trigger the prompt.
										if (desc.VersionDate == null)
											break;
										if (first == false)
										{
											first = true;
											// The prompt appears only if the incoming device has
											// no date or an older one than the installed copy.
											// Answering No cancels this package silently through
											// ExceptionUserCancel.
											if (d.VersionDate == null || d.VersionDate < desc.VersionDate)
											{
												if (Msg.Show(enumText.MSG_DEVICE_ALREADY_INSTALLED, d.DeviceName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
													throw new ExceptionUserCancel();
											}
										}
										// Only the first list containing the name is queued,
										// because the loop breaks right after.
										delList.Add(new Tuple<DeviceDescriptorList, DeviceDescriptor>(list, desc));
										break;
									}
								}
							}

							//extract files
							string destPath = Path.Combine(Consts.DeviceListPath, ddl[0].DtmPath);
							string devPath = Path.Combine(destPath, ddl[0].Id);
							// All checks run before any directory is created, so a rejected
							// package leaves nothing on disk.
							if (!IsInsideFolder(Consts.DeviceListPath, destPath) || !IsInsideFolder(destPath, devPath))
								throw new Exception(fileLastName + " invalid: DtmPath or Id leads outside the device list folder.");
							foreach (ZipEntry entry in zipFile)
							{
								if (!IsInsideFolder(devPath, Path.Combine(devPath, entry.FileName)))
									throw new Exception(fileLastName + " invalid: File <" + entry.FileName + "> leads outside the device folder.");
							}
							Directory.CreateDirectory(destPath);
							ToolFunctionsFile.DirectoryAllowAllAccess(destPath);
							Directory.CreateDirectory(devPath);
							ToolFunctionsFile.DirectoryAllowAllAccess(devPath);
							zipFile.ExtractAll(devPath);
							// Access is opened only for files directly in devPath, not for files
							// in its subfolders.
							foreach (string filePath in Directory.GetFiles(devPath))
							{
								ToolFunctionsFile.FileAllowAllAccess(filePath);
							}
							//We could remove existing entrys now
							foreach (var deldesc in delList)
							{
								deldesc.Item1.DeleteEntry(deldesc.Item2);
								deldesc.Item1.SaveDeviceList();
							}
							//now update/create the descriptorlist
							DeviceDescriptorList data = null;
							// An update goes back into the list of the first replaced device. A
							// fresh import reuses the list whose folder matches destPath (ignoring
							// case) or else starts a new one.
							if (delList.Count > 0)
								data = delList[0].Item1;
							else
							{
								foreach (DeviceDescriptorList ldd in m_DescList)
								{
									if (String.Compare(ldd.DeviceListDir, destPath, true) == 0)
									{
										data = ldd;
										break;
									}
								}
								if (data == null)
								{
									data = new DeviceDescriptorList() { DeviceListDir = destPath };
									m_DescList.Add(data);
								}
							}
							foreach(DeviceDescriptor d in ddl)
							{
								d.Active = true;
								// The icon keeps only its file name and is re-rooted into devPath,
								// where the package was unpacked.
								d.DeviceIcon = Path.Combine(devPath, Path.GetFileName(d.DeviceIcon));
								data.AddEntry(d);
								// Redrawing after each add leaves the last device of the package
								// selected.
								FillDeviceList(d);
							}
							data.SaveDeviceList();
							ToolFunctionsFile.FileAllowAllAccess(Path.Combine(destPath, "DEVICELIST.XML"));
							// One device reports by its name, several by the first device's group;
							// delList decides between "added" and "updated".
							if (ddl.Length == 1)
							{
								if (delList.Count == 0)
									Msg.Show(enumText.MSG_DEVICE_ADDED, ddl[0].DeviceName, MessageBoxButtons.OK, MessageBoxIcon.Information);
								else
									Msg.Show(enumText.MSG_DEVICE_UPDATED, ddl[0].DeviceName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								if (delList.Count == 0)
									Msg.Show(enumText.MSG_GROUP_ADDED, ddl[0].Group, MessageBoxButtons.OK, MessageBoxIcon.Information);
								else
									Msg.Show(enumText.MSG_GROUP_UPDATED, ddl[0].Group, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						catch (Exception ex)
						{
							if (!(ex is ExceptionUserCancel))
								Msg.Show(enumText.MSG_IMPORT_FAILED, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						finally
						{
							if (zipFile != null)
								zipFile.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ExceptionUserCancel))
					Msg.ShowError(btImport.Name, ex, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		///<summary>Checks whether <paramref name="path"/> lies below <paramref name="baseDir"/>.</summary>
		private static bool IsInsideFolder(string baseDir, string path)
		{
			// Both paths are made absolute and the base gets exactly one trailing separator.
			// Example: base "C:\Dev" gives root "C:\Dev\" (7 chars); "C:\Dev\A" (8 chars) is
			// inside, "C:\Dev" itself is not (6 chars), and "C:\Devices\x" fails the prefix test.
			// An empty base stands for the current directory.
			string root = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void btDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (lsvList.SelectedItems.Count > 0)
				{
					enumText msgId;
					string name = "";
					if(lsvList.SelectedItems.Count == 1)
					{
						// Column 2 is the group. A single row with a group asks to delete the
						// group by its name; otherwise it asks about the device. With several rows
						// the name stays empty.
						if(!String.IsNullOrEmpty(lsvList.SelectedItems[0].SubItems[2].Text))
						{
							msgId = enumText.MSG_DELETE_GROUP;
							name = lsvList.SelectedItems[0].SubItems[2].Text;
						}
						else
						{
							msgId = enumText.MSG_DELETE_DEVICE;
							name = lsvList.SelectedItems[0].Text;
						}
					}
					else
						msgId = enumText.MSG_DELETE_SELECTED_GROUPS;
					if (Msg.Show(msgId, name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						foreach (ListViewItem item in lsvList.SelectedItems)
						{
							DeviceDescriptor desc = null;
							foreach (DeviceDescriptorList list in m_DescList)
							{
								// Rows are matched by display name, and only the first list
								// holding that name is changed.
								desc = list.GetDescriptionByName(item.Text);
								//Found device in list
								if (desc != null)
								{
									bool deleteFailed = false;
									try
									{
										list.DeleteEntry(desc);
									}
									catch (Exception ex)
									{
										Msg.Show(enumText.MSG_DELETE_FAILED, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
										deleteFailed = true;
									}
									// A failed delete skips the rest of the work for this row but
									// goes on with the other selected rows.
									if (deleteFailed)
										break;
									//if empty delete 
									if (list.Count == 0)
									{
										// An emptied list is dropped from m_DescList and its file
										// removed. The directory is deleted non-recursively, so a
										// folder that still has content fails and only a message
										// is shown.
										m_DescList.Remove(list);
										try
										{
											File.Delete(Path.Combine(list.DeviceListDir, "DEVICELIST.XML"));
										}
										catch { }
										try
										{
											Directory.Delete(list.DeviceListDir, false);
											break;
										}
										catch (Exception ex)
										{
											Msg.Show(enumText.MSG_DELETE_FAILED, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
											break;
										}
									}
									list.SaveDeviceList();
									break;
								}
							}
						}
						// Redrawn once at the end, after all selected rows are handled.
						FillDeviceList();
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is ExceptionUserCancel))
					Msg.ShowError(btDelete.Name, ex, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}

		private void lsvList_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			try
			{
				DeviceDescriptor dd = e.Item.Tag as DeviceDescriptor;
				if (dd != null)
				{
					// The guard skips events raised when FillDeviceList or the rollback below sets
					// Checked to the value already stored.
					if (e.Item.Checked != dd.Active)
					{
						dd.Active = e.Item.Checked;
						try
						{
							foreach (DeviceDescriptorList list in m_DescList)
							{
								// The descriptor is changed in place. Only the first list holding
								// its name is saved.
								if (list.GetDescriptionByName(dd.DeviceName) != null)
								{
									list.SaveDeviceList();
									break;
								}
							}
						}
						catch (Exception ex)
						{
							Msg.Show(enumText.MSG_CHANGESTATE_FAILED, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
							//Change back!
							dd.Active = !e.Item.Checked;
							e.Item.Checked = dd.Active;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Msg.ShowError("Change state", ex, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		///<summary>Close the main form</summary>
		private void mnExit_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Msg.ShowError("Exit program", ex, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		///<summary>Show About Dialog</summary>
		private void mnAbout_Click(object sender, EventArgs e)
		{
			try
			{
				frmAbout.FactoryShowDialog(this);
			}
			catch (Exception ex)
			{
				Msg.ShowError("About", ex, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		///<summary>Show Options Dialog</summary>
		private void mnOptions_Click(object sender, EventArgs e)
		{
			try
			{
				// The index is taken before the dialog so that a language change can be detected
				// afterwards.
				int oldLangIndex = Program.MainClass.Language.SelectedIndex;
				if (frmOptions.FactoryShowDialog(this))
				{
					if (oldLangIndex != Program.MainClass.Language.SelectedIndex)
					{
						// Only a changed language is stored for the current user and applied to
						// the open controls. A confirmed dialog with the same language writes
						// nothing.
						RegistryHelper.SetRegValue(Registry.CurrentUser, "Software\\Dordevel+Quadalio\\FS Soft\\GardeLor", "", "Language", Program.MainClass.Language.SelectedName);
            ControlLanguageHelper.Update();
					}
				}
			}
			catch (Exception ex)
			{
				Msg.ShowError("About", ex, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// lsvList and lblNoDtmsAvailable share location and size, and both icon sizes of the list
		/// view use the one 16x16 imgList that FillDeviceList refills.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.panelTop = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lsvList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.btImport = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.lblNoDtmsAvailable = new System.Windows.Forms.Label();
			this.lblExpain = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
			this.panelTop.Controls.Add(this.pictureBox1);
			this.panelTop.Controls.Add(this.lblTitle);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 24);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(944, 36);
			this.panelTop.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::SELBERO.DeviceSelector.Properties.Resources.Headerlogo;
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(189, 30);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(213, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(204, 22);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "DTM Device Selector";
			// 
			// lsvList
			// 
			this.lsvList.BackColor = System.Drawing.SystemColors.Window;
			this.lsvList.CheckBoxes = true;
			this.lsvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.lsvList.FullRowSelect = true;
			this.lsvList.GridLines = true;
			this.lsvList.HideSelection = false;
			this.lsvList.LargeImageList = this.imgList;
			this.lsvList.Location = new System.Drawing.Point(3, 63);
			this.lsvList.Name = "lsvList";
			this.lsvList.ShowGroups = false;
			this.lsvList.Size = new System.Drawing.Size(687, 331);
			this.lsvList.SmallImageList = this.imgList;
			this.lsvList.TabIndex = 1;
			this.lsvList.UseCompatibleStateImageBehavior = false;
			this.lsvList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Device";
			this.columnHeader1.Width = 280;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Vendor";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Group";
			this.columnHeader3.Width = 150;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Versiondate";
			this.columnHeader4.Width = 80;
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btImport
			// 
			this.btImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btImport.Location = new System.Drawing.Point(811, 370);
			this.btImport.Name = "btImport";
			this.btImport.Size = new System.Drawing.Size(121, 24);
			this.btImport.TabIndex = 2;
			this.btImport.Text = "Import";
			this.btImport.UseVisualStyleBackColor = true;
			this.btImport.Click += new System.EventHandler(this.btImport_Click);
			// 
			// btDelete
			// 
			this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btDelete.Enabled = false;
			this.btDelete.Location = new System.Drawing.Point(811, 340);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(121, 24);
			this.btDelete.TabIndex = 3;
			this.btDelete.Text = "Delete";
			this.btDelete.UseVisualStyleBackColor = true;
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// lblNoDtmsAvailable
			// 
			this.lblNoDtmsAvailable.BackColor = System.Drawing.SystemColors.Info;
			this.lblNoDtmsAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblNoDtmsAvailable.Location = new System.Drawing.Point(3, 63);
			this.lblNoDtmsAvailable.Name = "lblNoDtmsAvailable";
			this.lblNoDtmsAvailable.Padding = new System.Windows.Forms.Padding(10);
			this.lblNoDtmsAvailable.Size = new System.Drawing.Size(687, 331);
			this.lblNoDtmsAvailable.TabIndex = 4;
			this.lblNoDtmsAvailable.Text = "Currently there are no devices available. Use the Import button for loading a new" +
    " device description file.";
			this.lblNoDtmsAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblExpain
			// 
			this.lblExpain.BackColor = System.Drawing.Color.Transparent;
			this.lblExpain.Location = new System.Drawing.Point(696, 90);
			this.lblExpain.Name = "lblExpain";
			this.lblExpain.Size = new System.Drawing.Size(236, 244);
			this.lblExpain.TabIndex = 5;
			this.lblExpain.Text = resources.GetString("lblExpain.Text");
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnOptions,
            this.mnHelp});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(944, 24);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnFile
			// 
			this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExit});
			this.mnFile.Name = "mnFile";
			this.mnFile.Size = new System.Drawing.Size(37, 20);
			this.mnFile.Text = "&File";
			// 
			// mnExit
			// 
			this.mnExit.Name = "mnExit";
			this.mnExit.Size = new System.Drawing.Size(93, 22);
			this.mnExit.Text = "&Exit";
			this.mnExit.Click += new System.EventHandler(this.mnExit_Click);
			// 
			// mnOptions
			// 
			this.mnOptions.Name = "mnOptions";
			this.mnOptions.Size = new System.Drawing.Size(61, 20);
			this.mnOptions.Text = "&Options";
			this.mnOptions.Click += new System.EventHandler(this.mnOptions_Click);
			// 
			// mnHelp
			// 
			this.mnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnAbout});
			this.mnHelp.Name = "mnHelp";
			this.mnHelp.Size = new System.Drawing.Size(44, 20);
			this.mnHelp.Text = "Help";
			// 
			// mnAbout
			// 
			this.mnAbout.Name = "mnAbout";
			this.mnAbout.Size = new System.Drawing.Size(107, 22);
			this.mnAbout.Text = "&About";
			this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(944, 399);
			this.Controls.Add(this.lblExpain);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.btImport);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.lsvList);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.lblNoDtmsAvailable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.Text = "DTM Device Selector";
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
