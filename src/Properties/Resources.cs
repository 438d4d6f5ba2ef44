using System.Drawing;
using System.Resources;

namespace SELBERO.DeviceSelector.Properties
{
	/// <summary>The program's resources, from Resources.resx.</summary>
	internal static class Resources
	{
		private static readonly ResourceManager s_ResourceManager = new ResourceManager(typeof(Resources));

		/// <summary>The logo in the header of the windows.</summary>
		internal static Bitmap Headerlogo
		{
			get { return (Bitmap)s_ResourceManager.GetObject("Headerlogo"); }
		}
	}
}
