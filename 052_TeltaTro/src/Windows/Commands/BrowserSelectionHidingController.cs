using System;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;

using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// The abstract base BrowserSelectionHidingController class. This class serves as the
	/// base class of all controller classes that need to change the visibility of
	/// the command's initiating event source based on a certain condition.
	/// </summary>
	public abstract class BrowserSelectionHidingController : CommandController {
		private IBrowserDocumentView _view;
		private IWindowManager _windowManager;

		#region Constructor and Destructor

		/// <summary>
		/// Construct a BrowserSelectionHidingController.
		/// </summary>
		/// <param name="windowManager">The instance of the DefaultWindowManager class; we
		///                             need this to get the active ActiveDocumentViewChanged
		///                             event.</param>
		/// <param name="command">The command that will be initiated by this controller.</param>
		/// <param name="initiatingEventSource">The event source that will initiate the command.</param>
		public BrowserSelectionHidingController(IWindowManager windowManager, ICommand command, object initiatingEventSource)
			: base(command, initiatingEventSource) {
			_windowManager = windowManager;

			_windowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			UpdateView();
		}

		#endregion

		#region Private event handlers
		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e) {
			UpdateView();
		}

		/// <summary>
		/// Detaches from the previous view before attaching to the new one, so a view that is no
		/// longer active never keeps this controller alive or triggers it.
		/// </summary>
		private void UpdateView() {
			if (_view != null) {
				_view.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			}

			// Get the active BrowserDocumentView
			_view = _windowManager.ActiveDocumentView as IBrowserDocumentView;

			if (_view != null) {
				// Register with browser selection changed event
				_view.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			}

			// Visibility is recomputed on every active view change, including a change to a
			// non-grid view, where the view is null.
			Controller.SetBoolProperty(InitiatingEventSource, "Visible", Visible);
		}

		#endregion

		#region Protected methods and properties

		/// <summary>
		/// Gets the visibility of the command's event source.
		/// </summary>
		protected abstract bool Visible {
			get;
		}

		/// <summary>
		/// Return the current IBrowserDocumentView instance.
		/// </summary>
		protected IBrowserDocumentView BrowserDocumentView {
			get {
				return _view;
			}
		}

		/// <summary>
		/// Method fired when the BrowserControl Selection changes.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Information about the event.</param>
		private void BrowserControl_Selection_Changed(object sender, BrowserSelectionChangedEventArgs e) {
			// Visibility also follows selection changes within the same view.
			Controller.SetBoolProperty(InitiatingEventSource, "Visible", Visible);
		}

		#endregion
	}
}
