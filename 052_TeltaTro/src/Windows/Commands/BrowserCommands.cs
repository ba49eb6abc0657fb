/*
 * Commands that act on the active document view when it is a browser view. The BrowserCommand base
 * listens for active-view changes. On each change it detaches the subclass's handlers from the
 * previous browser control, takes the new view, attaches the handlers again and sets the enabled
 * state from the abstract Enable property. Each concrete command is a singleton reached through
 * its static Instance field. It listens to the control events that can change its own Enable
 * result, works on the current view in Execute and then reports an undo status. The raster
 * subclass disables commands for tables whose TableInfo is raster.
 */
using System;
using System.Data;
using TeltaTro.Windows;
using TeltaTro.Windows.Framework;
using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Windows.Dialogs;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	//--------------------------------------------------------------------
	/// <summary>
	/// Base class of the Browser commands.
	/// All BrowserCommands currently operate on the active Browser document view.
	/// You use these commands through the Instance singleton of each command.
	/// </summary>
	//--------------------------------------------------------------------
	public abstract class BrowserCommand : CommandBase, IDisposable
	{
		/// <summary>
		/// The browser view the handlers are attached to, or null when the active view is not a
		/// browser view.
		/// </summary>
		private IBrowserDocumentView _browserDocumentView;

		//-----------------------------------------------------------------
		/// <summary>
		/// Called when the active view is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//-----------------------------------------------------------------
		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			Update();
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Update the command status.
		/// </summary>
		//-----------------------------------------------------------------
		private void Update()
		{
			// Handlers must leave the old view before the field is replaced, or they would stay
			// attached to a control this command no longer tracks.
			if (_browserDocumentView != null)
			{
				UnsubscribeBrowserControlEvents();
			}

			// The as cast gives null for any non-browser view, and every Enable override then
			// returns false, which disables the command.
			_browserDocumentView = WindowManager.ActiveDocumentView as IBrowserDocumentView;

			if (_browserDocumentView != null)
			{
				SubscribeBrowserControlEvents();
			}

			SetEnabled(Enable);
		}

        /// <summary>
        /// Overrides attach and detach the control events that can change Enable. Both run only
        /// while BrowserDocumentView is non-null, and each pair must name the same handlers so that
        /// detaching removes what was attached.
        /// </summary>
        protected abstract void UnsubscribeBrowserControlEvents();
	
		protected abstract void SubscribeBrowserControlEvents();
	
		protected abstract bool Enable { get; }

		protected BrowserCommand()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			// Update runs from the base constructor, so the overrides run before any derived
			// constructor body; they depend only on BrowserDocumentView, which this call has just
			// set.
			Update();
		}

        //-----------------------------------------------------------------
        /// <summary>
        /// Stops listening to the active view and the Browser control.
        /// </summary>
        //-----------------------------------------------------------------
        public void Dispose()
        {
            // Removes the handler the constructor added, then detaches the subclass's events from
            // the current view, if there is one.
            WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
            if (_browserDocumentView != null)
            {
                UnsubscribeBrowserControlEvents();
            }
        }

		protected IBrowserDocumentView BrowserDocumentView
		{
			get
			{
				return _browserDocumentView;
			}
		}
	}

	public abstract class NoRasterSupportBrowserCommand : BrowserCommand
	{
		protected NoRasterSupportBrowserCommand()
		{
		}

		protected override bool Enable
		{
			get
			{
				if (BrowserDocumentView != null)
				{
					ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(BrowserDocumentView.BrowserControl.Data);

					// Data that is not table data (null here) stays enabled; table data is enabled
					// only when the table is not raster. Without a browser view the result is
					// false.
					return (data == null) || (!data.Table.TableInfo.IsRaster);
				}

				return false;
			}
		}
	}

	//--------------------------------------------------------------------
		/// <summary>
		/// A Command to create a new Browser Condition Filter.
		/// </summary>
		//--------------------------------------------------------------------
	public class BrowserConditionFiltersNewCommand : NoRasterSupportBrowserCommand
	{
		/// <summary>
		/// Built once, when the class is first used, and the private constructor keeps it the only
		/// instance. The base constructor hooks it to the window manager at that point.
		/// </summary>
		public static readonly BrowserConditionFiltersNewCommand Instance = new BrowserConditionFiltersNewCommand();

		// Disable default public constructor so others can't create a new one
		private BrowserConditionFiltersNewCommand()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed -= new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed += new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
		}

		protected override bool Enable
		{
			get
			{
                // Needs a browser view, a non-raster table and a selected data column, where a
                // negative column index means none is selected; selection changes re-evaluate it.
                return BrowserDocumentView != null && base.Enable && (BrowserOperations.GetFirstSelectedDataColumn(BrowserDocumentView) >= 0);
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				// The wait cursor covers opening the floating form and returns to the default in
				// the finally block, even if opening throws.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				try
				{
                    TeltaTro.Windows.Forms.BrowserConditionFiltersFloatingForm.Instance(WindowManager).ActivateAndShow(true);
					// Opening the form changes no data, so no undo record is kept.
					SetUndoStatus(UndoStatus.Unchanged);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		private void BrowserControl_Selection_Changed(object sender, TeltaTro.Windows.Controls.BrowserSelectionChangedEventArgs e)
		{
			SetEnabled(Enable);
		}
	}

	//--------------------------------------------------------------------
	/// <summary>
	/// A Command to modify a Browser Condition Filter.
	/// </summary>
	//--------------------------------------------------------------------
	public class BrowserConditionFiltersModifyCommand : NoRasterSupportBrowserCommand
	{
		public static readonly BrowserConditionFiltersModifyCommand Instance = new BrowserConditionFiltersModifyCommand();
		// Disable default public constructor so others can't create a new one
		private BrowserConditionFiltersModifyCommand()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed -= new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			BrowserDocumentView.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserControl_Data_FilterChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed += new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			BrowserDocumentView.BrowserControl.Data.FilterChanged += new EventHandler(BrowserControl_Data_FilterChanged);
		}

		protected override bool Enable
		{
			get
			{
				if (BrowserDocumentView != null && base.Enable)
				{
					int col = BrowserOperations.GetFirstSelectedDataColumn(BrowserDocumentView);

					// Enabled only when the first selected data column already has a condition
					// filter, found by that column's alias in the browser's current Data.Filter.
					return (col >= 0) && (BrowserFilterOperations.GetColumnFilter(BrowserDocumentView.BrowserControl.Data.Columns[col].Alias, BrowserDocumentView.BrowserControl.Data.Filter) != null);
				}

				return false;
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				try
				{
                    TeltaTro.Windows.Forms.BrowserConditionFiltersFloatingForm.Instance(WindowManager).ActivateAndShow(false);
					SetUndoStatus(UndoStatus.Unchanged);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		private void BrowserControl_Selection_Changed(object sender, TeltaTro.Windows.Controls.BrowserSelectionChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		/// <summary>
		/// The filter can change without a selection change, so this also re-evaluates Enable.
		/// </summary>
		private void BrowserControl_Data_FilterChanged(object sender, System.EventArgs e)
		{
			SetEnabled(Enable);
		}
	}

	//--------------------------------------------------------------------
	/// <summary>
	/// A Command to remove a Browser Condition Filter.
	/// </summary>
	//--------------------------------------------------------------------
	public class BrowserConditionFiltersRemoveAllCommand : NoRasterSupportBrowserCommand
	{
		public static readonly BrowserConditionFiltersRemoveAllCommand Instance = new BrowserConditionFiltersRemoveAllCommand();
		// Disable default public constructor so others can't create a new one
		private BrowserConditionFiltersRemoveAllCommand()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed -= new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			BrowserDocumentView.BrowserControl.Data.FilterChanged -= new EventHandler(BrowserControl_Data_FilterChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed += new TeltaTro.Windows.Controls.BrowserSelectionChangedEventHandler(BrowserControl_Selection_Changed);
			BrowserDocumentView.BrowserControl.Data.FilterChanged += new EventHandler(BrowserControl_Data_FilterChanged);
		}

		protected override bool Enable
		{
			get
			{
				if (BrowserDocumentView != null && base.Enable)
				{
					int col = BrowserOperations.GetFirstSelectedDataColumn(BrowserDocumentView);

					// Same condition as the modify command: the selected column must have a filter
					// to remove.
					return (col >= 0) && (BrowserFilterOperations.GetColumnFilter(BrowserDocumentView.BrowserControl.Data.Columns[col].Alias, BrowserDocumentView.BrowserControl.Data.Filter) != null);
				}

				return false;
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				try
				{
					TeltaTro.Windows.Framework.IUndoRecord record = null;
					// Used as an index without a range check, so Execute expects the condition
					// Enable tested, a selected data column, to still hold.
					int col = BrowserOperations.GetFirstSelectedDataColumn(BrowserDocumentView);
					TeltaTro.Browser.IBrowserDataColumn column = BrowserDocumentView.BrowserControl.Data.Columns[col];

					// The resource string BrowserFilter.RemoveColumn is formatted with the column
					// alias; answering No leaves record null.
					if (TeltaTro.Windows.MessageBox.Show(string.Format(Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.RemoveColumn"), column.Alias), MessageBoxButtons.YesNo) == DialogResult.Yes)
						record = BrowserFilterOperations.ApplyColumnFilter(column.Alias, null, BrowserDocumentView);

					// A record means a change that can be undone; a null record, from a declined
					// prompt or from ApplyColumnFilter, is reported as Unchanged.
					if (record != null)
					{
						SetUndoStatus(UndoStatus.CanUndo);
						SetUndoRecord(record);
					}
					else
						SetUndoStatus(UndoStatus.Unchanged);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		private void BrowserControl_Selection_Changed(object sender, TeltaTro.Windows.Controls.BrowserSelectionChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		/// <summary>
		/// Replacing the filter can add or remove the column's filter, so Enable is read again.
		/// </summary>
		private void BrowserControl_Data_FilterChanged(object sender, System.EventArgs e)
		{
			SetEnabled(Enable);
		}

	}

	//--------------------------------------------------------------------
	/// <summary>
	/// A Command to copy data in the current Browser Document View.
	/// </summary>
	//--------------------------------------------------------------------
	public class BrowserCopyCommand : BrowserCommand
	{
		public static readonly BrowserCopyCommand Instance = new BrowserCopyCommand();

		// Disable default public constructor so others can't create a new one
		private BrowserCopyCommand()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Clipboard.CanCopyChanged -= new EventHandler(BrowserControl_CutPaste_CanCopyChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Clipboard.CanCopyChanged += new EventHandler(BrowserControl_CutPaste_CanCopyChanged);
		}

		protected override bool Enable
		{
			get
			{
				// Follows the clipboard's CanCopy, which the CanCopyChanged handler reads again
				// each time it changes.
				return (BrowserDocumentView != null && BrowserDocumentView.BrowserControl.Clipboard.CanCopy);
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				BrowserDocumentView.BrowserControl.Clipboard.Copy();
				// Copying changes no data, so no undo record is kept.
				SetUndoStatus(UndoStatus.Unchanged);
			}
		}

		private void BrowserControl_CutPaste_CanCopyChanged(object sender, EventArgs e)
		{
			SetEnabled(Enable);
		}
	}
}
