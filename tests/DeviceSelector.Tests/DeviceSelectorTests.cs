/*
 * Runs the whole program end to end. Each test writes installed device lists or zip packages into
 * a fresh temporary folder that Consts.DeviceListPath is pointed at, and sets the language value
 * in the current user's registry. It then calls Run with steps keyed by window type name, and
 * Run's timer hands each step to the top open window. Steps reach private fields by reflection,
 * click buttons and answer message boxes, and Answer records each box's text in m_Messages for the
 * test to compare afterwards. Parallel runs are switched off because every test shares the static
 * path, Program.MainClass and the registry value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using SELBERO.DeviceSelector.Classes.General;
using SELBERO.DeviceSelector.General;
using Xunit;
using Step = System.Tuple<string, System.Action<System.Windows.Forms.Form>>;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELBERO.DeviceSelector.Tests
{
	/// <summary>Starts the program through Program.Main and plays a user's steps in its windows.</summary>
	public class DeviceSelectorTests : IDisposable
	{
		/// <summary>
		/// Must be the same key that Program reads its language from, or the language set up here
		/// has no effect.
		/// </summary>
		private const string REG_KEY = "Software\\Dordevel+Quadalio\\FS Soft\\GardeLor";
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "DeviceSelectorTests-" + Guid.NewGuid());
		private readonly string m_SavedLanguage = RegistryHelper.GetRegValue(Registry.CurrentUser, REG_KEY, "", "Language");
		private readonly List<string> m_Messages = new List<string>();

		public DeviceSelectorTests()
		{
			// xUnit makes a new instance per test, so each test gets its own folder under a new
			// Guid.
			Directory.CreateDirectory(m_Dir);
			// The DTMs folder itself is not created, which lets the broken-import test check that
			// the program never made it.
			Consts.DeviceListPath = Path.Combine(m_Dir, "DTMs");
			// Every run starts in English so that the recorded message texts can be compared
			// literally.
			RegistryHelper.SetRegValue(Registry.CurrentUser, REG_KEY, "", "Language", "English");
		}

		public void Dispose()
		{
			// Falls back to English when no value existed before the test.
			RegistryHelper.SetRegValue(Registry.CurrentUser, REG_KEY, "", "Language", m_SavedLanguage ?? "English");
			Directory.Delete(m_Dir, true);
		}

		/// <summary>Runs Program.Main. A timer posts each step in turn once the top window has the
		/// step's type, so that a step runs inside the dialog that the step before opened. A run
		/// that hangs is closed and fails.</summary>
		private void Run(string[] args, params Step[] steps)
		{
			// next is the index of the step to post next; ticks counts ticks with a window open,
			// so 400 ticks of 50 ms give a run about 20 seconds.
			int next = 0, ticks = 0;
			Exception error = null;
			// The window the last step was posted to. A dialog receives only one step, so the step
			// meant for the next dialog of the same type waits until that dialog opens; frmMain is
			// exempt because several steps in a row run on the one main window.
			Form handled = null;
			// A Windows Forms timer ticks on the UI thread inside the message loop that
			// Program.Main starts, and keeps ticking inside the nested loops of modal dialogs.
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					// Nothing to do before Main has shown its window or after the last one closed.
					if (Application.OpenForms.Count == 0)
						return;
					// The most recently opened window is taken as the one on top.
					Form top = Application.OpenForms[Application.OpenForms.Count - 1];
					// Once an error is set, each later tick closes the top window until none
					// remain, so Main returns and the error can be rethrown.
					if (error != null || ++ticks > 400)
					{
						// For example "Step 2 found frmMain" when the dialog that step 2 expects
						// never appeared.
						error = error ?? new TimeoutException("Step " + next + " found " + top.GetType().Name);
						top.Close();
					}
					else if (next < steps.Length && top.GetType().Name == steps[next].Item1 && (top != handled || top.Name == "frmMain"))
					{
						// next advances before the step is posted, so the following tick already
						// waits for the next step's window.
						Action<Form> step = steps[next++].Item2;
						handled = top;
						// Posting lets the tick return first; a step that opens a modal dialog
						// stays inside its call while later steps run from that dialog's loop.
						top.BeginInvoke((MethodInvoker)delegate
						{
							// Only the first exception is kept; the next tick sees it and closes
							// the windows.
							try { step(top); }
							catch (Exception ex) { error = error ?? ex; }
						});
					}
				};
				timer.Start();
				// Blocks until the last window closes, the normal end of every run.
				Program.Main(args);
			}
			if (error != null)
				throw new Exception("The run failed", error);
			// Also fails a run whose windows closed before every step was posted.
			Assert.Equal(steps.Length, next);
		}

		private static Step OnMain(Action<Form> act) { return new Step("frmMain", act); }
		/// <summary>
		/// Clicks the named menu item or button of the main window.
		/// </summary>
		private static Step Click(string name) { return OnMain(f => PerformClick(f, name)); }
		private static Step Exit() { return Click("mnExit"); }

		private static void PerformClick(Form f, string name)
		{
			// A field is either a ToolStripItem, such as a menu entry, or a button; the cast that
			// fails gives null and its click is skipped.
			object control = Get<object>(f, name);
			(control as ToolStripItem)?.PerformClick();
			(control as IButtonControl)?.PerformClick();
		}

		/// <summary>The window's field <paramref name="name"/>.</summary>
		private static T Get<T>(Form f, string name)
		{
			// Looks up the designer field by name on the window's runtime type; a missing field
			// makes GetField return null and the step fails with a NullReferenceException.
			return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		/// <summary>Records the text of the message box on top and answers it.</summary>
		private Step Answer(DialogResult result)
		{
			// Message boxes are expected to appear as forms of type MessageBoxForm whose text is
			// held in the field msgbox_text.
			return new Step("MessageBoxForm", f =>
			{
				m_Messages.Add(Get<string>(f, "msgbox_text"));
				// Setting DialogResult on a modal form closes it and becomes what ShowDialog
				// returns to the program.
				f.DialogResult = result;
			});
		}

		/// <summary>Picks files in the open file dialog on top.</summary>
		private static Step Choose(params string[] files)
		{
			return new Step("DialogForm", f =>
			{
				// Types the files into the editable combo box as a quoted, space-separated list,
				// e.g. files a and b become "a" "b" with each name in quotes, then clicks Open.
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = "\"" + String.Join("\" \"", files) + "\"";
				f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			});
		}

		private static ListView List(Form f) { return Get<ListView>(f, "lsvList"); }

		private static void Select(Form f, params string[] devices)
		{
			// Selects exactly the named devices and clears the selection of every other row.
			foreach (ListViewItem item in List(f).Items)
				item.Selected = devices.Contains(item.Text);
		}

		/// <summary>Picks a language in the options dialog on top and closes it with the button named.</summary>
		private static Step Pick(string language, string button)
		{
			return new Step("frmOptions", f =>
			{
				// The items are the strings of Language.Names, so the name selects its entry.
				Get<ComboBox>(f, "cbLanguage").SelectedItem = language;
				PerformClick(f, button);
			});
		}

		/// <summary>Each row as "name|vendor|group|date|checked|has icon", ordered by name.</summary>
		private static string[] Rows(Form f)
		{
			// For example "A|V||2024-05-01|True|True"; the booleans print as True or False, and
			// ordering by name makes the row order of the list irrelevant.
			return List(f).Items.Cast<ListViewItem>().OrderBy(i => i.Text).Select(i => String.Join("|", i.Text, i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text, i.Checked, !String.IsNullOrEmpty(i.ImageKey))).ToArray();
		}

		private static string Device(string name, string group, string date, string more = "")
		{
			// Device("A", "", "2024-05-01", "Id='p1'") gives a DEVICE element with DeviceName 'A',
			// Vendor 'V', Group '', that VersionDate and Id='p1'.
			return "<DEVICE DeviceName='" + name + "' Vendor='V' Group='" + group + "' VersionDate='" + date + "' " + more + "/>";
		}

		/// <summary>Writes the DEVICELIST.XML of an installed driver and the folder of each package named.</summary>
		private static string Installed(string dtmPath, string devices, params string[] ids)
		{
			// A dtmPath with a slash gives a driver folder nested one level deeper.
			string dir = Path.Combine(Consts.DeviceListPath, dtmPath);
			foreach (string id in ids)
				Directory.CreateDirectory(Path.Combine(dir, id));
			// Written with single-quoted attributes, while the program saves double-quoted ones,
			// which the later Contains checks rely on.
			File.WriteAllText(Path.Combine(dir, "DEVICELIST.XML"), "<DEVICELIST>" + devices + "</DEVICELIST>");
			return dir;
		}

		/// <summary>Writes a package with the devices given (none: no DEVICELIST.XML) and the entries named, each an icon.</summary>
		private string Package(string name, string devices, params string[] entries)
		{
			string path = Path.Combine(m_Dir, name);
			using (ZipFile zip = new ZipFile())
			{
				// null leaves the list out of the zip; "" writes an empty DEVICELIST element.
				if (devices != null)
					zip.AddEntry("DEVICELIST.XML", "<DEVICELIST>" + devices + "</DEVICELIST>");
				foreach (string entry in entries)
					zip.AddEntry(entry, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.ico")));
				zip.Save(path);
			}
			return path;
		}

		[Fact]
		public void Start_ListsInstalledDevices()
		{
			// With no driver folder at all the list is empty and the hint label shows.
			Run(new string[0], OnMain(f => Assert.True(Get<Label>(f, "lblNoDtmsAvailable").Visible)), Exit());

			string uc = Installed("PFUC18GSDtm", Device("A", "", "2024-05-01", "Id='p1' DeviceIcon='dev.ico'") + Device("B", "", "", "Id='p1' Active='false'"), "p1");
			// DeviceDescriptorList resolves the relative DeviceIcon against the list folder and
			// the package Id, so the icon must sit in p1.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.ico"), Path.Combine(uc, "p1", "dev.ico"));
			Installed("VARIKONT-L/PFVARIKONTLDTM", Device("C", "G", "2022-12-24", "Id='p2'"), "p2");
			Run(new string[0], OnMain(f =>
			{
				// B carries Active='false', so it shows unchecked; an empty VersionDate shows as
				// an empty column.
				Assert.Equal(new[] { "A|V||2024-05-01|True|True", "B|V|||False|False", "C|V|G|2022-12-24|True|False" }, Rows(f));
				Assert.False(Get<Label>(f, "lblNoDtmsAvailable").Visible);
				Assert.NotNull(Get<PictureBox>(f, "pictureBox1").Image);
			}), Exit());
		}

		[Fact]
		public void Import_InstallsPackagesInTheirDriverFolders()
		{
			string pf = Package("one.pfdef", Device("P", "", "2024-01-01", "DeviceIcon='p.ico' DtmName='My Dtm' DtmPath='PFMyDtm'"), "p.ico");
			string uc = Package("two.UCGSDEF", Device("U1", "G", "2024-01-01") + Device("U2", "G", "2024-01-01"));
			string vk = Package("three.vkdef", Device("K", "", ""));
			Installed("VARIKONT-L/PFVARIKONTLDTM", Device("L", "", "", "Id='p2'"), "p2");
			// One answer per package: each gives one message. Extension case is ignored, and the
			// import selects the last device added, K.
			Run(new string[0], Click("btImport"), Choose(pf, uc, vk), Answer(DialogResult.OK), Answer(DialogResult.OK), Answer(DialogResult.OK),
				OnMain(f => Assert.Equal("K", List(f).SelectedItems[0].Text)), Exit());
			// The two devices of group G in the second package give one group message instead of
			// two device messages.
			Assert.Equal(new[] { "The device 'P' was added.", "The device group 'G' was added.", "The device 'K' was added." }, m_Messages);
			// The package folder's name is made up by the import, so the test only checks that
			// exactly one was created.
			string package = Directory.GetDirectories(Path.Combine(Consts.DeviceListPath, "PFMyDtm")).Single();
			Assert.True(File.Exists(Path.Combine(package, "p.ico")));
			// The Id saved for P must equal the generated folder name, or a later delete would
			// miss the folder.
			Assert.Contains("Id=\"" + Path.GetFileName(package) + "\" DeviceName=\"P\"", File.ReadAllText(Path.Combine(Consts.DeviceListPath, "PFMyDtm", "DEVICELIST.XML")));
			// This package gives no DtmName or DtmPath, yet its devices are expected in a fixed
			// driver folder with a fixed DtmName.
			Assert.Contains("DtmName=\"UC-18GS Dtm\"", File.ReadAllText(Path.Combine(Consts.DeviceListPath, "PFUC18GSDtm", "DEVICELIST.XML")));
			Assert.Contains("DeviceName=\"K\"", File.ReadAllText(Path.Combine(Consts.DeviceListPath, "VARIKONT-L", "PFVARIKONTLDTM", "DEVICELIST.XML")));
			// A fresh run rereads all lists from disk, so this checks what was saved, next to the
			// installed device L.
			Run(new string[0], OnMain(f => Assert.Equal(new[] { "K|V|||True|False", "L|V|||True|False", "P|V||2024-01-01|True|True", "U1|V|G|2024-01-01|True|False", "U2|V|G|2024-01-01|True|False" }, Rows(f))), Exit());
		}

		[Fact]
		public void Import_AsksBeforeAnOlderPackageReplacesTheInstalledOne()
		{
			// P is installed dated 2024-01-01 in package folder old, and Q in q.
			string dir = Installed("PFMyDtm", Device("P", "", "2024-01-01", "Id='old' DtmName='D' DtmPath='PFMyDtm'") + Device("Q", "", "2024-01-01", "Id='q'"), "old", "q");
			string older = Package("older.pfdef", Device("P", "", "2023-01-01", "DtmName='D' DtmPath='PFMyDtm'"));
			// Each device of a package replaces its installed one, not only the first.
			string newer = Package("newer.pfdef", Device("P", "G", "2025-01-01", "DtmName='D' DtmPath='PFMyDtm'") + Device("Q", "G", "2025-01-01", "DtmName='D' DtmPath='PFMyDtm'"));
			// The older package makes the program ask; No keeps both the list and the folders
			// unchanged.
			Run(new string[0], Click("btImport"), Choose(older), Answer(DialogResult.No),
				OnMain(f =>
				{
					Assert.Equal(new[] { "P|V||2024-01-01|True|False", "Q|V||2024-01-01|True|False" }, Rows(f));
					Assert.Equal(new[] { "old", "q" }, Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(d => d));
					PerformClick(f, "btImport");
				}),
				Choose(older), Answer(DialogResult.Yes), Answer(DialogResult.OK),
				OnMain(f =>
				{
					// Yes replaces P with the 2023 version and deletes its old package folder,
					// while Q is untouched.
					Assert.Equal(new[] { "P|V||2023-01-01|True|False", "Q|V||2024-01-01|True|False" }, Rows(f));
					Assert.DoesNotContain("old", Directory.GetDirectories(dir).Select(Path.GetFileName));
					PerformClick(f, "btImport");
				}),
				Choose(newer), Answer(DialogResult.OK), OnMain(f => Assert.Equal(new[] { "P|V|G|2025-01-01|True|False", "Q|V|G|2025-01-01|True|False" }, Rows(f))), Exit());
			string ask = "The device 'P' is already installed in a newer version. Replace it anyway?";
			// Both tries with the older package ask; the newer package asks nothing, and because
			// both of its devices are in group G it reports one group update.
			Assert.Equal(new[] { ask, ask, "The device 'P' was updated.", "The device group 'G' was updated." }, m_Messages);
			// The newer package replaced both P and Q, so its one folder is all that remains.
			Assert.Single(Directory.GetDirectories(dir));
		}

		[Fact]
		public void Import_RejectsBrokenPackagesLeavingNothingBehind()
		{
			string[] packages =
			{
				Package("nolist.pfdef", null, "p.ico"),
				Package("empty.pfdef", ""),
				Package("nopath.pfdef", Device("P", "", "", "DtmName='D'")),
				Package("updir.pfdef", Device("P", "", "", "DtmName='D' DtmPath='..'")),
				Package("escape.pfdef", Device("P", "", "", "DtmName='D' DtmPath='PFMyDtm'"), "../x.txt"),
			};
			// One OK per package, since each broken package ends in its own failure message.
			Run(new string[0], Click("btImport"), Choose(packages), Answer(DialogResult.OK), Answer(DialogResult.OK), Answer(DialogResult.OK), Answer(DialogResult.OK), Answer(DialogResult.OK), Exit());
			// The missing DtmPath message carries no package name prefix, unlike the others.
			Assert.Equal(new[]
			{
				"nolist.pfdef invalid: File <DEVICELIST.XML> not found.",
				"empty.pfdef invalid: DEVICELIST.XML is empty.",
				"The mandatory DEVICE attribute DtmPath is missing.",
				"updir.pfdef invalid: DtmPath or Id leads outside the device list folder.",
				"escape.pfdef invalid: File <../x.txt> leads outside the device folder.",
			}.Select(m => "The import failed:\n" + m), m_Messages);
			// No broken package got far enough to create even the DTMs folder.
			Assert.False(Directory.Exists(Consts.DeviceListPath));
			// The "../x.txt" entry was never extracted next to the packages.
			Assert.False(File.Exists(Path.Combine(m_Dir, "x.txt")));
		}

		[Fact]
		public void Delete_RemovesDevicesAndGroupsAfterAsking()
		{
			// B and C share package p2, so deleting one deletes the other.
			string uc = Installed("PFUC18GSDtm", Device("A", "", "", "Id='p1'") + Device("B", "G", "", "Id='p2'") + Device("C", "G", "", "Id='p2'"), "p1", "p2");
			string vk = Installed("VARIKONT-L/PFVARIKONTLDTM", Device("D", "", "", "Id='p3'"), "p3");
			// No keeps all four devices.
			Run(new string[0], OnMain(f => { Select(f, "A"); PerformClick(f, "btDelete"); }), Answer(DialogResult.No),
				OnMain(f =>
				{
					Assert.Equal(4, List(f).Items.Count);
					// Two selected devices give the generic question rather than one naming a
					// device.
					Select(f, "A", "D");
					PerformClick(f, "btDelete");
				}),
				Answer(DialogResult.Yes),
				OnMain(f =>
				{
					Assert.Equal(new[] { "B|V|G||True|False", "C|V|G||True|False" }, Rows(f));
					// A's package folder is gone, and with it A's entry in the saved list.
					Assert.Equal(new[] { "p2" }, Directory.GetDirectories(uc).Select(Path.GetFileName));
					Assert.DoesNotContain("\"A\"", File.ReadAllText(Path.Combine(uc, "DEVICELIST.XML")));
					// D was the only device of its driver, so the whole driver folder goes.
					Assert.False(Directory.Exists(vk));
					// B belongs to group G, so the question names the group and C goes with it.
					Select(f, "B");
					PerformClick(f, "btDelete");
				}),
				Answer(DialogResult.Yes), OnMain(f => Assert.True(Get<Label>(f, "lblNoDtmsAvailable").Visible)), Exit());
			Assert.Equal(new[] { "Delete the device 'A'?", "Delete the selected devices and groups?", "Delete the device group 'G' with all its devices?" }, m_Messages);
			// With its last device gone the driver folder is removed as well.
			Assert.False(Directory.Exists(uc));
		}

		[Fact]
		public void CheckBox_SwitchesADeviceOffForGood()
		{
			string uc = Installed("PFUC18GSDtm", Device("A", "", "", "Id='p1'"), "p1");
			Run(new string[0], OnMain(f => List(f).Items[0].Checked = false), Exit());
			// Unchecking saves at once, without Exit doing anything more.
			Assert.Contains("Active=\"false\"", File.ReadAllText(Path.Combine(uc, "DEVICELIST.XML")));
			// A second run reads the saved state back as an unchecked row.
			Run(new string[0], OnMain(f => Assert.False(List(f).Items[0].Checked)), Exit());
		}

		[Fact]
		public void CheckBoxAndDelete_ReportWhatFails()
		{
			string uc = Installed("PFUC18GSDtm", Device("A", "", "", "Id='p1'"), "p1");
			Run(new string[0],
				OnMain(f =>
				{
					// A folder in place of DEVICELIST.XML can be neither written nor deleted.
					File.Delete(Path.Combine(uc, "DEVICELIST.XML"));
					Directory.CreateDirectory(Path.Combine(uc, "DEVICELIST.XML"));
					// Saving the new state fails, giving message 0; message 1 is the delete
					// question.
					List(f).Items[0].Checked = false;
				}),
				Answer(DialogResult.OK), OnMain(f => PerformClick(f, "btDelete")), Answer(DialogResult.Yes), Answer(DialogResult.OK), Exit());
			Assert.StartsWith("The state of the device could not be changed:", m_Messages[0]);
			Assert.StartsWith("Deleting failed:", m_Messages[2]);
			// The package folder is deleted before the list is saved, so it is gone even though
			// saving failed.
			Assert.False(Directory.Exists(Path.Combine(uc, "p1")));
		}

		[Fact]
		public void Options_SwitchesTheLanguageForGood()
		{
			Installed("PFUC18GSDtm", Device("A", "", "", "Id='p1'"), "p1");
			Run(new string[0], Click("mnOptions"), Pick("German", "btOk"),
				OnMain(f =>
				{
					// The window's title, a button, a list column and a menu item all switch to
					// German at once.
					Assert.Equal(new[] { "DTM-Geräteauswahl", "Importieren", "Gerät", "&Beenden" }, new[] { f.Text, Get<Button>(f, "btImport").Text, List(f).Columns[0].Text, Get<ToolStripMenuItem>(f, "mnExit").Text });
					PerformClick(f, "btDelete");
				}),
				Answer(DialogResult.No), Exit());
			// OK also stores the choice in the registry, so the next start opens in German.
			Assert.Equal("German", RegistryHelper.GetRegValue(Registry.CurrentUser, REG_KEY, "", "Language"));
			Run(new string[0], Click("mnOptions"), Pick("English", "btCancel"),
				OnMain(f =>
				{
					// Cancel left the language German.
					Assert.Equal("Importieren", Get<Button>(f, "btImport").Text);
					PerformClick(f, "mnOptions");
				}),
				Pick("English", "btOk"), OnMain(f => Assert.Equal("Import", Get<Button>(f, "btImport").Text)), Exit());
			// A message shown while German is selected uses the German text.
			Assert.Equal(new[] { "Das Gerät 'A' löschen?" }, m_Messages);
			Assert.Equal("English", RegistryHelper.GetRegValue(Registry.CurrentUser, REG_KEY, "", "Language"));
		}

		[Fact]
		public void About_ShowsNameVersionAndLogo()
		{
			// The About dialog is opened from the menu and closed with its OK button.
			Run(new string[0], Click("mnAbout"), new Step("frmAbout", f =>
			{
				Assert.Equal("DTM Device Selector", Get<Label>(f, "lblName").Text);
				Assert.Equal("Version " + typeof(Program).Assembly.GetName().Version, Get<Label>(f, "lblVersion").Text);
				Assert.NotNull(Get<PictureBox>(f, "pictureBox1").Image);
				PerformClick(f, "btOk");
			}), Exit());
		}

		[Fact]
		public void Exit_ShowsTheUpdateHintOnlyWithTheSwitch()
		{
			// The switch is matched without regard to case, and closing the main window by any
			// route shows the hint.
			Run(new[] { "/UpdateHint" }, Exit(), Answer(DialogResult.OK));
			Run(new[] { "/updatehint" }, OnMain(f => f.Close()), Answer(DialogResult.OK));
			Run(new string[0], Exit());
			// The run without the switch adds no hint, so exactly two are recorded.
			Assert.Equal(2, m_Messages.Count(m => m.StartsWith("The frame application shows the changes only after")));
		}
	}
}
