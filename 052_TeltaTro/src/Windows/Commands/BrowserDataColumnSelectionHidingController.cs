/*
 * Decides whether a command's event source is shown, based on the selected cells or columns of the
 * active browser view; the base class reads Visible and writes it to the source's "Visible"
 * property on each view or selection change. With oneColumnOnly, every cell or column range must
 * lie in one single column other than column 0. Otherwise any such range reaching past column 0,
 * or a whole-table selection over data with columns, is enough.
 */
using System;
using TeltaTro.Windows.Framework;

using TeltaTro.Browser.Windows;

namespace TeltaTro.Windows.Commands {
	public class BrowserDataColumnSelectionHidingController : BrowserSelectionHidingController {
		/// <summary>
		/// Chooses the mode: the selection must stay inside one column, or any qualifying selection
		/// is enough.
		/// </summary>
		private bool _oneColumnOnly;

		public BrowserDataColumnSelectionHidingController(IWindowManager windowManager, ICommand command, object initiatingEventSource, bool oneColumnOnly)
			: base(windowManager, command, initiatingEventSource) {
			_oneColumnOnly = oneColumnOnly;
		}

		#region Overrides

		protected override bool Visible {
			get {
				if (BrowserDocumentView != null) {
					int columnIndex = -1;

					foreach (BrowserRange range in BrowserDocumentView.BrowserControl.Selection.SelectedCells) {
						switch (range.Type) {
							case BrowserRange.RangeType.Cell:
							case BrowserRange.RangeType.Column:
								if (_oneColumnOnly) {
									// Example: a range 3..3 passes, while 2..4, or any range
									// starting at column 0, hides the source at once.
									if (range.Left == 0 || range.Left != range.Right) {
										// Selected more than one column
										return false;
									}

									if (columnIndex == -1) {
										columnIndex = range.Left;
									}
									else if (columnIndex != range.Left) {
										// Columns are different
										return false;
									}
								}
								else {
									if (range.Left > 0 || range.Right > 0) {
										return true;
									}
								}

								break;
							case BrowserRange.RangeType.Table:
								// A whole-table selection ends the scan here: it is always hidden
								// with oneColumnOnly, and otherwise shown only if the data has at
								// least one column.
								return !_oneColumnOnly && (BrowserDocumentView.BrowserControl.Data.Columns.Count > 0);
						}
					}

					// Reached when no range decided early, and range types other than Cell, Column
					// and Table are skipped. With oneColumnOnly this is true once at least one
					// column was recorded; in the other mode nothing qualified, so it is false.
					return _oneColumnOnly && (columnIndex >= 0);
				}

				return false;
			}
		}

		#endregion
	}
}
