/*
 * Singleton command that shows a docked options panel for the active browser view and keeps that
 * panel pointed at whichever view is active. The constructor subscribes to the window manager's
 * active-view change. Each change refreshes the cached view, retargets the form if it already
 * exists, and enables the command only when the active view is a browser view. Execute creates and
 * registers the form on first use, docks it on the right if it is not already docked, then binds
 * the current view, makes the form visible and activates it.
 */
using System;
using System.Drawing.Text;
using TeltaTro.Windows.Forms;

using TeltaTro.Browser.Windows.Application;

using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;

using TeltaTro.L10N;
using ResourceManager = TeltaTro.Browser.Windows.Application.ResourceManager;


namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// This command is used to display BrowserOptionsFloatingForm.
	/// </summary>
	public class DisplayBrowserOptionsCommand : CommandBase, IDisposable {
		private BrowserOptionsFloatingForm _browserOptionsFloatingForm;
		/// <summary>
		/// Null until the first active-view change, and null again whenever the active view is not
		/// a browser view.
		/// </summary>
		private IBrowserDocumentView _browserDocumentView = null;																		

		/// <summary>
		/// A singleton instance.
		/// </summary>
		public static readonly DisplayBrowserOptionsCommand Instance = new DisplayBrowserOptionsCommand();

		private DisplayBrowserOptionsCommand()
			: base(false) {
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		#region IDispose

		/// <summary>
		/// Detaches the singleton from the window manager; after this the cached view and enabled
		/// state stop following the active view.
		/// </summary>
		public void Dispose() {
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		#endregion


		#region Command Implementation

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute() {
			// The form is created once per command instance and reused, so later calls only
			// rebind, reshow and activate it.
			if (_browserOptionsFloatingForm == null) {
				_browserOptionsFloatingForm = new BrowserOptionsFloatingForm();
				WindowManager.RegisterFloatingForm(_browserOptionsFloatingForm);
				_browserOptionsFloatingForm.DockProperties.Text = _browserOptionsFloatingForm.Text;
				if (!_browserOptionsFloatingForm.DockProperties.Docked) {
					// Docks with a width equal to the form's current client width.
					_browserOptionsFloatingForm.DockProperties.Dock(DockingStyle.Right, 
					                                                _browserOptionsFloatingForm.ClientSize.Width, 
					                                                null);
				}		
			}
			// Rebinds on every Execute as well, so the form shows the view cached at the last
			// active-view change.
			_browserOptionsFloatingForm.BrowserDocumentView = _browserDocumentView;
			if (!_browserOptionsFloatingForm.DockProperties.Visible) {
				_browserOptionsFloatingForm.DockProperties.Visible = true;
			}
			_browserOptionsFloatingForm.DockProperties.Activate();
			SetUndoStatus(UndoStatus.NotUndoable);
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e) {
			_browserDocumentView = WindowManager.ActiveDocumentView as IBrowserDocumentView;
			if (_browserOptionsFloatingForm != null) {
				_browserOptionsFloatingForm.BrowserDocumentView = _browserDocumentView;
			}

			SetEnabled(_browserDocumentView != null);
		}

		#endregion
	}
}
