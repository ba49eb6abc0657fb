using System;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Exception raised when the styles of a theme can't be written to a file.
	/// </summary>
	public class PersistThemeStyleException : System.ApplicationException
	{
		/// <summary>
		/// Constructor taking a message
		/// </summary>
		/// <param name="message">The message to display to the user</param>
		public PersistThemeStyleException(string message)
			: base(message)
		{
		}
	}
}
