using TeltaTro.Data;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;



namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// Undo record for the resetting of the sort direction for all columns.
    /// </summary>
    public class BrowserSortColumnsResetUndoRecord : DocumentViewUndoRecord
    {
        private SortDirection[] _undoDirections;
        private BrowserControl _browserControl;
        
        /// <summary>
        /// Constructs a new BrowserSortColumnsResetUndoRecord.
        /// </summary>
        /// <param name="view">IBrowserDocumentView for which the sort should be applied.</param>
        /// <param name="undoDirections">Column sort directions to reset for undo</param>
        public BrowserSortColumnsResetUndoRecord(IBrowserDocumentView view, SortDirection[] undoDirections) : base(view)
        {
            _browserControl = view.BrowserControl;
            _undoDirections = undoDirections;
        }

        /// <summary>
        /// Undo the reset sort operation
        /// </summary>
        public override void Undo()
        {
            if (!_browserControl.IsDisposed)
            {
                base.Undo();
                _browserControl.Data.Columns.BeginColumnChange();
                try
                {
                    // The loop stops at whichever is shorter, the saved directions or the current
                    // columns, so a change in column count after recording leaves the extra
                    // columns unchanged.
                    for (int i = 0; i < _browserControl.Data.Columns.Count && i < _undoDirections.Length; i++)
                    {
                        _browserControl.Data.Columns[i].SortDirection = this._undoDirections[i];
                    }
                }
                finally
                {
                    _browserControl.Data.Columns.EndColumnChange();
                }
           }

        }

        /// <summary>
        /// Redo the reset sort operation
        /// </summary>
        public override void Redo()
        {
            if (!_browserControl.IsDisposed)
            {
                base.Redo();
                // Redo clears only as many columns as were saved at record time.
                _browserControl.Data.Columns.BeginColumnChange();
                try
                {
                    for (int i = 0; i < _browserControl.Data.Columns.Count && i < _undoDirections.Length; i++)
                    {
                        _browserControl.Data.Columns[i].SortDirection = SortDirection.None;
                    }
                }
                finally
                {
                    _browserControl.Data.Columns.EndColumnChange();
                }
           }
        }

        /// <summary>
        /// Gets the text for undo.
        /// </summary>
        /// <returns>'Undo Reset Sort' contant string.</returns>
        public override string UndoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortColumnsResetUndoRecord.UndoTip");
            }
        }

        /// <summary>
        /// Gets the text for redo.
        /// </summary>
        /// <returns>'Redo Reset Sort' contant string.</returns>
        public override string RedoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortColumnsResetUndoRecord.RedoTip");
            }
        }
    }

    /// <summary>
    /// Base undo record for the applying of the sort direction for selected columns.
    /// </summary>
    public abstract class BrowserSortSelectedColumnsUndoRecord : DocumentViewUndoRecord
    {
        private SortDirection[] _undoDirections;
        private SortDirection[] _redoDirections;
        private BrowserControl _browserControl;

        /// <summary>
        /// Constructs a new BrowserSortSelectedColumnsUndoRecord.
        /// </summary>
        /// <param name="view">IBrowserDocumentView for which the sort should be applied.</param>
        /// <param name="undoDirections">Column sort directions to apply for undo.</param>
        /// <param name="redoDirections">Column sort directions to apply for redo.</param>
        public BrowserSortSelectedColumnsUndoRecord(IBrowserDocumentView view, SortDirection[] undoDirections, SortDirection[] redoDirections) : base(view)
        {
            _browserControl = view.BrowserControl;
            _undoDirections = undoDirections;
            _redoDirections = redoDirections;
        }

        /// <summary>
        /// Undo the Sort operation.
        /// </summary>
        public override void Undo()
        {
            if (!_browserControl.IsDisposed)
            {
                base.Undo();
                // The changes are bracketed by Begin and EndColumnChange so they apply as one
                // change, and the finally block ends the change even if a setter throws.
                _browserControl.Data.Columns.BeginColumnChange();
                try
                {
                    for (int i = 0; i < _browserControl.Data.Columns.Count && i < _undoDirections.Length; i++)
                    {
                        _browserControl.Data.Columns[i].SortDirection = this._undoDirections[i];
                    }
                }
                finally
                {
                    _browserControl.Data.Columns.EndColumnChange();
                }
           }
        }

        /// <summary>
        /// Redo the Sort operation.
        /// </summary>
        public override void Redo()
        {
            if (!_browserControl.IsDisposed)
            {
                base.Redo();
                _browserControl.Data.Columns.BeginColumnChange();
                try
                {
                    for (int i = 0; i < _browserControl.Data.Columns.Count && i < _redoDirections.Length; i++)
                    {
                        _browserControl.Data.Columns[i].SortDirection = _redoDirections[i];
                    }
                }
                finally
                {
                    _browserControl.Data.Columns.EndColumnChange();
                }
           }
        }
    }

    /// <summary>
    /// Undo record for the applying of the ascending sort direction for selected columns.
    /// </summary>
    public class BrowserSortSelectedColumnsAscendingUndoRecord : BrowserSortSelectedColumnsUndoRecord
    {
        /// <summary>
        /// Constructs a new BrowserSortSelectedColumnsAscendingUndoRecord.
        /// </summary>
        /// <param name="view">IBrowserDocumentView for which the sort should be applied.</param>
        /// <param name="undoDirections">Column sort directions to apply for undo.</param>
        /// <param name="redoDirections">Column sort directions to apply for redo.</param>
        public BrowserSortSelectedColumnsAscendingUndoRecord(IBrowserDocumentView view, SortDirection[] undoDirections, SortDirection[] redoDirections)
            : base(view, undoDirections, redoDirections)
        {
        }

        /// <summary>
        /// Gets the text for undo.
        /// </summary>
        /// <returns>'Undo Sort Ascending' contant string.</returns>
        public override string UndoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortSelectedColumnsAscendingUndoRecord.UndoTip");
            }

        }

        /// <summary>
        /// Gets the text for redo.
        /// </summary>
        /// <returns>'Redo Sort Ascending' contant string.</returns>
        public override string RedoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortSelectedColumnsAscendingUndoRecord.RedoTip");
            }
        }
    }

    /// <summary>
    /// Undo record for the applying of the descending sort direction for selected columns.
    /// </summary>
    public class BrowserSortSelectedColumnsDescendingUndoRecord : BrowserSortSelectedColumnsUndoRecord
    {
        /// <summary>
        /// Constructs a new BrowserSortSelectedColumnsDescendingUndoRecord.
        /// </summary>
        /// <param name="view">IBrowserDocumentView for which the sort should be applied.</param>
        /// <param name="undoDirections">Column sort directions to apply for undo.</param>
        /// <param name="redoDirections">Column sort directions to apply for redo.</param>
        public BrowserSortSelectedColumnsDescendingUndoRecord(IBrowserDocumentView view, SortDirection[] undoDirections, SortDirection[] redoDirections)
            : base(view, undoDirections, redoDirections)
        {
        }

        /// <summary>
        /// Gets the text for undo.
        /// </summary>
        /// <returns>'Undo Sort Descending' contant string.</returns>
        public override string UndoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortSelectedColumnsDescendingUndoRecord.UndoTip");
            }
        
        }

        /// <summary>
        /// Gets the text for redo.
        /// </summary>
        /// <returns>'Redo Sort Descending' contant string.</returns>
        public override string RedoTip
        {
            get
            {
                return ResourceManager.Resources.GetString("BrowserSortSelectedColumnsDescendingUndoRecord.RedoTip");
            }
        }
    }
}
