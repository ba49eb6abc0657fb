/*
 * Mirrors the active browser control's filter state: Enabled follows whether a filter exists, and
 * Checked follows ApplyFilter. Execute flips ApplyFilter and leaves Checked to the
 * ApplyFilterChanged handler. Both handlers move to the new control whenever the active view
 * changes, and Dispose removes them.
 */
using System;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.L10N;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Data;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Summary description for BrowserToggleShowFilterCommand.
	/// </summary>
	public class BrowserToggleShowFilterCommand : CheckCommandBase, IDisposable
	{
		public static readonly BrowserToggleShowFilterCommand Instance = new BrowserToggleShowFilterCommand();
		private BrowserControl _browserControl = null;

		private BrowserToggleShowFilterCommand() : base()
		{
			SetEnabled(false);
			SetChecked(false);
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		public void Dispose()
		{
			if (_browserControl != null)
			{
				_browserControl.Data.FilterChanged -= new EventHandler(BrowserControl_FilterChanged);
				_browserControl.Data.ApplyFilterChanged -= new EventHandler(BrowserControl_ApplyFilterChanged);
			}
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		public override void Execute()
		{
		 	// Reads _browserControl without a null check. Enabled is true only while
		 	// _browserControl is set and has a filter.
		 	_browserControl.Data.ApplyFilter = !_browserControl.Data.ApplyFilter;
			SetUndoStatus(UndoStatus.CannotUndo);
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// Unsubscribe BrowserControl events.
			if (_browserControl != null)
			{
				_browserControl.Data.FilterChanged -= new EventHandler(BrowserControl_FilterChanged);
				_browserControl.Data.ApplyFilterChanged -= new EventHandler(BrowserControl_ApplyFilterChanged);
			}

			// Subscribe BrowserControl events.
			IBrowserDocumentView browserDocumentView = WindowManager.ActiveDocumentView as IBrowserDocumentView;
			if (browserDocumentView != null)
			{
				_browserControl = browserDocumentView.BrowserControl;
				_browserControl.Data.FilterChanged += new EventHandler(BrowserControl_FilterChanged);
				_browserControl.Data.ApplyFilterChanged += new EventHandler(BrowserControl_ApplyFilterChanged);
				// Both states are read from the new control straight away instead of waiting for
				// its change events.
				SetEnabled(_browserControl.Data.Filter != null);
				SetChecked(_browserControl.Data.ApplyFilter);
			}
			else
			{
				// With no browser view, the command is both disabled and unchecked, unlike the
				// selection-synchronization toggle.
				_browserControl = null;
				SetEnabled(false);
				SetChecked(false);
			}
		}

		private void BrowserControl_FilterChanged(object sender, EventArgs e)
		{					
			// Only Enabled is recomputed here, so Checked keeps following ApplyFilter even when no
			// filter is set.
			SetEnabled(_browserControl.Data.Filter != null);
		}

		private void BrowserControl_ApplyFilterChanged(object sender, EventArgs e)
		{
			SetChecked(_browserControl.Data.ApplyFilter);
		}
	}
}
