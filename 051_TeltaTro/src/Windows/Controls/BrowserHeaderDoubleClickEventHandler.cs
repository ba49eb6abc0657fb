using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the event raised when a browser header is double clicked.
	/// </summary>
	public delegate void BrowserHeaderDoubleClickEventHandler(Object sender, BrowserHeaderDoubleClickEventArgs e);
}
