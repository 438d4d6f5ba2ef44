using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SELBERO.DeviceSelector.Classes.General
{
	/// <summary>Access rights of files and folders.</summary>
	public static class ToolFunctionsFile
	{
		/// <summary>Gives every user full control of the folder and of what it holds. Where the
		/// platform has no ACLs the rights stay as they are.</summary>
		public static void DirectoryAllowAllAccess(string path)
		{
			try
			{
				DirectorySecurity security = Directory.GetAccessControl(path);
				security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
					InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
				Directory.SetAccessControl(path, security);
			}
			catch (PlatformNotSupportedException) { }
		}

		/// <summary>Gives every user full control of the file. Where the platform has no ACLs the
		/// rights stay as they are.</summary>
		public static void FileAllowAllAccess(string path)
		{
			try
			{
				FileSecurity security = File.GetAccessControl(path);
				security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow));
				File.SetAccessControl(path, security);
			}
			catch (PlatformNotSupportedException) { }
		}
	}
}
