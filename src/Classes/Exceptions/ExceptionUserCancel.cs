using System;

namespace SELBERO.DeviceSelector.Classes.Exceptions
{
	/// <summary>Thrown when the user cancels a step, so that it ends without an error message.</summary>
	public class ExceptionUserCancel : Exception
	{
		/// <summary>Constructor</summary>
		public ExceptionUserCancel() : base("Cancelled by the user.")
		{
		}
	}
}
