/*
 * Singleton command that, while a browser document view is current, shows the shared condition
 * filters floating form for the window manager and displays a wait cursor during the call.
 */
using System.Windows.Forms;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;

using TeltaTro.Browser.Windows.Application;

using TeltaTro.L10N;
using ResourceManager = TeltaTro.Browser.Windows.Application.ResourceManager;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// This command is used to display BrowserConditionFiltersFloatingForm.
	/// </summary>
	public class ShowBrowserConditionFiltersFloatingFormCommand : NoRasterSupportBrowserCommand {
		public static readonly ShowBrowserConditionFiltersFloatingFormCommand Instance = new ShowBrowserConditionFiltersFloatingFormCommand();

		private ShowBrowserConditionFiltersFloatingFormCommand() {
		}

		/// <summary>
		/// Left empty, as is the subscribe override below, so this command handles no browser
		/// control events.
		/// </summary>
		protected override void UnsubscribeBrowserControlEvents() {
		}

		protected override void SubscribeBrowserControlEvents() {
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute() {
			// With no browser view, Execute does nothing and leaves the undo status untouched.
			if (BrowserDocumentView != null) {
				Cursor.Current = Cursors.WaitCursor;
				// The finally block restores the default cursor even if showing the form throws;
				// the undo status is set only on success.
				try {
					BrowserConditionFiltersFloatingForm.Instance(WindowManager).ActivateAndShow(false);

					SetUndoStatus(UndoStatus.NotUndoable);
				}
				finally {
					Cursor.Current = Cursors.Default;
				}
			}
		}
	}
}
