using System;
using System.IO;

namespace SELBERO.DeviceSelector.Classes.General
{
	/// <summary>One device of a DEVICELIST.XML.</summary>
	public class DeviceDescriptor
	{
		private string m_DtmPath = "";

		/// <summary>Id of the package that installed the device, the name of its folder.</summary>
		public string Id { get; set; }
		public string DeviceName { get; set; }
		public string Vendor { get; set; }
		public string Group { get; set; }
		/// <summary>Path of the device's icon file, or "".</summary>
		public string DeviceIcon { get; set; }
		public string DtmName { get; set; }
		public bool Active { get; set; }
		public DateTime? VersionDate { get; set; }

		/// <summary>Folder of the DTM driver below Consts.DeviceListPath. Either separator is taken.</summary>
		public string DtmPath
		{
			get { return m_DtmPath; }
			set { m_DtmPath = value.Replace('\\', Path.DirectorySeparatorChar); }
		}
	}
}
