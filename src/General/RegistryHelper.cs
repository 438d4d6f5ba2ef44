using Microsoft.Win32;

namespace SELBERO.DeviceSelector.General
{
	/// <summary>Reads and writes values of the registry.</summary>
	public static class RegistryHelper
	{
		private static string KeyPath(string key, string subKey)
		{
			return string.IsNullOrEmpty(subKey) ? key : key + "\\" + subKey;
		}

		/// <summary>Writes <paramref name="value"/> as <paramref name="name"/> of root\key\subKey, creating the key.</summary>
		public static void SetRegValue(RegistryKey root, string key, string subKey, string name, object value)
		{
			using (RegistryKey k = root.CreateSubKey(KeyPath(key, subKey)))
				k.SetValue(name, value);
		}

		/// <summary>The string <paramref name="name"/> of root\key\subKey, or null where there is none.</summary>
		public static string GetRegValue(RegistryKey root, string key, string subKey, string name)
		{
			using (RegistryKey k = root.OpenSubKey(KeyPath(key, subKey)))
				return k == null ? null : k.GetValue(name) as string;
		}
	}
}
