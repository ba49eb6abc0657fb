using System;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows;


namespace TeltaTro.Browser.Windows.Application
{
    /// <summary>
    /// Provides tools to manipulate a browser.
    /// </summary>
    public class BrowserOperations
    {
        private BrowserOperations()
        {
        }

        /// <summary>
        /// Gets the first data column of the first selected cells range for particular browser.
        /// </summary>
        /// <param name="view">IBrowserDocumentView whose selection is examined.</param>
        /// <returns>Index of the first data column of the first selected cells range for particular browser.</returns>
        public static int GetFirstSelectedDataColumn(IBrowserDocumentView view)
        {
            if (view.BrowserControl.Selection.SelectedCells.Length > 0)
            {
                foreach (BrowserRange range in view.BrowserControl.Selection.SelectedCells)
                {
                    switch (range.Type)
                    {
                        case BrowserRange.RangeType.Cell:
                        case BrowserRange.RangeType.Column:
                            // A range starting at header column 0 still selects data column 0 if
                            // it reaches past the header.
                            if (range.Left > 0)
                                return range.Left - 1;
                            if (range.Right > 0)
                                return 0;
                            break;
                        // A table selection maps to the first data column, provided the data has
                        // any columns.
                        case BrowserRange.RangeType.Table:
                            if (view.BrowserControl.Data.Columns.Count > 0)
                                return 0;
                            break;
                        default: continue;
                    }
                }
            }
            return -1;
        }
    }
}
