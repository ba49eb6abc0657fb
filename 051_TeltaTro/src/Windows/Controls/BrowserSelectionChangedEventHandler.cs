using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for BrowserSelectionChangedEventHandler.
	/// </summary>
	public delegate void BrowserSelectionChangedEventHandler(Object sender, BrowserSelectionChangedEventArgs e);
}
