using System;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Data;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows;


using TeltaTro.Windows.Controls;

using TeltaTro.Browser.Windows.Application;


namespace TeltaTro.Windows.Commands
{
    using L10N=TeltaTro.Browser.Windows.Application.ResourceManager;

    /// <summary>
    /// Undo/Redo for the setting of a row or columns size
    /// </summary>
    public abstract class BrowserRowColumnSizeUndoRecord : DocumentViewUndoRecord
    {
        private BrowserControl _browserControl;
        private BrowserRange _range;
        /// <summary>
        /// Each array gives one size per row or column in the range, applied in range order.
        /// </summary>
        private int[] _undoValues;
        private int[] _redoValues;

        /// <summary>
        /// Constructs a new BrowserRowColumnSizeUndoRecord.
        /// </summary>
        /// <param name="view">View in which the command is used.</param>
        /// <param name="range">BrowserRange</param>
        /// <param name="undoValues">Column Heights or Widths to undo</param>
        /// <param name="redoValues">Column Heights or Widths to redo</param>
        protected BrowserRowColumnSizeUndoRecord( IBrowserDocumentView view, BrowserRange range,
                                                 int[] undoValues, int[] redoValues ) : base( view )
        {
            _browserControl = view.BrowserControl;
            _range = range;
            _undoValues = undoValues;
            _redoValues = redoValues;
        }

        /// <summary>
        /// The undo action
        /// </summary>
        public override void Undo()
        {
            // When the control is disposed, neither the base step nor the size change runs.
            if ( !_browserControl.IsDisposed )
            {
                base.Undo();
                this.Execute( _range, _undoValues );
            }
        }

        /// <summary>
        /// The redo Action
        /// </summary>
        public override void Redo()
        {
            if ( !_browserControl.IsDisposed )
            {
                base.Redo();
                this.Execute( _range, _redoValues );
            }
        }

        /// <summary>
        /// The Browser if needed
        /// </summary>
        protected BrowserControl BrowserControl
        {
            get
            {
                return _browserControl;
            }
        }

        /// <summary>
        /// Abstract Declaration of our command action.  Done this way because the commands are
        /// basically redundant.
        /// </summary>
        /// <param name="range">BrowserRange</param>
        /// <param name="values">RowHeights or ColumnWidths or whatever</param>
        protected abstract void Execute( BrowserRange range, int[] values );
    }

    /// <summary>
    /// Undo/Redo for the setting of a Column Width
    /// </summary>
    public class BrowserColumnWidthUndoRecord : BrowserRowColumnSizeUndoRecord
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BrowserColumnWidthUndoRecord( IBrowserDocumentView view, BrowserRange range, int[] undoValues, int[] redoValues )
            : base( view, range, undoValues, redoValues )
        {
        }

        /// <summary>
        /// Action
        /// </summary>
        protected override void Execute( BrowserRange range, int[] values )
        {
            this.BrowserControl.Columns.SetWidths( range, values );
        }

        /// <summary>
        /// Text for undo, 'Undo Column Widths'
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserColumnWidthUndoRecord.UndoTip" );
            }
        }

        /// <summary>
        /// Text for undo, 'Redo Column Widths'
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserColumnWidthUndoRecord.RedoTip" );
            }
        }
    }

    /// <summary>
    /// Undo/Redo for the button 'Hide Selection' or code call to Hide Selection
    /// </summary>
    public abstract class BrowserHideSelectionUndoRecordBase : DocumentViewUndoRecord
    {
        private BrowserControl _browserControl;
        private BrowserRange[] _ranges;

        /// <summary>
        /// Undo applies the opposite of Hide and redo applies Hide, so the hide and unhide records
        /// differ only in that flag.
        /// </summary>
        public BrowserHideSelectionUndoRecordBase( IBrowserDocumentView view, BrowserRange[] ranges ): base( view )
        {
            _browserControl = view.BrowserControl;
            _ranges = ranges;
        }

        public override void Undo()
        {
            if ( !_browserControl.IsDisposed )
            {
                base.Undo();
                this.Execute( !this.Hide );
            }
        }

        public override void Redo()
        {
            if ( !_browserControl.IsDisposed )
            {
                base.Redo();
                this.Execute( this.Hide );
            }
        }

        private void Execute( bool hidden )
        {
            if ( _ranges != null )
            {
                // The updates are batched so the grid redraws once for all ranges.
                _browserControl.BeginUpdate();
                try
                {
                    foreach ( BrowserRange range in _ranges )
                    {
                        // Only row and column ranges are affected; cell and region ranges are
                        // skipped.
                        if ( range.Type == BrowserRange.RangeType.Row )
                        {
                            // Ranges are inclusive, so rows Top=2 to Bottom=4 need 3 flags.
                            _browserControl.Rows.SetHidden( range, GenerateValues( hidden, range.Bottom - range.Top + 1 ) );
                        }
                        else if ( range.Type == BrowserRange.RangeType.Column )
                        {
                            _browserControl.Columns.SetHidden( range, GenerateValues( hidden, range.Right - range.Left + 1 ) );
                        }
                    }
                }
                finally
                {
                    _browserControl.EndUpdate();
                }
            }
        }

        private static bool[] GenerateValues( bool hidden, int size )
        {
            bool[] values = new bool[ size ];
            for ( int i = 0; i < size; i++ )
            {
                values[ i ] = hidden;
            }

            return values;
        }

        protected abstract bool Hide
        {
            get;
        }
    }

    /// <summary>
    /// Undo/Redo for the hiding of Rows and Columns
    /// </summary>
    public class BrowserHideSelectionUndoRecord : BrowserHideSelectionUndoRecordBase
    {
        public BrowserHideSelectionUndoRecord( IBrowserDocumentView view, BrowserRange[] ranges ) : base( view, ranges ){}

        /// <summary>
        /// Text for undo, 'Undo Hide'
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserHideSelectionUndoRecord.UndoTip" );
            }
        }

        /// <summary>
        /// Text for redo, 'Redo Hide'
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserHideSelectionUndoRecord.RedoTip" );
            }
        }

        /// <summary>
        /// Determines whether the column should be hidden or not
        /// </summary>
        protected override bool Hide
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Undo/Redo for the button Unhide Selection or the code call to UnhideSelection
    /// </summary>
    public class BrowserUnhideSelectionUndoRecord : BrowserHideSelectionUndoRecordBase
    {
        public BrowserUnhideSelectionUndoRecord( IBrowserDocumentView view, BrowserRange[] ranges ) : base( view, ranges ){}

        /// <summary>
        /// Text for undo, 'Undo Unhide'
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserUnhideSelectionUndoRecord.UndoTip" );
            }
        }

        /// <summary>
        /// Text for redo, 'Redo Unhide'
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserUnhideSelectionUndoRecord.RedoTip" );
            }
        }

        /// <summary>
        /// Determines whether the column should be hidden or not
        /// </summary>
        protected override bool Hide
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Undo/Redo for the setting of a Row Height
    /// </summary>
    public class BrowserRowHeightUndoRecord : BrowserRowColumnSizeUndoRecord
    {
        public BrowserRowHeightUndoRecord( IBrowserDocumentView view, BrowserRange range, int[] undoValues, int[] redoValues )
            : base( view, range, undoValues, redoValues )
        {}

        protected override void Execute( BrowserRange range, int[] values )
        {
            this.BrowserControl.Rows.SetHeights( range, values );
        }

        /// <summary>
        /// Text for undo, 'Undo Row Heights'
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserRowHeightUndoRecord.UndoTip" );
            }
        }

        /// <summary>
        /// Text for undo, 'Redo Row Heights'
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserRowHeightUndoRecord.RedoTip" );
            }
        }
    }
}
