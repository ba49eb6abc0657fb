using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the event raised when a browser column is moved
	/// </summary>
	public delegate void BrowserColumnsMovedEventHandler(Object sender, BrowserColumnsMovedEventArgs e);
}
