using System;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Enables client to perform Clipboard operations such as Copy,
	/// and indicate whether the current selection can be copied.
	/// </summary>

	public interface IBrowserClipboard
	{
		/// <summary>
		/// Copies the current selection to the clipboard.
		/// </summary>
		void Copy();

		/// <summary>
		/// If a selection that can be copied.
		/// </summary>
		bool CanCopy{get;}

		/// <summary>
		/// Event fired when the CanCopy property changes.
		/// </summary>
		event EventHandler CanCopyChanged;
	}
}
