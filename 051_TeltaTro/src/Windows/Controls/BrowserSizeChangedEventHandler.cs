using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for BrowserSizeChangedEventHandler.
	/// </summary>
	public delegate void BrowserSizeChangedEventHandler(Object sender, BrowserSizeChangedEventArgs e);
}
