using System;
using System.IO;

namespace SELBERO.DeviceSelector.Classes.General
{
	/// <summary>Fixed values of the DeviceSelector.</summary>
	public static class Consts
	{
		/// <summary>Folder with a subfolder per DTM driver, each holding its DEVICELIST.XML and a
		/// subfolder per installed package.</summary>
		public static string DeviceListPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SELBERO", "DeviceSelector", "DTMs");
	}
}
