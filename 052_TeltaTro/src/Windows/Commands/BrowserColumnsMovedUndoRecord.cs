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
    /// Undo record for the moving of browser columns.
    /// </summary>
    public class BrowserColumnsMovedUndoRecord : DocumentViewUndoRecord
    {
        private BrowserControl _browserControl;
        private int _from = -1;
        private int _to = -1;
        private int _count = -1;

        /// <summary>
        /// Constructs a new BrowserColumnsMovedUndoRecord.
        /// </summary>
        /// <param name="view">View in which the move occurred.</param>
        /// <param name="from">The column from which the move began.</param>
        /// <param name="count">The number of columns moved.</param>
        /// <param name="to">The column to which the move was made.</param>
        public BrowserColumnsMovedUndoRecord( IBrowserDocumentView view, int from, int count, int to ) : base( view )
        {
            _browserControl = view.BrowserControl;
            _from = from;
            _to = to;
            _count = count;
        }

        /// <summary>
        /// Moves the columns back to thier original order.
        /// </summary>
        public override void Undo()
        {
            // Once the control is disposed, undo and redo do nothing, including the base step.
            if ( !_browserControl.IsDisposed )
            {
                base.Undo();
                _browserControl.Columns.Move( _to, _count, _from );
            }
        }

        /// <summary>
        /// Moves the columns to their next order.
        /// </summary>
        public override void Redo()
        {
            if ( !_browserControl.IsDisposed )
            {
                base.Redo();
                _browserControl.Columns.Move( _from, _count, _to );
            }
        }

        /// <summary>
        /// Gets the text for undo
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserColumnsMovedUndoRecord.UndoTip" );
            }
        }

        /// <summary>
        /// Gets the text for redo
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return L10N.Resources.GetString( "BrowserColumnsMovedUndoRecord.RedoTip" );
            }
        }
    }
}
