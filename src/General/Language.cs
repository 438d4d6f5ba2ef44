/*
 * Holds every translatable text of the program in a static table, each key mapping to one string
 * per language in the order of Names, and remembers which language is selected.
 * ControlLanguageHelper looks up a window's texts by "form" or "form.control" keys and list
 * columns by "form.list.index", and Msg looks up a message by its enumText name and fills {0} with
 * String.Format. A key missing from the table yields null, which leaves a control's designed text
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace SELBERO.DeviceSelector.General
{
	/// <summary>The program's languages and its texts in each of them.</summary>
	public class Language
	{
		/// <summary>Names of the languages, in the order of the texts.</summary>
		public static readonly string[] Names = { "English", "German" };

		/// <summary>Texts by key: a message by its enumText name, a window's text as "form" or "form.control".</summary>
		private static readonly Dictionary<string, string[]> s_Texts = new Dictionary<string, string[]>
		{
			{ "MSG_DEVICE_ADDED", new[] { "The device '{0}' was added.", "Das Gerät '{0}' wurde hinzugefügt." } },
			{ "MSG_DEVICE_UPDATED", new[] { "The device '{0}' was updated.", "Das Gerät '{0}' wurde aktualisiert." } },
			{ "MSG_GROUP_ADDED", new[] { "The device group '{0}' was added.", "Die Gerätegruppe '{0}' wurde hinzugefügt." } },
			{ "MSG_GROUP_UPDATED", new[] { "The device group '{0}' was updated.", "Die Gerätegruppe '{0}' wurde aktualisiert." } },
			{ "MSG_DEVICE_ALREADY_INSTALLED", new[] { "The device '{0}' is already installed in a newer version. Replace it anyway?", "Das Gerät '{0}' ist bereits in einer neueren Version installiert. Trotzdem ersetzen?" } },
			{ "MSG_IMPORT_FAILED", new[] { "The import failed:\n{0}", "Der Import ist fehlgeschlagen:\n{0}" } },
			{ "MSG_DELETE_DEVICE", new[] { "Delete the device '{0}'?", "Das Gerät '{0}' löschen?" } },
			{ "MSG_DELETE_GROUP", new[] { "Delete the device group '{0}' with all its devices?", "Die Gerätegruppe '{0}' mit allen Geräten löschen?" } },
			{ "MSG_DELETE_SELECTED_GROUPS", new[] { "Delete the selected devices and groups?", "Die ausgewählten Geräte und Gruppen löschen?" } },
			{ "MSG_DELETE_FAILED", new[] { "Deleting failed:\n{0}", "Das Löschen ist fehlgeschlagen:\n{0}" } },
			{ "MSG_CHANGESTATE_FAILED", new[] { "The state of the device could not be changed:\n{0}", "Der Zustand des Geräts konnte nicht geändert werden:\n{0}" } },
			{ "MSG_FRAME_HINT", new[] { "The frame application shows the changes only after it has updated its device catalogue.", "Die Rahmenapplikation zeigt die Änderungen erst, nachdem sie ihren Gerätekatalog aktualisiert hat." } },
			{ "frmMain", new[] { "DTM Device Selector", "DTM-Geräteauswahl" } },
			{ "frmMain.lblTitle", new[] { "DTM Device Selector", "DTM-Geräteauswahl" } },
			{ "frmMain.btImport", new[] { "Import", "Importieren" } },
			{ "frmMain.btDelete", new[] { "Delete", "Löschen" } },
			{ "frmMain.lblNoDtmsAvailable", new[] { "Currently there are no devices available. Use the Import button for loading a new device description file.", "Zurzeit sind keine Geräte vorhanden. Laden Sie mit Importieren eine neue Gerätebeschreibungsdatei." } },
			{ "frmMain.lblExpain", new[] { "The list shows the DTM device descriptions installed for the frame application.\n\nImport loads device description files (.pfdef, .ucgsdef, .vkdef). Delete removes the selected devices or groups.\n\nA device without a check mark is switched off.", "Die Liste zeigt die für die Rahmenapplikation installierten DTM-Gerätebeschreibungen.\n\nImportieren lädt Gerätebeschreibungsdateien (.pfdef, .ucgsdef, .vkdef). Löschen entfernt die ausgewählten Geräte oder Gruppen.\n\nEin Gerät ohne Haken ist ausgeschaltet." } },
			{ "frmMain.mnFile", new[] { "&File", "&Datei" } },
			{ "frmMain.mnExit", new[] { "&Exit", "&Beenden" } },
			{ "frmMain.mnOptions", new[] { "&Options", "&Optionen" } },
			{ "frmMain.mnHelp", new[] { "Help", "Hilfe" } },
			{ "frmMain.mnAbout", new[] { "&About", "&Info" } },
			{ "frmMain.lsvList.0", new[] { "Device", "Gerät" } },
			{ "frmMain.lsvList.1", new[] { "Vendor", "Hersteller" } },
			{ "frmMain.lsvList.2", new[] { "Group", "Gruppe" } },
			{ "frmMain.lsvList.3", new[] { "Versiondate", "Versionsdatum" } },
			{ "frmOptions", new[] { "Options", "Optionen" } },
			{ "frmOptions.lblLanguage", new[] { "Language:", "Sprache:" } },
			{ "frmOptions.btCancel", new[] { "Cancel", "Abbrechen" } },
			{ "frmAbout", new[] { "About", "Info" } },
			{ "frmAbout.lblName", new[] { "DTM Device Selector", "DTM-Geräteauswahl" } },
		};

		/// <summary>Constructor</summary>
		/// <param name="name">Name of the language to select; an unknown name or null selects English</param>
		public Language(string name)
		{
			// Array.IndexOf returns -1 for a name not in Names, including null, and Math.Max turns
			// that into 0. So "German" gives 1, while "French" or a missing registry value gives
			// 0, which is English. The match is exact and case-sensitive, so "german" also selects
			// English.
			SelectedIndex = Math.Max(0, Array.IndexOf(Names, name));
		}

		/// <summary>Index of the selected language in Names.</summary>
		public int SelectedIndex { get; set; }

		/// <summary>Name of the selected language.</summary>
		public string SelectedName { get { return Names[SelectedIndex]; } }

		/// <summary>The text of <paramref name="key"/> in the selected language, or null.</summary>
		public string GetText(string key)
		{
			string[] texts;
			// The selected index picks one entry of the key's array, e.g. "frmMain.btImport" with
			// index 1 gives "Importieren". The SelectedIndex setter checks nothing, so it must
			// stay between 0 and Names.Length - 1; every array here has exactly as many entries as
			// Names, two. An unknown key returns null rather than throwing.
			return s_Texts.TryGetValue(key, out texts) ? texts[SelectedIndex] : null;
		}
	}
}
