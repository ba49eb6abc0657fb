using TeltaTro.Windows.Framework;

using TeltaTro.Browser.Windows;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// Controller class that controls the visibility of the initiating event source depending
	/// on whether rows or columns are selected.
	/// </summary>
	public class BrowserRowColumnSelectionHidingController : BrowserSelectionHidingController {

		public BrowserRowColumnSelectionHidingController(IWindowManager windowManager, ICommand command, object initiatingEventSource)
			: base(windowManager, command, initiatingEventSource) {
		}

		protected override bool Visible {
			get {
				// True when any row or column is selected and a grid view is active.
				return BrowserDocumentView != null && (BrowserDocumentView.BrowserControl.Selection.SelectedRows.Length > 0 || BrowserDocumentView.BrowserControl.Selection.SelectedColumns.Length > 0);
			}
		}
	}
}
