/*
 * Sorts the data columns of the active browser view according to the current selection. Subclasses
 * decide whether each selected column becomes ascending, becomes descending or flips. Execute
 * first refuses selections whose summed column Size is over the limit. It then snapshots all sort
 * directions, sorts the selected columns, clears the rest, snapshots again and stores both
 * snapshots in an undo record built by the subclass. Selection indexes are offset by one from data
 * column indexes: selection index n refers to data column n - 1, and index 0 is skipped.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Windows.Framework;
using TeltaTro.Browser.Windows;
using TeltaTro.Windows.Controls;
using TeltaTro.L10N;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Summary description for BrowserSortSelectedColumnsCommand.
	/// </summary>
	public abstract class BrowserSortSelectedColumnsCommand : NoRasterSupportBrowserCommand
	{
		/// <summary>
		/// Inclusive upper bound on the summed Size of the selected columns. The value is also
		/// passed into the user message when the check fails.
		/// </summary>
		private const int _sortIndexSizeLimit = 254;

		protected BrowserSortSelectedColumnsCommand()
			: base()
		{
		}

		#region BrowserControl event subscription/unsubscription overrides

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(Selection_SelectionChanged);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(Selection_SelectionChanged);
		}

		#endregion

		/// <summary>
		/// Allowed only for Column or Table selections; for those, the base class's own check
		/// decides.
		/// </summary>
		protected override bool Enable
		{
			get 
			{
				if (BrowserDocumentView != null)
				{
					switch (BrowserDocumentView.BrowserControl.Selection.Type)
					{
						case BrowserSelectionType.Column:
						case BrowserSelectionType.Table:
							return base.Enable;
					}
				}
				return false;
			}
		}

		public override void Execute()
		{
			if (BrowserDocumentView != null)
			{
				// The size check runs before any update or column change begins. When it fails,
				// the view is left unchanged and the command ends with OperationCancelException
				// after the message box closes.
				if (!IsWithinSortIndexSizeLimit)
				{
					string message = String.Format(ResourceManager.Resources.GetString("BrowserSortSelectedColumnsCommand.ExceedsSortIndexSizeLimit"), _sortIndexSizeLimit);
					MessageBox.Show(message);
					throw new OperationCancelException();
				}

				BrowserDocumentView.BrowserControl.BeginUpdate();
				BrowserDocumentView.BrowserControl.Data.Columns.BeginColumnChange();
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					BrowserDocumentView.BrowserControl.EndCurrentCellEditing();

					// Captured before sorting. Despite its name, this is the state an undo returns
					// to.
					SortDirection[] redoSortDirections = GetSortDirections();

					SortSelected();

					// Captured after sorting and passed as the redoDirections argument, while the
					// earlier snapshot fills undoDirections. The local names are therefore the
					// reverse of the parameters they fill.
					SortDirection[] undoSortDirections = GetSortDirections();


					SetUndoStatus(UndoStatus.CanUndo);
					SetUndoRecord(CreateUndoRecord(undoSortDirections, redoSortDirections));

				}
				finally
				{
					BrowserDocumentView.BrowserControl.Data.Columns.EndColumnChange();
					BrowserDocumentView.BrowserControl.EndUpdate();
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Sums Size over the selected column ranges, mapping index n to data column n - 1. For
		/// example, columns 1 to 3 with sizes 100, 100 and 60 total 260, which is over 254, so the
		/// sort is refused.
		/// </summary>
		private bool IsWithinSortIndexSizeLimit
		{
			get
			{
				int sortIndexSize = 0;

				foreach(BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedColumns )
				{
					for( int index = range.Left; index <= range.Right; index++ )
					{
						if( index != 0 )
						{ 
							sortIndexSize += BrowserDocumentView.BrowserControl.Data.Columns[ index - 1 ].Size;
						}
					}
				}
				return sortIndexSize <= _sortIndexSizeLimit;
			}
		}

		/// <summary>
		/// Walks the SelectedCells ranges and sorts by range type, ignoring any range type not
		/// listed. A column covered by more than one range is passed to SortColumn once per range
		/// and is added to columnIndexes once per range.
		/// </summary>
		private void SortSelected()
		{
			ArrayList columnIndexes = new ArrayList();

			// Sort selected cells.
			foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedCells)
			{
				switch (range.Type)
				{
					case BrowserRange.RangeType.Cell:
					case BrowserRange.RangeType.Column:
						// Cell and Column ranges use the selection index offset: index 0 is
						// skipped and index n maps to data column n - 1.
						for (int index = range.Left; index <= range.Right; index++)
						{
							if (index != 0)
							{
								SortColumn(index - 1);
								columnIndexes.Add(index - 1);
							}
						}
						break;

					// A Table range sorts every data column, without the control-index offset.
					case BrowserRange.RangeType.Table:
						for (int index = 0; index < BrowserDocumentView.BrowserControl.Data.Columns.Count; index++)
						{
							SortColumn(index);
							columnIndexes.Add(index);
						}
						break;

				}
			}

			// Remove sorting on unselected columns.
			for (int index = 0; index < BrowserDocumentView.BrowserControl.Data.Columns.Count; index++)
			{
				// Any data column not reached above is set to None. Since every SortColumn
				// override sets a direction, after Execute only the selected columns carry one.
				if (!columnIndexes.Contains(index))
				{
					BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection = SortDirection.None;
				}
			}
		}

		/// <summary>
		/// Returns one SortDirection per data column, in column order, or an empty array when there
		/// are no columns.
		/// </summary>
		private SortDirection[] GetSortDirections()
		{
			SortDirection[] sortIndicies =  new SortDirection[BrowserDocumentView.BrowserControl.Data.Columns.Count];
			for (int index = 0; index < BrowserDocumentView.BrowserControl.Data.Columns.Count; index++)
			{
				sortIndicies[index] = BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection;
			}
			return sortIndicies;
		}

		#region event handlers

		private void Selection_SelectionChanged(object sender, BrowserSelectionChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		#endregion

		/// <summary>
		/// Subclasses build the record here. The redoDirections argument holds the post-sort state
		/// and undoDirections holds the pre-sort state. Each subclass passes them to its record in
		/// the order view, undo, redo.
		/// </summary>
		protected abstract IUndoRecord CreateUndoRecord(SortDirection[] redoDirections, SortDirection[] undoDirections);

		/// <summary>
		/// Receives a data column index that has already been shifted from the selection index.
		/// </summary>
		protected abstract void SortColumn(int index);
	}

	/// <summary>
	/// Summary description for BrowserSortSelectedColumnsAscendingCommand.
	/// </summary>
	public class BrowserSortSelectedColumnsAscendingCommand : BrowserSortSelectedColumnsCommand
	{
		public static readonly BrowserSortSelectedColumnsAscendingCommand Instance = new BrowserSortSelectedColumnsAscendingCommand();

		private BrowserSortSelectedColumnsAscendingCommand()
			: base()
		{
		}

		protected override IUndoRecord CreateUndoRecord(SortDirection[] redoDirections, SortDirection[] undoDirections)
		{
			return new BrowserSortSelectedColumnsAscendingUndoRecord(BrowserDocumentView, undoDirections, redoDirections);
		}

		protected override void SortColumn(int index)
		{
			BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection = SortDirection.Ascending;
		}
	}

	/// <summary>
	/// Summary description for BrowserSortSelectedColumnsDescendingCommand.
	/// </summary>
	public class BrowserSortSelectedColumnsDescendingCommand : BrowserSortSelectedColumnsCommand
	{
		public static readonly BrowserSortSelectedColumnsDescendingCommand Instance = new BrowserSortSelectedColumnsDescendingCommand();

		private BrowserSortSelectedColumnsDescendingCommand()
			: base()
		{
		}

		protected override IUndoRecord CreateUndoRecord(SortDirection[] redoDirections, SortDirection[] undoDirections)
		{
			return new BrowserSortSelectedColumnsDescendingUndoRecord(BrowserDocumentView, undoDirections, redoDirections);
		}

		protected override void SortColumn(int index)
		{
			BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection = SortDirection.Descending;
		}
	}

	/// <summary>
	/// Summary description for BrowserSortSelectedColumnsToggleCommand.
	/// </summary>
	public class BrowserSortSelectedColumnsToggleCommand : BrowserSortSelectedColumnsCommand
	{
		public static readonly BrowserSortSelectedColumnsToggleCommand Instance = new BrowserSortSelectedColumnsToggleCommand();

		public BrowserSortSelectedColumnsToggleCommand()
			: base()
		{
		}

		protected override void UnsubscribeBrowserControlEvents()
		{
			base.UnsubscribeBrowserControlEvents ();
		}

		protected override void SubscribeBrowserControlEvents()
		{
			base.SubscribeBrowserControlEvents ();
		}


		protected override IUndoRecord CreateUndoRecord(SortDirection[] redoDirections, SortDirection[] undoDirections)
		{
			return new BrowserSortSelectedColumnsToggleUndoRecord(BrowserDocumentView, undoDirections, redoDirections);
		}

		protected override void SortColumn(int index)
		{
			// Only Ascending flips to Descending; None and Descending both become Ascending.
			BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection = 
				BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection == SortDirection.Ascending ?
				SortDirection.Descending : SortDirection.Ascending;
		}
	}
}
