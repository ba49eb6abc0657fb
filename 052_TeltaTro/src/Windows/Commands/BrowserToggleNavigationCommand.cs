/*
 * Tracks the active browser view's control and keeps Checked equal to whether its navigation is
 * visible. The command is enabled only while a browser view is active. The constructor subscribes
 * to active-view changes. Dispose removes that subscription and the one on the current control.
 */
using System;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.L10N;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Summary description for BrowserToggleNavigationCommand.
	/// </summary>
	public class BrowserToggleNavigationCommand : CheckCommandBase, IDisposable
	{
		public static readonly BrowserToggleNavigationCommand Instance = new BrowserToggleNavigationCommand();
		private TeltaTro.Windows.Controls.BrowserControl _browserControl = null;
		private BrowserToggleNavigationCommand()
		{
			SetEnabled(false);
			SetChecked(false);
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		public void Dispose()
		{
			if (_browserControl != null)
			{
				_browserControl.Navigation.Changed -= new EventHandler(Browser_NavigationChanged);
			}

			WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		/// <summary>
		/// Sets visibility to the opposite of Checked. Checked is not set here; it follows through
		/// Browser_NavigationChanged. _browserControl is read without a null check, and the command
		/// is enabled only while it is set.
		/// </summary>
		public override void Execute()
		{
			_browserControl.Navigation.Visible = !Checked;
			SetUndoStatus(UndoStatus.CannotUndo);
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// Unsubscribe BrowserControl events.
			if (_browserControl != null)
			{
				// The old control is detached first, so its later navigation changes cannot update
				// Checked. Removing a freshly created delegate works because delegates compare
				// equal by target and method.
				_browserControl.Navigation.Changed -= new EventHandler(Browser_NavigationChanged);
			}

			// Subscribe BrowserControl events.
			IBrowserDocumentView browserDocumentView = WindowManager.ActiveDocumentView as IBrowserDocumentView;
			if (browserDocumentView != null)
			{
				_browserControl = browserDocumentView.BrowserControl;
				_browserControl.Navigation.Changed += new EventHandler(Browser_NavigationChanged);
				SetChecked(_browserControl.Navigation.Visible);
			}
			else
			{
				_browserControl = null;
			}

			SetEnabled(_browserControl == null ? false : true);
		}

		private void Browser_NavigationChanged(object sender, EventArgs e)
		{
			SetChecked(_browserControl.Navigation.Visible);
		}
	}
}
