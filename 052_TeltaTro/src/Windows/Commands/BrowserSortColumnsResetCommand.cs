/*
 * Clears the sort direction of every data column in the active browser view and records the
 * previous directions so the reset can be undone. Enable is true while at least one column is
 * sorted, and it is recomputed after any change to the column collection. Execute wraps its work
 * in the control's update and column-change calls. The matching End calls sit in a finally block,
 * so they run even if a step throws.
 */
using System.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Windows.Framework;
using TeltaTro.L10N;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Removes the sorting from all columns.
	/// </summary>
	public class BrowserSortColumnsResetCommand : BrowserCommand
	{
		public static readonly BrowserSortColumnsResetCommand Instance = new BrowserSortColumnsResetCommand();

		private BrowserSortColumnsResetCommand() : base()
		{
		}

		#region BrowserControl event subscription/unsubscription overrides

		protected override void UnsubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Data.Columns.Cleared -= new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
			BrowserDocumentView.BrowserControl.Data.Columns.ColumnsChanged -= new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
			BrowserDocumentView.BrowserControl.Data.Columns.Inserted -= new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
			BrowserDocumentView.BrowserControl.Data.Columns.Moved -= new BrowserDataColumnsMovedEventHandler(Columns_Moved);
			BrowserDocumentView.BrowserControl.Data.Columns.Removed -= new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			BrowserDocumentView.BrowserControl.Data.Columns.Set -= new BrowserDataColumnsSetEventHandler(Columns_Set);
		}

		protected override void SubscribeBrowserControlEvents()
		{
			BrowserDocumentView.BrowserControl.Data.Columns.Cleared += new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
			BrowserDocumentView.BrowserControl.Data.Columns.ColumnsChanged += new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
			BrowserDocumentView.BrowserControl.Data.Columns.Inserted += new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
			BrowserDocumentView.BrowserControl.Data.Columns.Moved += new BrowserDataColumnsMovedEventHandler(Columns_Moved);
			BrowserDocumentView.BrowserControl.Data.Columns.Removed += new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			BrowserDocumentView.BrowserControl.Data.Columns.Set += new BrowserDataColumnsSetEventHandler(Columns_Set);
		}

		#endregion

		/// <summary>
		/// Scans all data columns and stops at the first one whose direction is not None. With no
		/// view or no columns it is false.
		/// </summary>
		protected override bool Enable
		{ 
			get
			{
				if (BrowserDocumentView != null)
				{
					// Return true if any columns are sorted.
					foreach (IBrowserDataColumn column in BrowserDocumentView.BrowserControl.Data.Columns)
					{
						if (column.SortDirection != SortDirection.None)
						{
							return true;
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
				// Both Begin calls are made before the try block, and each is matched by an End
				// call in the finally block.
				BrowserDocumentView.BrowserControl.BeginUpdate();
				BrowserDocumentView.BrowserControl.Data.Columns.BeginColumnChange();
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					BrowserDocumentView.BrowserControl.EndCurrentCellEditing();

					// Remember the current sort directions.
					SortDirection[] sortDirections = new SortDirection[BrowserDocumentView.BrowserControl.Data.Columns.Count];
					// The snapshot is indexed by data column position, so it lines up with the
					// collection only while the columns keep their count and order. For example,
					// directions Ascending, None, Descending are stored at 0, 1 and 2.
					for (int index = 0; index < BrowserDocumentView.BrowserControl.Data.Columns.Count; index++)
					{
						sortDirections[index] = BrowserDocumentView.BrowserControl.Data.Columns[index].SortDirection;
					}

					// Reset sort on all columns.
					foreach (IBrowserDataColumn column in BrowserDocumentView.BrowserControl.Data.Columns)
					{
						// Every column is set to None, including columns that were already
						// unsorted.
						column.SortDirection = SortDirection.None;
					}

					// Need to do this before we change the columns as by the time Undo gets called the number
					// of columns will be different and we can't sort.
					SetUndoStatus(UndoStatus.CanUndo);
					// The record holds only the snapshot taken before the reset; the reset state
					// itself is not stored.
					SetUndoRecord(new BrowserSortColumnsResetUndoRecord(BrowserDocumentView, sortDirections));

				}
				finally
				{
					// Closes in the reverse order of opening: the column change first, then the
					// control update, then the cursor.
					BrowserDocumentView.BrowserControl.Data.Columns.EndColumnChange();
					BrowserDocumentView.BrowserControl.EndUpdate();
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Each column-collection handler only recomputes Enable, because inserting, removing,
		/// moving, clearing or setting columns can change whether any sorted column remains.
		/// </summary>
		private void Columns_Cleared(IBrowserDataColumns sender, BrowserDataColumnsClearedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_ColumnsChanged(IBrowserDataColumns sender, BrowserDataColumnsChangedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_Inserted(IBrowserDataColumns sender, BrowserDataColumnsInsertedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_Moved(IBrowserDataColumns sender, BrowserDataColumnsMovedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_Removed(IBrowserDataColumns sender, BrowserDataColumnsRemovedEventArgs e)
		{
			SetEnabled(Enable);
		}

		private void Columns_Set(IBrowserDataColumns sender, BrowserDataColumnsSetEventArgs e)
		{
			SetEnabled(Enable);
		}
		
	}
}
