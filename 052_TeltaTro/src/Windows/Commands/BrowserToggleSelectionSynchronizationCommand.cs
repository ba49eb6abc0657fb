/*
 * Keeps Checked equal to the active browser view's SynchronizeSelection flag and flips that flag
 * on Execute. The command is enabled only while a browser view is active. It holds the view itself
 * and moves its SynchronizeSelectionChanged subscription to the new view each time the active view
 * changes.
 */
using System;
using System.Windows.Forms;

using TeltaTro.Windows.Framework;
using TeltaTro.L10N;

using TeltaTro.Browser.Windows.Application;
using TeltaTro.Windows;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Toggles whether the active browser document will be synchronized with a map document
	/// </summary>
	public class BrowserToggleSelectionSynchronizationCommand : CheckCommandBase, IDisposable
	{
		public static readonly BrowserToggleSelectionSynchronizationCommand Instance = new BrowserToggleSelectionSynchronizationCommand();
		private IBrowserDocumentView _browserDocumentView = null;

		private BrowserToggleSelectionSynchronizationCommand() : base()
		{
			SetEnabled(false);
			SetChecked(false);
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		public void Dispose()
		{
			if (_browserDocumentView != null)
			{
				_browserDocumentView.SynchronizeSelectionChanged -= new EventHandler(BrowserForm_SynchronizeSelectionChanged);
			}

			WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		public override void Execute()
		{
			// Checked is not set here; it is updated when the view raises
			// SynchronizeSelectionChanged.
			_browserDocumentView.SynchronizeSelection = !Checked;
			SetUndoStatus(UndoStatus.CannotUndo);
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// Unsubscribe BrowserDocumentView events.
			if (_browserDocumentView != null)
			{
				// Detaching the old view first stops it from updating Checked once it is no longer
				// active.
				_browserDocumentView.SynchronizeSelectionChanged -= new EventHandler(BrowserForm_SynchronizeSelectionChanged);
			}

			// Subscribe BrowserDocumentView events.
			_browserDocumentView = WindowManager.ActiveDocumentView as IBrowserDocumentView;

			// With no browser view active, Checked keeps its last value and only Enabled drops to
			// false.
			if (_browserDocumentView != null)
			{
				_browserDocumentView.SynchronizeSelectionChanged += new EventHandler(BrowserForm_SynchronizeSelectionChanged);
				SetChecked(_browserDocumentView.SynchronizeSelection);
			}

			SetEnabled(_browserDocumentView != null);
		}

		private void BrowserForm_SynchronizeSelectionChanged(object sender, EventArgs e)
		{
			SetChecked(_browserDocumentView.SynchronizeSelection);
		}
	}
}
