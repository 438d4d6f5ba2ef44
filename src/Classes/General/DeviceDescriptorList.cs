using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace SELBERO.DeviceSelector.Classes.General
{
	/// <summary>The devices of one DEVICELIST.XML.</summary>
	public class DeviceDescriptorList
	{
		private const string FILE_NAME = "DEVICELIST.XML";
		private const string DATE_FORMAT = "yyyy-MM-dd";

		private List<DeviceDescriptor> m_List = new List<DeviceDescriptor>();

		/// <summary>Folder that holds the DEVICELIST.XML.</summary>
		public string DeviceListDir { get; set; }

		/// <summary>Number of devices.</summary>
		public int Count { get { return m_List.Count; } }

		/// <summary>Constructor of an empty list.</summary>
		public DeviceDescriptorList()
		{
		}

		/// <summary>Reads <paramref name="dir"/>\DEVICELIST.XML.</summary>
		/// <param name="dir">Folder of the file</param>
		/// <param name="id">Id given to every device read, or "" to keep the Ids of the file</param>
		public DeviceDescriptorList(string dir, string id)
		{
			DeviceListDir = dir;
			foreach (XElement e in XDocument.Load(Path.Combine(dir, FILE_NAME)).Root.Elements("DEVICE"))
			{
				DeviceDescriptor d = new DeviceDescriptor();
				d.Id = String.IsNullOrEmpty(id) ? Attr(e, "Id") : id;
				d.DeviceName = Attr(e, "DeviceName");
				d.Vendor = Attr(e, "Vendor");
				d.Group = Attr(e, "Group");
				d.DtmName = Attr(e, "DtmName");
				d.DtmPath = Attr(e, "DtmPath");
				d.Active = String.Compare(Attr(e, "Active"), "false", true) != 0;
				string date = Attr(e, "VersionDate");
				if (date != "")
					d.VersionDate = DateTime.ParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture);
				// A relative icon path lies in the package's folder.
				d.DeviceIcon = Attr(e, "DeviceIcon");
				if (d.DeviceIcon != "")
					d.DeviceIcon = Path.Combine(dir, d.Id, d.DeviceIcon);
				m_List.Add(d);
			}
		}

		private static string Attr(XElement e, string name)
		{
			XAttribute a = e.Attribute(name);
			return a == null ? "" : a.Value;
		}

		/// <summary>All devices of the list.</summary>
		public DeviceDescriptor[] GetDeviceDescriptionList()
		{
			return m_List.ToArray();
		}

		/// <summary>The device named <paramref name="name"/>, or null.</summary>
		public DeviceDescriptor GetDescriptionByName(string name)
		{
			return m_List.Find(d => d.DeviceName == name);
		}

		/// <summary>Adds a device.</summary>
		public void AddEntry(DeviceDescriptor desc)
		{
			m_List.Add(desc);
		}

		/// <summary>Deletes the package folder of <paramref name="desc"/>, then removes it and every
		/// device of its package from the list. Throws, keeping the entries, when the folder can't
		/// be deleted.</summary>
		public void DeleteEntry(DeviceDescriptor desc)
		{
			// A device without Id has no package folder of its own.
			if (String.IsNullOrEmpty(desc.Id))
			{
				m_List.Remove(desc);
				return;
			}
			string packageDir = Path.Combine(DeviceListDir, desc.Id);
			if (Directory.Exists(packageDir))
				Directory.Delete(packageDir, true);
			m_List.RemoveAll(d => d.Id == desc.Id);
		}

		/// <summary>Writes the list to DeviceListDir\DEVICELIST.XML.</summary>
		public void SaveDeviceList()
		{
			XElement root = new XElement("DEVICELIST");
			foreach (DeviceDescriptor d in m_List)
			{
				root.Add(new XElement("DEVICE",
					new XAttribute("Id", d.Id),
					new XAttribute("DeviceName", d.DeviceName),
					new XAttribute("Vendor", d.Vendor),
					new XAttribute("Group", d.Group),
					new XAttribute("VersionDate", d.VersionDate.HasValue ? d.VersionDate.Value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture) : ""),
					new XAttribute("DeviceIcon", d.DeviceIcon),
					new XAttribute("Active", d.Active),
					new XAttribute("DtmName", d.DtmName),
					new XAttribute("DtmPath", d.DtmPath)));
			}
			new XDocument(root).Save(Path.Combine(DeviceListDir, FILE_NAME));
		}
	}
}
