using System;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;
using TeltaTro.Data;
using System.Windows.Forms;
using System.Collections;

using TeltaTro.Browser.Windows.Application;
using TeltaTro.Browser.Windows;


namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// This class implements a ViewController to monitor events on the
	/// Browser Control
	/// </summary>
	public class BrowserEventsController : ViewController {
		
		/// <summary>
		/// The default popup menu.
		/// </summary>
		public static PopupMenu DefaultPopupMenu;

		/// <summary>
		/// Construct and initialize a BrowserEventsController.
		/// </summary>
		/// <param name="browserDocumentView">The IBrowserDocumentView instance.</param>
		public BrowserEventsController(IBrowserDocumentView browserDocumentView) : base(browserDocumentView, DefaultPopupMenu, UndoStatus.NoAction) {
			// DefaultPopupMenu is static and may be unset, so the menu hookup is skipped when it
			// is null.
			if (PopupMenu != null) {
				PopupMenu.AddControl(BrowserDocumentView.BrowserControl);
				PopupMenu.BeforePopup += new MouseEventHandler(BeforePopupHandler);
			}
		}

		/// <summary>
		/// Close the Controller.
		/// </summary>
		public override void Close() {
			// Mirrors the constructor, so each control is removed from the shared menu when its
			// view closes.
			if (PopupMenu != null) {
				PopupMenu.RemoveControl(BrowserDocumentView.BrowserControl);
				PopupMenu.BeforePopup -= new MouseEventHandler(BeforePopupHandler);
			}

			base.Close();
		}

		/// <summary>
		/// Fires before the popup shows.
		/// </summary>
		/// <param name="sender">Reference to the PopupMenu class.</param>
		/// <param name="args">Contains information about the MouseEvent.</param>
		private void BeforePopupHandler(object sender, MouseEventArgs args) {
		}

		#region Properties
		private IBrowserDocumentView BrowserDocumentView {
			get {
				return DocumentView as IBrowserDocumentView;
			}
		}
		#endregion

		#region ViewController overrides
		/// <summary>
		/// Start the controller.
		/// </summary>
		public override void Start() {
			// Start and Stop must subscribe and unsubscribe the same handlers, or events keep
			// reaching a stopped controller.
			BrowserDocumentView.BrowserControl.Columns.Moved += new BrowserColumnsMovedEventHandler(Columns_Moved);
			BrowserDocumentView.BrowserControl.Rows.HiddenChanged += new BrowserHiddenChangedEventHandler(Rows_HiddenChanged);
			BrowserDocumentView.BrowserControl.Columns.HiddenChanged += new BrowserHiddenChangedEventHandler(Columns_HiddenChanged);
			BrowserDocumentView.BrowserControl.Rows.HeightChanged += new BrowserSizeChangedEventHandler(Rows_HeightChanged);
			BrowserDocumentView.BrowserControl.Columns.WidthChanged += new BrowserSizeChangedEventHandler(Columns_WidthChanged);

			BrowserDocumentView.BrowserControl.Columns.HeaderDoubleClick += new BrowserHeaderDoubleClickEventHandler(Columns_HeaderDoubleClick);
		}

		/// <summary>
		/// Stop the controller.
		/// </summary>
		public override void Stop() {
			BrowserDocumentView.BrowserControl.Columns.Moved -= new BrowserColumnsMovedEventHandler(Columns_Moved);
			BrowserDocumentView.BrowserControl.Rows.HiddenChanged -= new BrowserHiddenChangedEventHandler(Rows_HiddenChanged);
			BrowserDocumentView.BrowserControl.Columns.HiddenChanged -= new BrowserHiddenChangedEventHandler(Columns_HiddenChanged);
			BrowserDocumentView.BrowserControl.Rows.HeightChanged -= new BrowserSizeChangedEventHandler(Rows_HeightChanged);
			BrowserDocumentView.BrowserControl.Columns.WidthChanged -= new BrowserSizeChangedEventHandler(Columns_WidthChanged);

			BrowserDocumentView.BrowserControl.Columns.HeaderDoubleClick -= new BrowserHeaderDoubleClickEventHandler(Columns_HeaderDoubleClick);
		}

		#endregion

		#region Helper methods to monitor events on the Control

		private void Columns_Moved(object sender, BrowserColumnsMovedEventArgs e) {
			// Only user actions are recorded; programmatic changes such as undo replays set
			// another reason and so never add records.
			if (e.Reason == BrowserEventReason.MouseOperation) {
				// A user has moved a Column.  Record it for the Undo/Redo
				SetUndoRecord(new BrowserColumnsMovedUndoRecord(BrowserDocumentView, e.From, e.Count, e.To));

				// Raise events to indicate that we need to repaint, update etc
				OnInitiate();
			}
		}

		/// <summary>
		/// One event may produce two undo records, one for rows now hidden and one for rows now
		/// shown.
		/// </summary>
		private void Rows_HiddenChanged(object sender, BrowserHiddenChangedEventArgs e) {
			if (e.Reason == BrowserEventReason.MouseOperation) {
				ArrayList hideUndoRanges = new ArrayList();
				ArrayList unhideUndoRanges = new ArrayList();
				// Only include those rows that actually have changed state....
				for (int r = e.Range.Top; r <= e.Range.Bottom; r++) {
					// There may be other rows in the range which are affected by event, but have not actually
					// changed state. Check that the list of actual previous values differs from current values
					// before included the row in the undo.
					if (BrowserDocumentView.BrowserControl.Rows[r].Hidden != e.PreviousValues[r - e.Range.Top]) {
						if (BrowserDocumentView.BrowserControl.Rows[r].Hidden) {
							hideUndoRanges.Add(BrowserRange.Row(r));
						}
						else {
							unhideUndoRanges.Add(BrowserRange.Row(r));
						}
					}
				}

				if (hideUndoRanges.Count > 0) {
					SetUndoRecord(new BrowserHideSelectionUndoRecord(BrowserDocumentView, hideUndoRanges.ToArray(typeof(BrowserRange)) as BrowserRange[]));
					// Raise events to indicate that we need to repaint, update etc.
					OnInitiate();
				}

				if (unhideUndoRanges.Count > 0) {
					SetUndoRecord(new BrowserUnhideSelectionUndoRecord(BrowserDocumentView, unhideUndoRanges.ToArray(typeof(BrowserRange)) as BrowserRange[]));
					// Raise events to indicate that we need to repaint, update etc.
					OnInitiate();
				}
			}
		}

		/// <summary>
		/// The same rule as for rows, indexed from Range.Left.
		/// </summary>
		private void Columns_HiddenChanged(object sender, BrowserHiddenChangedEventArgs e) {
			if (e.Reason == BrowserEventReason.MouseOperation) {
				ArrayList hideUndoRanges = new ArrayList();
				ArrayList unhideUndoRanges = new ArrayList();
				// Only include those columns that actually have changed state....
				for (int c = e.Range.Left; c <= e.Range.Right; c++) {
					// There may be other columns in the range which are affected by event, but have not actually
					// changed state. Check that the list of actual previous values differs from current values
					// before included the column in the undo.
					if (BrowserDocumentView.BrowserControl.Columns[c].Hidden != e.PreviousValues[c - e.Range.Left]) {
						if (BrowserDocumentView.BrowserControl.Columns[c].Hidden) {
							hideUndoRanges.Add(BrowserRange.Column(c));
						}
						else {
							unhideUndoRanges.Add(BrowserRange.Column(c));
						}
					}
				}

				if (hideUndoRanges.Count > 0) {
					SetUndoRecord(new BrowserHideSelectionUndoRecord(BrowserDocumentView, hideUndoRanges.ToArray(typeof(BrowserRange)) as BrowserRange[]));
					// Raise events to indicate that we need to repaint, update etc
					OnInitiate();
				}

				if (unhideUndoRanges.Count > 0) {
					SetUndoRecord(new BrowserUnhideSelectionUndoRecord(BrowserDocumentView, unhideUndoRanges.ToArray(typeof(BrowserRange)) as BrowserRange[]));
					// Raise events to indicate that we need to repaint, update etc.
					OnInitiate();
				}
			}
		}

		private void Rows_HeightChanged(object sender, BrowserSizeChangedEventArgs e) {
			if (e.Reason == BrowserEventReason.MouseOperation) {
				// Record the new row heights
				ArrayList heights = new ArrayList();
				// The new heights are read back from the control, so they hold the values after
				// the change, in range order.
				for (int r = e.Range.Top; r <= e.Range.Bottom; r++) {
					heights.Add(BrowserDocumentView.BrowserControl.Rows[r].Height);
				}

				SetUndoRecord(new BrowserRowHeightUndoRecord(BrowserDocumentView, e.Range, e.PreviousValues, heights.ToArray(typeof(int)) as int[]));
				// Raise events to indicate that we need to repaint, update etc
				OnInitiate();
			}
		}
		private void Columns_WidthChanged(object sender, BrowserSizeChangedEventArgs e) {
			if (e.Reason == BrowserEventReason.MouseOperation) {
				// Record the new column widths
				ArrayList widths = new ArrayList();
				for (int c = e.Range.Left; c <= e.Range.Right; c++) {
					widths.Add(BrowserDocumentView.BrowserControl.Columns[c].Width);
				}

				SetUndoRecord(new BrowserColumnWidthUndoRecord(BrowserDocumentView, e.Range, e.PreviousValues, widths.ToArray(typeof(int)) as int[]));
				// Raise events to indicate that we need to repaint, update etc
				OnInitiate();
			}
		}

		private void Columns_HeaderDoubleClick(object sender, BrowserHeaderDoubleClickEventArgs e) {
			// A double click on a header sorts only when the toggle command is enabled, and the
			// sort is recorded as one undo step.
			if (BrowserSortSelectedColumnsToggleCommand.Instance.Enabled) {
				BrowserSortSelectedColumnsToggleCommand.Instance.Execute();
				SetUndoRecord(BrowserSortSelectedColumnsToggleCommand.Instance.UndoRecord);

				// Raise events to indicate that we need to repaint, update etc
				OnInitiate();
			}
		}

		#endregion

		/// <summary>
		/// Set a new selection.  The current selection is replaced with the specified selection.
		/// </summary>
		/// <param name="selectedFeatures">New selected features.</param>
		/// <param name="unselectedFeatures">New unselected features.</param>
		public void Select(IResultSetFeatureCollection selectedFeatures, MultiResultSetFeatureCollection unselectedFeatures) {
			// Either argument may be null; a null part adds nothing to the record.
			BrowserSelectionUndoRecord undoRecord = new BrowserSelectionUndoRecord(BrowserDocumentView);

			if (null != selectedFeatures) {
				undoRecord.AddToSelectedFeatures(selectedFeatures);
			}

			if (null != unselectedFeatures) {
				undoRecord.AddToUnselectedFeatures(unselectedFeatures);
			}

			// Redo is applied here so the first run and any later redo share one code path.
			undoRecord.Redo(); // Update the Browser display and raise the selection changed event

			SetUndoRecord(undoRecord); // Remember, so it can be easily undone.

			// Raise events to indicate that we need to repaint, update etc.
			OnInitiate();
		}
	}
}
