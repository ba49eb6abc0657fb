/*
 * Hides or unhides the selected rows and columns of the active browser view as one undoable step.
 * Subclasses choose the direction through Hide and the undo record type through CreateUndoRecord.
 * The base class recomputes Enable whenever the selection changes or any row or column changes its
 * hidden state. Execute splits each selected range into runs that are not yet in the target state,
 * builds an undo record from those runs and applies the change by calling the record's Redo.
 */
using System.Collections;
using TeltaTro.Browser.Windows;
using TeltaTro.L10N;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Summary description for BrowserHideSelectionCommandBase.
	/// </summary>
	public abstract class BrowserHideSelectionCommandBase : BrowserCommand
	{
		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(Selection_SelectionChanged);
			BrowserDocumentView.BrowserControl.Columns.HiddenChanged -= new BrowserHiddenChangedEventHandler(Columns_HiddenChanged);
			BrowserDocumentView.BrowserControl.Rows.HiddenChanged -= new BrowserHiddenChangedEventHandler(Rows_HiddenChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(Selection_SelectionChanged);
			BrowserDocumentView.BrowserControl.Columns.HiddenChanged += new BrowserHiddenChangedEventHandler(Columns_HiddenChanged);
			BrowserDocumentView.BrowserControl.Rows.HiddenChanged += new BrowserHiddenChangedEventHandler(Rows_HiddenChanged);
		}

		/// <summary>
		/// True when some selected row or column other than index 0 is not already in the state
		/// Hide asks for. It returns at the first match, so a large selection stops early.
		/// </summary>
		protected override bool Enable
		{ 
			/* If there are any unhidden rows or columns that are selected.
			 */
			get
			{
				if (BrowserDocumentView != null)
				{
					// Check rows.
					foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedRows)
					{
						for (int index = range.Top; index <= range.Bottom; index++)
						{
							if (index != 0 && BrowserDocumentView.BrowserControl.Rows[index].Hidden != Hide)
							{
								return true;
							}
						}
					}

					// Check columns.
					foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedColumns)
					{
						for (int index = range.Left; index <= range.Right; index++)
						{
							if (index != 0 && BrowserDocumentView.BrowserControl.Columns[index].Hidden != Hide)
							{
								return true;
							}
						}
					}
				}
				return false;
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				// Add visible sections of the selection to the create undo record collection.
				ArrayList ranges = new ArrayList();

				// Rows
				foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedRows)
				{
					// Index 0 is never collected, so a range that starts there begins at 1. Runs
					// are split around items already in the target state. For example, with Hide
					// true, rows 0..5 selected and row 3 already hidden, row 3 closes Rows(1,2)
					// and moves top to 4, and after the loop Rows(4,5) is added.
					int top = range.Top == 0 ? 1 : range.Top;
					int index;
					// Find visible/hidden boundaries and hide/unhide accordingly
					for (index = top; index <= range.Bottom; index++)
					{
						if (BrowserDocumentView.BrowserControl.Rows[index].Hidden == Hide)
						{
							if (index-1 >= top)
							{
								ranges.Add(BrowserRange.Rows(top, index - 1));
							}
							top = index + 1;
						}
					}
					// Closes the last open run. The loop has left index at range.Bottom + 1, so
					// index - 1 is the range's last row. If the range ends on an item already in
					// the target state, top has passed Bottom and nothing is added.
					if (top <= range.Bottom)
					{
						ranges.Add(BrowserRange.Rows(top, index - 1));
					}
				}

				// Columns
				foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedColumns)
				{
					// Same run-splitting as for rows, using Left and Right.
					int left = range.Left == 0 ? 1 : range.Left;
					int index;
					// Find visible/hidden boundaries and hide/unhide accordingly
					for (index = left; index <= range.Right; index++)
					{
						if (BrowserDocumentView.BrowserControl.Columns[index].Hidden == Hide)
						{
							if (index - 1 >= left)
							{
								ranges.Add(BrowserRange.Columns(left, index - 1));
							}
							left = index + 1;
						}
					}
					if (left <= range.Right)
					{
						ranges.Add(BrowserRange.Columns(left, index - 1));
					}
				}

				// Perform hide/unhide and add to undo record.
				BrowserHideSelectionUndoRecordBase undo = CreateUndoRecord(ranges.ToArray(typeof(BrowserRange)) as BrowserRange[]);
				// The rows and columns are changed only through the record's Redo, so the first
				// application and a later redo take the same path.
				undo.Redo();
				SetUndoStatus(UndoStatus.CanUndo);
				SetUndoRecord(undo);
			}
		}

		protected abstract BrowserHideSelectionUndoRecordBase CreateUndoRecord(BrowserRange[] ranges);

		private void Selection_SelectionChanged(object sender, BrowserSelectionChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_HiddenChanged(object sender, BrowserHiddenChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Rows_HiddenChanged(object sender, BrowserHiddenChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		/// <summary>
		/// True to hide, false to unhide. It decides both which items Enable counts and which items
		/// Execute skips.
		/// </summary>
		protected abstract bool Hide { get; }
	}

	/// <summary>
	/// Summary description for BrowserHideSelectionCommand.
	/// </summary>
	public sealed class BrowserHideSelectionCommand : BrowserHideSelectionCommandBase
	{
		public static readonly BrowserHideSelectionCommand Instance = new BrowserHideSelectionCommand();

		protected override BrowserHideSelectionUndoRecordBase CreateUndoRecord(BrowserRange[] ranges)
		{
			return new BrowserHideSelectionUndoRecord(BrowserDocumentView , ranges);			
		}

		protected override bool Hide
		{
			get
			{
				return true;
			}
		}
	}
}
