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
		private const string REG_KEY = "Software\\Dordevel+Quadalio\\FS Soft\\GardeLor";
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "DeviceSelectorTests-" + Guid.NewGuid());
		private readonly string m_SavedLanguage = RegistryHelper.GetRegValue(Registry.CurrentUser, REG_KEY, "", "Language");
		private readonly List<string> m_Messages = new List<string>();

		public DeviceSelectorTests()
		{
			Directory.CreateDirectory(m_Dir);
			Consts.DeviceListPath = Path.Combine(m_Dir, "DTMs");
			RegistryHelper.SetRegValue(Registry.CurrentUser, REG_KEY, "", "Language", "English");
		}

		public void Dispose()
		{
			RegistryHelper.SetRegValue(Registry.CurrentUser, REG_KEY, "", "Language", m_SavedLanguage ?? "English");
			Directory.Delete(m_Dir, true);
		}

		/// <summary>Runs Program.Main; each step waits until the top window has its type, so a step
		/// runs inside the dialog that the step before opened. A run that hangs is closed and fails.</summary>
		private void Run(string[] args, params Step[] steps)
		{
			int next = 0, ticks = 0;
			Exception error = null;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					if (Application.OpenForms.Count == 0)
						return;
					Form top = Application.OpenForms[Application.OpenForms.Count - 1];
					if (error != null || ++ticks > 400)
					{
						error = error ?? new TimeoutException("Step " + next + " found " + top.GetType().Name);
						top.Close();
					}
					else if (next < steps.Length && top.GetType().Name == steps[next].Item1)
					{
						try { steps[next++].Item2(top); }
						catch (Exception ex) { error = ex; }
					}
				};
				timer.Start();
				Program.Main(args);
			}
			if (error != null)
				throw new Exception("run failed", error);
			Assert.Equal(steps.Length, next);
		}

		private static Step OnMain(Action<Form> act) { return Tuple.Create("frmMain", act); }
		private static Step Click(string name) { return OnMain(f => PerformClick(f, name)); }
		private static Step Exit() { return Click("mnExit"); }

		private static void PerformClick(Form f, string name)
		{
			object control = Get<object>(f, name);
			(control as ToolStripItem)?.PerformClick();
			(control as IButtonControl)?.PerformClick();
		}

		/// <summary>The window's field <paramref name="name"/>.</summary>
		private static T Get<T>(Form f, string name)
		{
			return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		/// <summary>Records the text of the message box on top and answers it.</summary>
		private Step Answer(DialogResult result)
		{
			return Tuple.Create<string, Action<Form>>("MessageBoxForm", f =>
			{
				m_Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
				f.DialogResult = result;
			});
		}

		/// <summary>Picks files in the open file dialog on top.</summary>
		private static Step Choose(params string[] files)
		{
			return Tuple.Create<string, Action<Form>>("DialogForm", f =>
			{
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = "\"" + String.Join("\" \"", files) + "\"";
				f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			});
		}

		private static ListView List(Form f) { return Get<ListView>(f, "lsvList"); }

		private static void Select(Form f, string device)
		{
			foreach (ListViewItem item in List(f).Items)
				item.Selected = item.Text == device;
		}

		/// <summary>Each row as "name|vendor|group|date|checked|has icon", ordered by name.</summary>
		private static string[] Rows(Form f)
		{
			return List(f).Items.Cast<ListViewItem>().OrderBy(i => i.Text).Select(i => String.Join("|", i.Text, i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text, i.Checked, !String.IsNullOrEmpty(i.ImageKey))).ToArray();
		}

		private static string Device(string name, string group, string date, string more = "")
		{
			return "<DEVICE DeviceName='" + name + "' Vendor='V' Group='" + group + "' VersionDate='" + date + "' " + more + "/>";
		}

		/// <summary>Writes the DEVICELIST.XML of an installed driver and the folder of each package named.</summary>
		private static string Installed(string dtmPath, string devices, params string[] ids)
		{
			string dir = Path.Combine(Consts.DeviceListPath, dtmPath);
			foreach (string id in ids)
				Directory.CreateDirectory(Path.Combine(dir, id));
			File.WriteAllText(Path.Combine(dir, "DEVICELIST.XML"), "<DEVICELIST>" + devices + "</DEVICELIST>");
			return dir;
		}

		/// <summary>Writes a package with the devices given (none: no DEVICELIST.XML) and the entries named, each an icon.</summary>
		private string Package(string name, string devices, params string[] entries)
		{
			string path = Path.Combine(m_Dir, name);
			using (ZipFile zip = new ZipFile())
			{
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
			Run(new string[0], OnMain(f => Assert.True(Get<Label>(f, "lblNoDtmsAvailable").Visible)), Exit());

			string uc = Installed("PFUC18GSDtm", Device("A", "", "2024-05-01", "Id='p1' DeviceIcon='dev.ico'") + Device("B", "", "", "Id='p1' Active='false'"), "p1");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.ico"), Path.Combine(uc, "p1", "dev.ico"));
			Installed("VARIKONT-L/PFVARIKONTLDTM", Device("C", "G", "2022-12-24", "Id='p2'"), "p2");
			Run(new string[0], OnMain(f =>
			{
				Assert.Equal(new[] { "A|V||2024-05-01|True|True", "B|V|||False|False", "C|V|G|2022-12-24|True|False" }, Rows(f));
				Assert.False(Get<Label>(f, "lblNoDtmsAvailable").Visible);
				Assert.NotNull(Get<PictureBox>(f, "pictureBox1").Image);
			}), Exit());
		}
	}
}
