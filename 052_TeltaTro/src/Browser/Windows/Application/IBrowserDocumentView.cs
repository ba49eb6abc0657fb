using System;
using BrowserControl = TeltaTro.Windows.Controls.BrowserControl;


namespace TeltaTro.Browser.Windows.Application
{
	/// <summary>
	/// This interface must be implemented by any document that wants to show up correctly
	/// in the NT. This includes the name of the document, the list of views that may be
	/// shown (eg Map/Gobal/Browser for MIW), etc. This interface is based upon the
	/// ITeltaTroForm in MIW.
	/// </summary>
	public interface IBrowserDocumentView : TeltaTro.Windows.Framework.IDocumentView
	{
		/// <summary>
		/// Gets the name of the document.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Gets the view displayed in this window.
		/// </summary>
		BrowserControl BrowserControl { get; }

		/// <summary>
		/// Returns true if the view is synchronized with another view.
		/// This is always false for non-MIW documents.
		/// </summary>
		bool SynchronizeSelection { get; set; }

        /// <summary>
        /// Raised after the SynchronizeSelection property has been updated.
        /// </summary>
        event EventHandler SynchronizeSelectionChanged;

		/// <summary>
		/// Returns the table currently shown in this window's grid; callers that act on the
		/// selection should read it here instead of assuming a fixed table.
		/// </summary>
		TeltaTro.Data.Table CurrentView { get; }

	}
}
