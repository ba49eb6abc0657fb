using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the event raised when the hidden state of rows or columns changes
	/// </summary>
	public delegate void BrowserHiddenChangedEventHandler(Object sender, BrowserHiddenChangedEventArgs e);
}
