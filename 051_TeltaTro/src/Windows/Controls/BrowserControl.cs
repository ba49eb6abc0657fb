/*
 * Shows the rows and columns of an IBrowserData source in a Syncfusion grid. The grid sits either
 * directly in this control or inside a splittable record navigation control, and Selection,
 * Navigation, VisibleRanges and Clipboard all return this same object through explicit interface
 * implementations. The grid pulls counts, styles and values through model query events, which map
 * grid indices (header row and column at 0) to zero-based data indices; edits flow back the same
 * way. Data change events reset counts and repaint the panes. Programmatic changes detach the
 * matching grid handler, so listeners get one PropertySet notification; user actions arrive as
 * MouseOperation.
 */
namespace TeltaTro.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using TeltaTro.Browser.Windows;

    /// <summary>
    /// Implements a user control for displaying data in a grid like format. This class cannot be inherited.
    /// </summary>
    /// <remarks>
    /// <para>The BrowserControl class provides a control designed for viewing and editing tabular data that is
    /// contained in a <see cref="T:TeltaTro.Browser.IBrowserData">IBrowserData</see> object. The IBrowserData object
    /// that contains the data is set through the
    /// <see cref="P:TeltaTro.Windows.Controls.BrowserControl.Data">Data</see> property. </para>
    /// </remarks>
    public class BrowserControl : System.Windows.Forms.UserControl, ICloneable, TeltaTro.Browser.Windows.IBrowserSelection, TeltaTro.Browser.Windows.IBrowserVisibleRanges, TeltaTro.Browser.Windows.IBrowserHorizontalSplit, TeltaTro.Browser.Windows.IBrowserVerticalSplit, TeltaTro.Browser.Windows.IBrowserNavigation, TeltaTro.Browser.Windows.IBrowserClipboard
    {
        /// <summary>
        /// Synchronously sends any messages in the System Windows Forms message queue and all messages in the operating systems's message queue typically associates with the specified window. 
        /// </summary>
        /// <param name="hWnd">The handle of the window whose windows procedure is to receive the message, or Nothing to process any windows belonging to the current thread.</param>
        /// <param name="msg">The message that is to be sent; for a list of values, see the topic WM_NULL.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="lParam">Specifies additional message-specific information.</param>
        /// <returns>Return value is specific to the message.</returns>
        [DllImport("User32.dll")]
        private static extern bool SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);
        
        /// <summary>
        /// Message sent by FreezePaint; a wParam of 0 stops the window from redrawing and 1 lets it
        /// redraw again.
        /// </summary>
        private const Int32 WM_SETREDRAW	= 0x000B;

        // events
        private BrowserSelectionChangedEventHandler _browserSelectionChanged;
        /// <summary>
        /// Backing delegate for the explicit IBrowserNavigation.Changed event, raised by
        /// OnNavigationChanged after the grid host has been swapped.
        /// </summary>
        private System.EventHandler _navigationChangedEvent;
        /// <summary>
        /// Backing delegate for IBrowserClipboard.CanCopyChanged, raised whenever the current cell
        /// or the selection changes, since either can change what Copy would take.
        /// </summary>
        private System.EventHandler _canCopyChangedEvent;

        #region Code associated with Windows Form Designer
        /// <summary>
        /// Grid hosted directly in this control when navigation is off; null while the navigation
        /// control is in use, so MainGridControl picks whichever host exists.
        /// </summary>
        private TeltaTro.Browser.Windows.InternalGridControl _gridControl;
        /// <summary>
        /// Splittable host holding up to four grid panes; non-null only while navigation is
        /// visible, and its presence is what IBrowserNavigation.Visible reports.
        /// </summary>
        private TeltaTro.Browser.Windows.InternalGridRecordNavigationControl _gridNavigationControl;
        /// <summary>
        /// Last visible cell range of each pane, indexed [pane row, pane column]; [0, 0] is the
        /// main pane, and a slot is null when its pane does not exist.
        /// </summary>
        private TeltaTro.Browser.Windows.BrowserRange[,] _visibleRanges;
        /// <summary>
        /// Wrapper exposed through Columns; its count is kept at the grid column count plus one so
        /// that the row header column 0 is included.
        /// </summary>
        private BrowserColumns _browserColumns;
        private TeltaTro.Browser.Windows.BrowserRows _browserRows;
        /// <summary>
        /// Data source for every cell query and save; this control subscribes to its events and
        /// disposes it in Dispose.
        /// </summary>
        private TeltaTro.Browser.IBrowserData _gridData;
		private System.ComponentModel.Container components = null;
		#endregion

        /// <summary>
        /// Builds the row and column wrappers and the 2 by 2 range table but no grid; only the
        /// other constructors create the grid host, so this one must never be the only one run.
        /// </summary>
        private BrowserControl()
		{
            _gridControl = null;
            _gridNavigationControl = null;
            // Two pane rows by two pane columns, matching the largest split the navigation control
            // allows.
            _visibleRanges = new TeltaTro.Browser.Windows.BrowserRange[2, 2];
            _browserColumns = null;
            _browserRows = null;
            _gridData = null;

            // current browser rows -- export access to the browser rows
            _browserRows = new TeltaTro.Browser.Windows.BrowserRows(this);
            // The wrappers receive this control so that their members can call back into the
            // internal Get/Set methods further down.
            _browserColumns = new BrowserColumns(this);

            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }


        /// <summary>
        /// Chooses the grid host from the navigation flag and seeds it from a model snapshot; a
        /// null model gives a fresh grid, a non-null one (from CloneGridModel) restores layout,
        /// splits, scroll positions and current cell.
        /// </summary>
        private BrowserControl( TeltaTro.Browser.IBrowserData data, bool navigation, TeltaTro.Browser.Windows.InternalGridModel model )
            : this()
        {
            // The data must be stored before the grid is created, because CreateGridControl reads
            // its ReadOnly flag and the count queries read its sizes.
            _gridData = data;
            // Subscribing before the grid exists means any data change raised while the grid is
            // being built already reaches the refresh handlers.
            this.SubscribeToGridDataEvents();

            // Exactly one of the two initializers runs, which keeps the rule that only one of
            // _gridControl and _gridNavigationControl is set.
            if ( navigation == true )
            {
                this.InitializeNavigationControl( model );
            }
            else
            {
                this.InitializeGridControl( model );
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TeltaTro.Windows.Controls.BrowserControl">BrowserControl</see> class with the specified data.
        /// </summary>
        /// <param name="data">The <see cref="T:TeltaTro.Browser.IBrowserData">IBrowserData</see> object containing data to be displayed.</param>
        public BrowserControl( TeltaTro.Browser.IBrowserData data )
            : this( data, false, null )
        {
        }
        /// <summary>
        /// Occurs when the BrowserControl needs to change the mouse cursor.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleCursorChangingEventHandler HandleCursorChanging;
        /// <summary>
        /// Occurs when the mouse button is pressed.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleMouseEventHandler HandleMouseDown;
        /// <summary>
        /// Occurs when the mouse button is released.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleMouseEventHandler HandleMouseUp;
        /// <summary>
        /// Occurs when the mouse button is moved.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleMouseEventHandler HandleMouseMove;
        /// <summary>
        /// Occurs when the mouse wheel is moved.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleMouseEventHandler HandleMouseWheel;
        /// <summary>
        /// Occurs when a key has been pressed while the control has focus.
        /// </summary>
        public event TeltaTro.Windows.Controls.HandleKeyEventHandler HandleKeyDown;


        /// <summary>
        /// Creates a new BrowserControl with all the same set properties as this one.
        /// </summary>
        /// <returns>A new BrowserControl</returns>
        /// <remarks>
        /// <para>The clone operation will call the Clone method on the IBrowserData instance returned by 
        /// the Data property. This clone will be the candidate for use with the cloned BrowserControl object.</para>
        /// <para>A check is made to ensure that the cloned IBrowserData object is not null. If a null value
        /// is returned from the IBrowserData.Clone method, then the cloned BrowserControl object will not be created</para>
        /// </remarks>
        public object Clone()
        {
            // The clone gets its own copy of the data, the same navigation mode, and a serialized
            // copy of the grid model with split and scroll positions. Both controls therefore show
            // the same layout but share no grid state.
            BrowserControl clone = new BrowserControl( _gridData.Clone() as TeltaTro.Browser.IBrowserData, 
                this.Navigation.Visible, this.CloneGridModel() );
            // Size is copied separately because the cloned model does not carry the hosting
            // control's dimensions.
            clone.Size = this.Size;
            return clone;
        }

        /// <summary>
        /// Draws the grid on the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics to draw on</param>
        /// <param name="clientRectangle">The client rectangle of the graphics</param>
        public void DrawGrid( Graphics graphics, Rectangle clientRectangle )
        {
            // Delegates to the main pane only; split panes are not drawn by this call.
            this.MainGridControl.DrawGrid( graphics, clientRectangle, true );
        }

        /// <summary>
        /// Ends edit mode.
        /// </summary>
        public void EndCurrentCellEditing()
        {
            // EndEdit is only called while an editor is open, so calling this method with no edit
            // in progress does nothing.
            if ( this.MainGridControl.CurrentCell.IsEditing == true )
            {
                this.MainGridControl.CurrentCell.EndEdit();
            }
        }


        /// <summary>
        /// Gets or sets whether a horizontal scroll bar displaying is shown.
        /// </summary>
        /// <seealso cref="P:TeltaTro.Windows.Controls.BrowserControl.VScrollBar">VScrollBar</seealso>
        public Boolean HScrollBar
        {
            // Any mode other than Disabled counts as shown, so Automatic reports true even when
            // the bar is currently hidden because everything fits.
            get { return this.MainGridControl.HScrollBehavior != Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled; }
            set 
            {
                // Turning the bar on selects Automatic rather than forcing it visible, so it still
                // appears only when the columns overflow the pane.
                this.MainGridControl.HScrollBehavior = ( value == true ? Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic : Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled );
                this.MainGridControl.HScroll = value;
                // Recomputes the bars at once so the change shows without waiting for the next
                // layout pass.
                this.MainGridControl.UpdateScrollBars();
            }
        }


        /// <summary>
        /// Gets or sets whether a vertical scroll bar displaying is shown.
        /// </summary>
        /// <seealso cref="P:TeltaTro.Windows.Controls.BrowserControl.HScrollBar">HScrollBar</seealso>
        public Boolean VScrollBar
        {
            // Mirrors HScrollBar for the vertical bar: any mode other than Disabled reads as true,
            // and the setter uses Automatic or Disabled plus an UpdateScrollBars call.
            get { return this.MainGridControl.VScrollBehavior != Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled; }
            set 
            { 
                this.MainGridControl.VScrollBehavior = ( value == true ? Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic : Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled );
                this.MainGridControl.VScroll = value;
                this.MainGridControl.UpdateScrollBars();
            }
        }

        /// <summary>
        /// Gets an object that allows selection of ranges in the control.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TeltaTro.Browser.Windows.IBrowserSelection Selection
        {
            // The selection API is implemented explicitly on this class, so the property only
            // narrows this object to that interface.
            get { return this; }
        }

        /// <summary>
        /// Gets an object that allows inspection and manipulation of the columns of the control.
        /// </summary>
        /// <seealso cref="T:TeltaTro.Browser.Windows.IBrowserColumns">IBrowserColumns</seealso>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TeltaTro.Browser.Windows.IBrowserColumns Columns
        {
            get { return _browserColumns; }
        }


        /// <summary>
        /// Gets an object that allows inspection and manipulation of the rows of the control.
        /// </summary>
        /// <seealso cref="T:TeltaTro.Browser.Windows.IBrowserRows">IBrowserRows</seealso>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TeltaTro.Browser.Windows.IBrowserRows Rows
        {
            get { return _browserRows; }
        }


        /// <summary>
        /// Gets an object that contains the data of the control.
        /// </summary>
        /// <remarks>
        /// <para>Various synchronisation events of the IBrowserData object are monitored and will be reflected
        /// into the appearence of the control.</para>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TeltaTro.Browser.IBrowserData Data
        {
            get { return _gridData; }
        }


        /// <summary>
        /// Gets an object used for setting BrowserControl settings.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TeltaTro.Browser.Windows.IBrowserNavigation Navigation
        {
            get { return this; }
        }


        /// <summary>
        /// Gets or sets whether drag-and-drop and scrolling is enabled.
        /// </summary>
        public override Boolean AllowDrop
        {
            get { return base.AllowDrop; }
            set 
            {
                base.AllowDrop = value;
                // The grid fills the whole control and receives the drag events itself, so the
                // flag has to be forwarded to it as well as stored on the base control.
                this.MainGridControl.AllowDrop = value;
            }
        }

        /// <summary>
        /// Gets an object that allows inspection fo the visible ranges of the control.
        /// </summary>
        /// <seealso cref="T:TeltaTro.Browser.Windows.BrowserRange">BrowserRange</seealso>
        public TeltaTro.Browser.Windows.IBrowserVisibleRanges VisibleRanges
        {
            get { return this; }
        }


        /// <summary>
        /// Occours when the scroll bar is moved or the viewable view of the grid has changed.
        /// </summary>
        [Browsable( true )]
        public event System.EventHandler VisibleRangesChanged;


		/// <summary>
        /// Gets or sets the active cell.
		/// </summary>
		/// <remarks>
		/// <para>Cell's ranges has to be specified in coumns and rows, they cannot be accessed via alias.</para>
		/// <para>If there is no active row or column <c>null</c> is returned.</para>
		/// </remarks>
        public TeltaTro.Browser.Windows.BrowserRange CurrentCell
        {
            get
            {
                // The grid uses negative indices when no cell is current, so either index below
                // zero means there is no current cell and the getter returns null.
                if ( this.MainGridControl.CurrentCell.RowIndex >= 0 && this.MainGridControl.CurrentCell.ColIndex >= 0 )
                {
                    return TeltaTro.Browser.Windows.BrowserRange.Cell( this.MainGridControl.CurrentCell.RowIndex, this.MainGridControl.CurrentCell.ColIndex );
                }
                return null;
            }
            set
            {
                // Setting the value the getter already returns does nothing; BrowserRange's own
                // inequality operator decides what counts as the same cell.
                if ( value != this.CurrentCell )
                {
                    // Only single-cell ranges are accepted; a Row, Column or Table range throws
                    // before the grid is touched.
                    if ( value != null && value.Type != TeltaTro.Browser.Windows.BrowserRange.RangeType.Cell )
                    {
                        throw new InvalidEnumArgumentException();
                    }
                    // Null clears the current cell: its cell is deselected first, then the
                    // position is moved to (-1, -1) so the getter returns null afterwards.
                    if ( value == null )
                    {
                        // Uses the position that is still current, so the deselect must come
                        // before the position is reset below.
                        this.MainGridControl.Selections.SelectRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( this.MainGridControl.CurrentCell.RowIndex, this.MainGridControl.CurrentCell.ColIndex ), false );
                        // An active cell is deactivated through the grid, which raises
                        // CurrentCellDeactivated; this control forwards that event to
                        // OnCurrentCellChanged, so this branch does not raise it again.
                        if ( this.MainGridControl.CurrentCell.IsActive == true )
                        {
                            this.MainGridControl.CurrentCell.Deactivate( true );
                            this.MainGridControl.CurrentCell.SetPositionNoActivate( -1, -1 );
                        }
                        else
                        {
                            // An inactive cell produces no grid event when moved, so this branch
                            // raises CurrentCellChanged itself.
                            this.MainGridControl.CurrentCell.SetPositionNoActivate( -1, -1 );
                            this.OnCurrentCellChanged();
                        }
                    }
                    else
                    {
                        // MoveTo takes row then column, so Top and Left of the single-cell range
                        // give the grid row and column index directly.
                        this.MainGridControl.CurrentCell.MoveTo( value.Top, value.Left );
                    }
                }
            }
        }


		/// <summary>
		/// Indicates that the active cell has been modified.
		/// </summary>
        [Browsable( true )]
        public event System.EventHandler CurrentCellChanged;


        /// <summary>
        /// Gets or sets whether the grid should be shown or not.
        /// </summary>
        [Browsable( true )]
        public Boolean ShowGrid
        {
            // Any border style other than None counts as shown, so a style set elsewhere (for
            // example Solid) still reads as true.
            get { return ( this.MainGridControl.DefaultGridBorderStyle != Syncfusion.Windows.Forms.Grid.GridBorderStyle.None ); }
            set
            {
                if ( value == true )
                {
                    // Showing the grid always applies the Dashed style, whatever style was set
                    // before it was hidden.
                    this.MainGridControl.DefaultGridBorderStyle = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dashed;
                }
                else
                {
                    this.MainGridControl.DefaultGridBorderStyle = Syncfusion.Windows.Forms.Grid.GridBorderStyle.None;
                }
            }
        }


        /// <summary>
        /// Starts a suspend operation that prevents painting of, and unnecessary slowdowns in the control.
        /// </summary>
        /// <remarks>
        /// BeginUpdate and <see cref="M:TeltaTro.Windows.Controls.BrowserControl.EndUpdate">EndUpdate</see> could be used
        /// to quickly change several things into the BrowserControl without triggering a lot of painting operations.
        /// </remarks>
        public void BeginUpdate()
        {
            // Must be balanced by EndUpdate; painting of the model stays suspended until then.
            this.MainGridControl.BeginUpdateModel( Syncfusion.Windows.Forms.BeginUpdateOptions.Invalidate, true );
        }


        /// <summary>
        /// Ends a suspend operations that prevents painting of, and unnecessary slowdowns in the control.
        /// </summary>
        public void EndUpdate()
        {
            // Closes the bracket opened by BeginUpdate and lets the grid repaint what changed in
            // between.
            this.MainGridControl.EndUpdateModel( true, true );
        }






        /// <summary>
        /// Gets an object that allows copying and pasting of values in the control.
        /// </summary>
        /// <seealso cref="T:TeltaTro.Browser.Windows.IBrowserClipboard">IBrowserClipboard</seealso>
        public TeltaTro.Browser.Windows.IBrowserClipboard Clipboard
        {
            get { return this; }
        }




		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when called from Dispose(); finalizer calls skip straight
			// to the base class.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
                }
                // Only one grid host exists at a time, so exactly one of the two teardown paths
                // applies.
                if ( _gridNavigationControl != null )
                {
                    this.DisposeNavigationControl();
                }
                else
                {
                    this.DisposeGridControl( this );
                }
                // Handlers are removed before the data is disposed, so the data's Disposed event
                // no longer reaches GridData_Disposed and cannot call back into this method.
                if ( _gridData != null )
                {
                    this.UnsubscribeToGridDataEvents();
                    // This control owns the data it was given, so disposing the control also
                    // disposes the data source.
                    _gridData.Dispose();
                }
            }
			base.Dispose( disposing );
		}




        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// BrowserControl
			// 
			this.Name = "BrowserControl";
            this.Size = new System.Drawing.Size( 256, 168 );
		}
        #endregion







        #region Private Methods




        /// <summary>
        /// Single entry point for the grid that holds the current cell and selection: the direct
        /// grid, or the navigation control's main pane. It returns null only before a host exists
        /// or after disposal.
        /// </summary>
        private TeltaTro.Browser.Windows.InternalGridControl MainGridControl
        {
            get
            {
                if ( _gridNavigationControl == null )
                {
                    return _gridControl;
                }
                else
                {
                    return _gridNavigationControl.MainControl;
                }
            }
        }


        /// <summary>
        /// Maps a pane position to its grid: the navigation control answers for all four slots,
        /// while without it only (0, 0) exists and every other slot returns null.
        /// </summary>
        private TeltaTro.Browser.Windows.InternalGridControl GetGridControl( int row, int column )
        {
            if ( _gridNavigationControl != null )
            {
                return _gridNavigationControl.GetControl( row, column );
            }
            else if ( row == 0 && column == 0 )
            {
                return _gridControl;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Hooks every column, row, filter and disposal notification of the data;
        /// UnsubscribeToGridDataEvents must remove the same list so no handler keeps this control
        /// alive.
        /// </summary>
        private void SubscribeToGridDataEvents()
        {
            _gridData.Columns.Cleared += new TeltaTro.Browser.BrowserDataColumnsClearedEventHandler( this.GridData_Columns_Cleared );
            _gridData.Columns.ColumnsChanged += new TeltaTro.Browser.BrowserDataColumnsChangedEventHandler( this.GridData_Columns_ColumnsChanged );
            _gridData.Columns.Inserted += new TeltaTro.Browser.BrowserDataColumnsInsertedEventHandler( this.GridData_Columns_Inserted );
            _gridData.Columns.Moved += new TeltaTro.Browser.BrowserDataColumnsMovedEventHandler( this.GridData_Columns_Moved );
            _gridData.Columns.Removed += new TeltaTro.Browser.BrowserDataColumnsRemovedEventHandler( this.GridData_Columns_Removed );
            _gridData.Columns.Set += new TeltaTro.Browser.BrowserDataColumnsSetEventHandler( this.GridData_Columns_Set );
            _gridData.Rows.Changed += new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Changed );
            _gridData.Rows.ChangedAll += new System.EventHandler( this.GridData_Rows_ChangedAll );
            _gridData.Rows.Inserted += new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Inserted );
            _gridData.Rows.Removed += new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Removed );
            _gridData.FilterChanged += new System.EventHandler( this.GridData_FilterChanged );
            _gridData.Disposed += new System.EventHandler( this.GridData_Disposed );
        }




        /// <summary>
        /// Removal works because delegates built from the same instance method on the same object
        /// compare equal, so each new delegate matches the one added earlier.
        /// </summary>
        private void UnsubscribeToGridDataEvents()
        {
            _gridData.Columns.Cleared -= new TeltaTro.Browser.BrowserDataColumnsClearedEventHandler( this.GridData_Columns_Cleared );
            _gridData.Columns.ColumnsChanged -= new TeltaTro.Browser.BrowserDataColumnsChangedEventHandler( this.GridData_Columns_ColumnsChanged );
            _gridData.Columns.Inserted -= new TeltaTro.Browser.BrowserDataColumnsInsertedEventHandler( this.GridData_Columns_Inserted );
            _gridData.Columns.Moved -= new TeltaTro.Browser.BrowserDataColumnsMovedEventHandler( this.GridData_Columns_Moved );
            _gridData.Columns.Removed -= new TeltaTro.Browser.BrowserDataColumnsRemovedEventHandler( this.GridData_Columns_Removed );
            _gridData.Columns.Set -= new TeltaTro.Browser.BrowserDataColumnsSetEventHandler( this.GridData_Columns_Set );
            _gridData.Rows.Changed -= new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Changed );
            _gridData.Rows.ChangedAll -= new System.EventHandler( this.GridData_Rows_ChangedAll );
            _gridData.Rows.Inserted -= new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Inserted );
            _gridData.Rows.Removed -= new TeltaTro.Browser.BrowserDataRowsEventHandler( this.GridData_Rows_Removed );
            _gridData.FilterChanged -= new System.EventHandler( this.GridData_FilterChanged );
            _gridData.Disposed -= new System.EventHandler( this.GridData_Disposed );
        }



        /// <summary>
        /// Connects the virtual-grid callbacks (cell info, counts, saves) and the layout and
        /// selection notifications of a model; a model must be subscribed once per host or each
        /// event would run twice.
        /// </summary>
        private void SubscribeToGridModelEvents( Syncfusion.Windows.Forms.Grid.GridModel model )
        {
            model.QueryCellInfo += new Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventHandler( this.GridModel_QueryCellInfo );
            model.QueryColCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler( this.GridModel_QueryColCount );
            model.QueryRowCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler( this.GridModel_QueryRowCount );
            model.SaveCellInfo += new Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventHandler( this.GridModel_SaveCellInfo );
            model.ColsMoved += new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler( this.GridModel_ColsMoved );
            model.ColsHidden += new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_ColsHidden );
            model.ColWidthsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            model.RowsHidden += new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_RowsHidden );
            model.RowHeightsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_RowHeightsChanged );
            model.SelectionChanged += new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
        }


        private void UnsubscribeToGridModelEvents( Syncfusion.Windows.Forms.Grid.GridModel model )
        {
            model.QueryCellInfo -= new Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventHandler( this.GridModel_QueryCellInfo );
            model.QueryColCount -= new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler( this.GridModel_QueryColCount );
            model.QueryRowCount -= new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler( this.GridModel_QueryRowCount );
            model.SaveCellInfo -= new Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventHandler( this.GridModel_SaveCellInfo );
            model.ColsMoved -= new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler( this.GridModel_ColsMoved );
            model.ColsHidden -= new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_ColsHidden );
            model.ColWidthsChanged -= new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            model.RowsHidden -= new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_RowsHidden );
            model.RowHeightsChanged -= new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_RowHeightsChanged );
            model.SelectionChanged -= new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
        }



        /// <summary>
        /// Wires a single grid pane's view-level events; the navigation control creates panes on
        /// demand, so PaneCreated calls this for each new pane.
        /// </summary>
        private void SubscribeToGridControlEvents( TeltaTro.Browser.Windows.InternalGridControl gridControl )
        {
            gridControl.ViewLayout.LayoutChanged += new EventHandler( this.GridControl_ViewLayout_LayoutChanged );
            gridControl.HandleCursorChanging += new TeltaTro.Windows.Controls.HandleCursorChangingEventHandler( this.GridControl_HandleCursorChanging );
            gridControl.HandleMouseDown += new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseDown );
            gridControl.HandleMouseUp += new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseUp );
            gridControl.HandleMouseMove += new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseMove );
            gridControl.HandleMouseWheel += new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseWheel );
            gridControl.HandleKeyDown += new TeltaTro.Windows.Controls.HandleKeyEventHandler( this.GridControl_HandleKeyDown );
            gridControl.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler( this.GridControl_CellDoubleClick );
            gridControl.CurrentCellActivated += new System.EventHandler( this.GridControl_CurrentCellActivated );
            gridControl.CurrentCellDeactivated += new Syncfusion.Windows.Forms.Grid.GridCurrentCellDeactivatedEventHandler( this.GridControl_CurrentCellDeactivated );
        }


        private void UnsubscribeToGridControlEvents( TeltaTro.Browser.Windows.InternalGridControl gridControl )
        {
            gridControl.ViewLayout.LayoutChanged -= new EventHandler( this.GridControl_ViewLayout_LayoutChanged );
            gridControl.HandleCursorChanging -= new TeltaTro.Windows.Controls.HandleCursorChangingEventHandler( this.GridControl_HandleCursorChanging );
            gridControl.HandleMouseDown -= new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseDown );
            gridControl.HandleMouseUp -= new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseUp );
            gridControl.HandleMouseMove -= new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseMove );
            gridControl.HandleMouseWheel -= new TeltaTro.Windows.Controls.HandleMouseEventHandler( this.GridControl_HandleMouseWheel );
            gridControl.HandleKeyDown -= new TeltaTro.Windows.Controls.HandleKeyEventHandler( this.GridControl_HandleKeyDown );
            gridControl.CurrentCellActivated -= new System.EventHandler( this.GridControl_CurrentCellActivated );
            gridControl.CurrentCellDeactivated -= new Syncfusion.Windows.Forms.Grid.GridCurrentCellDeactivatedEventHandler( this.GridControl_CurrentCellDeactivated );
        }


        /// <summary>
        /// The navigation control reports pane creation and closing, which lets this control attach
        /// and detach per-pane handlers as the user splits the view.
        /// </summary>
        private void SubscribeToGridNavigationControlEvents()
        {
            _gridNavigationControl.PaneCreated += new Syncfusion.Windows.Forms.SplitterPaneEventHandler( this.GridNavigationControl_PaneCreated );
            _gridNavigationControl.PaneClosing += new Syncfusion.Windows.Forms.SplitterPaneEventHandler( this.GridNavigationControl_PaneClosing );
        }


        private void UnsubscribeToGridNavigationControlEvents()
        {
            _gridNavigationControl.PaneCreated -= new Syncfusion.Windows.Forms.SplitterPaneEventHandler( this.GridNavigationControl_PaneCreated );
            _gridNavigationControl.PaneClosing -= new Syncfusion.Windows.Forms.SplitterPaneEventHandler( this.GridNavigationControl_PaneClosing );
        }


        /// <summary>
        /// Uses the serialization mechanism of the Syncfusion Grid Model objects to make a deep clone of the
        /// grid model objects. Some properties are preserved by this call.
        /// </summary>
        /// <returns>Returns an initialized InternalGridModel with a deep copy of the grid model, and preserved properties</returns>
        private TeltaTro.Browser.Windows.InternalGridModel CloneGridModel()
        {
            // The stream is only needed during the copy and is disposed when the block ends, even
            // if LoadBinary throws.
            using ( System.IO.MemoryStream memoryStream = new System.IO.MemoryStream() )
            {
                this.MainGridControl.Model.SaveBinary( memoryStream );
                // SaveBinary leaves the position at the end of the written data; without
                // rewinding, LoadBinary would start reading at the end of the stream.
                memoryStream.Position = 0;
                // Loading the bytes back produces an independent model, so the old host can be
                // disposed without affecting the snapshot.
                Syncfusion.Windows.Forms.Grid.GridModel gridModel = Syncfusion.Windows.Forms.Grid.GridModel.LoadBinary( memoryStream );

                // save current cell position
                TeltaTro.Browser.Windows.BrowserRange currentCell =
                    TeltaTro.Browser.Windows.BrowserRange.Cell( this.MainGridControl.CurrentCell.RowIndex,
                        this.MainGridControl.CurrentCell.ColIndex );

                // save various split positions
                int hSplitPosition = this.Navigation.HorizontalSplit.Position;
                // Both split getters return 0 when there is no navigation control, so a snapshot
                // of a plain grid restores no split.
                int vSplitPosition = this.Navigation.VerticalSplit.Position;

                // save scroll bar values
                int[] hScrollBarValues = new int[] {
                    this.Navigation.HorizontalSplit.LeftScrollPosition,
                    this.Navigation.HorizontalSplit.RightScrollPosition };
                // Upper and lower top-row indices; the lower one reads 0 when the lower pane does
                // not exist.
                int[] vScrollBarValues = new int[] {
                    this.Navigation.VerticalSplit.UpperScrollPosition,
                    this.Navigation.VerticalSplit.LowerScrollPosition };

                // The snapshot bundles the model with the state that serialization does not keep,
                // and InitializeMainGridControl applies it in the matching order.
                return new TeltaTro.Browser.Windows.InternalGridModel( gridModel, currentCell, hSplitPosition, vSplitPosition, hScrollBarValues, vScrollBarValues );
            }
        }


        /// <summary>
        /// Creates and configures one grid, registers the custom header cell type and adds it to
        /// parent. The parent is this control or the navigation control, and the caller must then
        /// subscribe it through InitializeMainGridControl.
        /// </summary>
        private TeltaTro.Browser.Windows.InternalGridControl CreateGridControl( System.Windows.Forms.Control parent, Syncfusion.Windows.Forms.Grid.GridModel gridModel )
        {
            TeltaTro.Browser.Windows.InternalGridControl gridControl;
            if ( gridModel == null )
            {
                gridControl = new TeltaTro.Browser.Windows.InternalGridControl();
            }
            else
            {
                gridControl = new TeltaTro.Browser.Windows.InternalGridControl( gridModel );
            }
            // Property setting is bracketed by BeginInit and EndInit so the grid applies the whole
            // configuration together instead of relayouting after each property.
            gridControl.BeginInit();
            gridControl.AllowDragSelectedCols = true;
            gridControl.AllowDrop = false;
            gridControl.AllowScrollCurrentCellInView = Syncfusion.Windows.Forms.Grid.GridScrollCurrentCellReason.All;
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.HorizontalThumbTrack = true;
            gridControl.Name = "gridControl";
            gridControl.NumberedColHeaders = false;
            gridControl.Text = "TeltaTro Browser";
            gridControl.ThemesEnabled = false;
            gridControl.VerticalThumbTrack = false;
            // A model loaded from a snapshot may already carry the SortHeader cell model, and
            // adding the same key twice would fail, so it is added only when missing.
            if ( gridControl.CellModels.ContainsKey( "SortHeader" ) == false )
            { 
                gridControl.CellModels.Add( "SortHeader", new TeltaTro.Browser.Windows.BrowserColumnHeaderCellModel( gridControl.Model ) );
            }
            gridControl.ExcelLikeSelectionFrame = true;
            gridControl.ExcelLikeCurrentCell = true;
            gridControl.Font = this.Font;
           // Editing is locked in the grid itself when the data is read-only; SaveCellInfo also
           // refuses writes in that case.
           if ( _gridData != null )
            {
                gridControl.ReadOnly = _gridData.ReadOnly;
            }
            
            // Adding to the parent before EndInit means the grid is initialized while already
            // parented, which Dock Fill needs to size it.
            parent.Controls.Add( gridControl );
            gridControl.EndInit();
            return gridControl;
        }


        /// <summary>
        /// Plain mode: the grid is stored in _gridControl, which MainGridControl returns while no
        /// navigation control exists.
        /// </summary>
        private void InitializeGridControl( TeltaTro.Browser.Windows.InternalGridModel model )
        {
            // A null snapshot passes a null model, so CreateGridControl builds the grid with its
            // own default model.
            _gridControl = this.CreateGridControl( this, ( model != null ? model.Model : null ) );

            InitializeMainGridControl( model );
        }


        /// <summary>
        /// Shared setup for both host modes; it reaches the grid only through MainGridControl, so
        /// the host field must already be set when this runs.
        /// </summary>
        private void InitializeMainGridControl( TeltaTro.Browser.Windows.InternalGridModel model )
        {
            this.SubscribeToGridModelEvents( this.MainGridControl.Model );
            this.SubscribeToGridControlEvents( this.MainGridControl );

            // Cached counts and sizes are dropped so the next queries are answered by
            // QueryRowCount and QueryColCount from the current data.
            this.MainGridControl.ResetVolatileData();

            // The wrappers count the header row and column too; for example 10 data rows give
            // RowCount 10 and a wrapper count of 11.
            _browserRows.UpdateCount( this.MainGridControl.RowCount + 1 );
            _browserColumns.UpdateCount( this.MainGridControl.ColCount + 1 );
            
            this.UpdateVisibleRanges();

            this.MainGridControl.UpdateScrollBars();

            // run resize to fit so that MaxAliasLength dimentions stays as controls are added and removed
            this.MainGridControl.ColWidths.ResizeToFit( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 0, 1, 0, this.MainGridControl.ColCount ), Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeHeaders | Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeFooters );
            // Fits the header row height over columns 1 to ColCount, the same header-row range
            // used for the column widths above.
            this.MainGridControl.RowHeights.ResizeToFit( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 0, 1, 0, this.MainGridControl.ColCount ), Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeHeaders | Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeFooters );

            // Only a snapshot carries layout to restore; a fresh grid keeps its defaults.
            if ( model != null )
            {
                // reset various split positions
                this.Navigation.HorizontalSplit.Position = model.HSplitPosition;
                // Split positions are written before the scroll positions so that the second panes
                // exist, if they will at all, when their scroll setters run; those setters do
                // nothing when a pane is absent.
                this.Navigation.VerticalSplit.Position = model.VSplitPosition;

                // restore scroll bar values
                this.Navigation.HorizontalSplit.LeftScrollPosition = model.HScrollBarValues[0];
                this.Navigation.HorizontalSplit.RightScrollPosition = model.HScrollBarValues[1];
                this.Navigation.VerticalSplit.UpperScrollPosition = model.VScrollBarValues[0];
                this.Navigation.VerticalSplit.LowerScrollPosition = model.VScrollBarValues[1];

                // restore the previous active cell
                if ( model.CurrentCell.Type == TeltaTro.Browser.Windows.BrowserRange.RangeType.Cell )
                {
                    // Activating rather than just positioning the cell raises
                    // CurrentCellActivated, so listeners hear about the restored cell.
                    this.MainGridControl.CurrentCell.Activate( model.CurrentCell.Top, model.CurrentCell.Left );
                }
            }
        }


        /// <summary>
        /// Handlers are removed from the model and the view before the grid is disposed, so no
        /// event from the dying grid reaches this control.
        /// </summary>
        private void DisposeGridControl( System.Windows.Forms.Control parent )
        {
            this.UnsubscribeToGridModelEvents( _gridControl.Model );
            this.UnsubscribeToGridControlEvents( _gridControl );
            // The grid is taken out of the parent's control list before disposal and the field is
            // cleared, which switches MainGridControl to the navigation control when one exists.
            parent.Controls.Remove( _gridControl );
            _gridControl.Dispose();
            _gridControl = null;
        }


        /// <summary>
        /// Navigation mode: builds the splittable host, creates the main grid inside it and adds it
        /// to this control. Pane events are subscribed before ResumeLayout, so panes that appear
        /// during layout are also wired.
        /// </summary>
        private void InitializeNavigationControl( TeltaTro.Browser.Windows.InternalGridModel model )
        {
            _gridNavigationControl = new TeltaTro.Browser.Windows.InternalGridRecordNavigationControl();
            // Layout is suspended until all properties and the child grid are in place, avoiding
            // repeated layout passes.
            _gridNavigationControl.SuspendLayout();
            _gridNavigationControl.AllowAddNew = false;
            _gridNavigationControl.BorderStyle = BorderStyle.None;
            _gridNavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _gridNavigationControl.Name = "_gridNavigationControl";
            _gridNavigationControl.SplitBars = Syncfusion.Windows.Forms.DynamicSplitBars.Both;
            _gridNavigationControl.Text = "TeltaTro Browser Navigation";
            _gridNavigationControl.NavigationBar.TextBox.WordWrap = false;
            _gridNavigationControl.ThemesEnabled = false;
            this.SetNavigationControlFont();

            // create a new grid in the navigation control pane
            this.CreateGridControl( _gridNavigationControl, ( model != null ? model.Model : null ) );
            
            // add the navigation control
            this.Controls.Add( _gridNavigationControl );

            // Subscribing here means that PaneCreated, if raised for the main grid during layout,
            // wires that grid's view events.
            this.SubscribeToGridNavigationControlEvents();
            _gridNavigationControl.ResumeLayout( true );

            // By this point MainGridControl returns the navigation control's main pane, so the
            // model events are attached to the grid just created.
            this.InitializeMainGridControl( model );
        }


        /// <summary>
        /// Tears panes down from the outermost to the main one; the model handlers are taken off
        /// MainControl's model while pane (0, 0) still exists, and the host is then removed and
        /// released.
        /// </summary>
        private void DisposeNavigationControl()
        {
            // Disposing a pane closes it, so PaneClosing runs and detaches that pane's view
            // handlers before it is gone.
            _gridNavigationControl.DisposePane( 1, 1 );
            _gridNavigationControl.DisposePane( 1, 0 );
            _gridNavigationControl.DisposePane( 0, 1 );
            // Must run before pane (0, 0) is disposed, because that is the pane MainControl refers
            // to.
            this.UnsubscribeToGridModelEvents( _gridNavigationControl.MainControl.Model );
            _gridNavigationControl.DisposePane( 0, 0 );
            // Pane events are released only after all panes are disposed, so the PaneClosing
            // handlers above still ran for each of them.
            this.UnsubscribeToGridNavigationControlEvents();

            this.Controls.Remove( _gridNavigationControl );
            _gridNavigationControl.Dispose();
            _gridNavigationControl = null;
        }


        /// <summary>
        /// Does nothing in plain mode; OnFontChanged calls it on every font change.
        /// </summary>
        private void SetNavigationControlFont()
        {
            if ( _gridNavigationControl != null )
            {
                // The navigation control gets its own copy of the font rather than sharing this
                // control's instance.
                _gridNavigationControl.Font = this.Font.Clone() as System.Drawing.Font;
            }
        }



		/// <summary>
		/// Sets the column-wide style queried with row index -1: value type, editor and display
		/// format follow the data column's type. Grid column c maps to data column c - 1; for
		/// example grid column 3 reads data column 2.
		/// </summary>
		private void QueryColumnInfo( Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e )
		{
            // ColIndex is at least 1 here because GridModel_QueryCellInfo only routes positive
            // column indices, so the subtraction never gives -1.
            System.Type columnType = _gridData.Columns[ e.ColIndex - 1 ].Type;
			e.Style.CellValueType = columnType;
			if ( TeltaTro.Browser.BrowserColumnType.IsDateTime( columnType ) == true )
			{
                e.Style.CellType = Syncfusion.Windows.Forms.Grid.GridCellTypeName.MonthCalendar;
				e.Style.Format = "d";
				e.Style.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Hide;
			}
			else if ( TeltaTro.Browser.BrowserColumnType.IsLogical( columnType ) == true )
			{
				e.Style.CellType = Syncfusion.Windows.Forms.Grid.GridCellTypeName.ComboBox;
				e.Style.Format = "G"; // Syncfusion bug: if Format/CellType order is reversed, the combo item doesn't get completed
				e.Style.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Hide;
			}
			else if ( TeltaTro.Browser.BrowserColumnType.IsNumber( columnType ) == true )
			{
                e.Style.CellType = Syncfusion.Windows.Forms.Grid.GridCellTypeName.FormulaCell;
				int decimals = 0;
                // Only Decimal columns carry their own precision; for example a Decimal column
                // with Decimals 2 gets a two-place format.
                if ( columnType == typeof( System.Decimal ) )
				{
					decimals = _gridData.Columns[ e.ColIndex - 1 ].Decimals;
				}
                else if ( columnType == typeof( System.Double ) || columnType == typeof( System.Single ) )
				{
					// Double and Single follow the current UI culture's default digits; any other
					// number type keeps 0 decimals.
					decimals = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalDigits;
				}
				// The decimal count chosen above is turned into the cell's display format.
				e.Style.Format = TeltaTro.Browser.BrowserColumnType.GetDecimalFormat( decimals );
			}
			else
			{
				e.Style.Format = "G";
			}
			// Marking the query handled tells the grid to use this style as given.
			e.Handled = true;
		}


		/// <summary>
		/// Fills a column header cell (row 0) with the alias, the SortHeader cell type, and a tag
		/// carrying sort direction and whether the data's filter refers to this column.
		/// </summary>
		private void QueryColumnHeaderInfo( Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e )
		{
			e.Style.Text = _gridData.Columns[ e.ColIndex - 1 ].Alias;
            e.Style.CellType = "SortHeader";
            // The tag is rebuilt on every query, so a filter change becomes visible once
            // GridData_FilterChanged invalidates row 0.
            e.Style.Tag = new TeltaTro.Browser.Windows.BrowserColumnHeaderInfo( _gridData.Columns[ e.ColIndex - 1 ].SortDirection, HasFilter( _gridData.Columns[ e.ColIndex - 1 ], this.Data.Filter ) );
			e.Style.Font.Bold = false;
			e.Handled = true;
		}


		/// <summary>
		/// Walks a filter tree to find whether any column filter names this column's alias.
		/// Conditional nodes match if any child matches, decorators pass through to their wrapped
		/// filter, and a null or unrecognized filter gives false.
		/// </summary>
		private static Boolean HasFilter( TeltaTro.Browser.IBrowserDataColumn dataColumn, TeltaTro.Browser.IBrowserDataFilter filter )
		{
			TeltaTro.Browser.IBrowserDataFilterConditional conditional = filter as TeltaTro.Browser.IBrowserDataFilterConditional;
			TeltaTro.Browser.IBrowserDataFilterDecorator decorator = filter as TeltaTro.Browser.IBrowserDataFilterDecorator;
			TeltaTro.Browser.IBrowserDataFilterColumn column = filter as TeltaTro.Browser.IBrowserDataFilterColumn;
			// Only a match returns early from the loop; when no child matches, control falls
			// through to the final return false.
			if ( conditional != null )
			{
				foreach ( TeltaTro.Browser.IBrowserDataFilter f in conditional.Filters )
				{
					if ( HasFilter( dataColumn, f ) == true )
					{
						return true;
					}
				}
			}
			else if ( decorator != null )
			{
				// A decorator adds nothing of its own, so the answer is whatever its inner filter
				// gives.
				return HasFilter( dataColumn, decorator.Filter );
			}
			else if ( column != null )
			{
				// Columns are matched by alias, so two columns with the same alias would both show
				// as filtered.
				return ( column.ColumnAlias == dataColumn.Alias );
			}
			return false;
		}


		/// <summary>
		/// Row headers show the grid row index, which is one above the data index; data row 0
		/// appears as 1.
		/// </summary>
		private void QueryRowHeaderInfo( Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e )
		{
			e.Style.CellValue = e.RowIndex;
            e.Style.Font.Bold = false;
			e.Handled = true;
		}


        /// <summary>
        /// Fetches one data value. Grid row r, column c reads data row r - 1, column c - 1; for
        /// example grid cell (5, 3) reads Rows[4, 2].
        /// </summary>
        private void QueryCellInfo( Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e )
        {
            e.Style.CellValue = _gridData.Rows[ e.RowIndex - 1, e.ColIndex - 1 ];

            // Even grid rows (2, 4, 6 and so on) get a half-strength AliceBlue blend over their
            // normal background, shading every second data row.
            if ( e.RowIndex % 2 == 0 )
            {
                e.Style.BackColor = TeltaTro.Browser.Windows.BrowserColorUtilities.AlphaBlend( System.Drawing.Color.AliceBlue, e.Style.BackColor, 128 );
            }

            e.Handled = true;
        }


        /// <summary>
        /// Writes an edited grid value back to the data at the same shifted indices as
        /// QueryCellInfo.
        /// </summary>
        private void SaveCellInfo( Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e )
        {
            // With read-only data nothing is written and e.Handled stays false, leaving the save
            // to the grid's default handling.
            if ( !_gridData.ReadOnly )
            {
                _gridData.Rows[ e.RowIndex - 1, e.ColIndex - 1 ] = e.Style.CellValue;

                e.Handled = true;
            }
        }


        /// <summary>
        /// Applies the invalidation to every existing pane, because the panes show the same model
        /// and each must repaint the range.
        /// </summary>
        private void InvalidateGridRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo range )
        {
            if ( this.GetGridControl( 0, 0 ) != null )
            {
                this.GetGridControl( 0, 0 ).InvalidateRange( range );
            }
            if ( this.GetGridControl( 0, 1 ) != null )
            {
                this.GetGridControl( 0, 1 ).InvalidateRange( range );
            }
            if ( this.GetGridControl( 1, 0 ) != null )
            {
                this.GetGridControl( 1, 0 ).InvalidateRange( range );
            }
            if ( this.GetGridControl( 1, 1 ) != null )
            {
                this.GetGridControl( 1, 1 ).InvalidateRange( range );
            }
        }


        /// <summary>
        /// Forces an immediate full repaint of each existing pane, skipping slots that have no
        /// grid.
        /// </summary>
        private void RefreshGrid()
        {
            if ( this.GetGridControl( 0, 0 ) != null )
            {
                this.GetGridControl( 0, 0 ).Refresh();
            }
            if ( this.GetGridControl( 0, 1 ) != null )
            {
                this.GetGridControl( 0, 1 ).Refresh();
            }
            if ( this.GetGridControl( 1, 0 ) != null )
            {
                this.GetGridControl( 1, 0 ).Refresh();
            }
            if ( this.GetGridControl( 1, 1 ) != null )
            {
                this.GetGridControl( 1, 1 ).Refresh();
            }
        }


        /// <summary>
        /// Immediate repaint of a range in each existing pane; RefreshColumns and RefreshRows pass
        /// their widened ranges here.
        /// </summary>
        private void RefreshGridRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo range )
        {
            if ( this.GetGridControl( 0, 0 ) != null )
            {
                this.GetGridControl( 0, 0 ).RefreshRange( range );
            }
            if ( this.GetGridControl( 0, 1 ) != null )
            {
                this.GetGridControl( 0, 1 ).RefreshRange( range );
            }
            if ( this.GetGridControl( 1, 0 ) != null )
            {
                this.GetGridControl( 1, 0 ).RefreshRange( range );
            }
            if ( this.GetGridControl( 1, 1 ) != null )
            {
                this.GetGridControl( 1, 1 ).RefreshRange( range );
            }
        }

        #endregion


        #region IBrowserSelection

        /// <summary>
        /// Selects or deselects a range in the grid. The model's SelectionChanged handler is
        /// detached meanwhile, so listeners receive a single PropertySet notification instead of a
        /// MouseOperation one from the grid.
        /// </summary>
        void TeltaTro.Browser.Windows.IBrowserSelection.Select( TeltaTro.Browser.Windows.BrowserRange range, Boolean select )
        {
            // Detaching by an equal delegate removes the handler attached in
            // SubscribeToGridModelEvents.
            this.MainGridControl.Model.SelectionChanged -= new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
            try
            {
                switch ( range.Type )
                {
                    case TeltaTro.Browser.Windows.BrowserRange.RangeType.Cell:
                        this.MainGridControl.Selections.SelectRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( range.Top, range.Left, range.Bottom, range.Right ), select );
                        break;
                    case TeltaTro.Browser.Windows.BrowserRange.RangeType.Row:
                        this.MainGridControl.Selections.SelectRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows( range.Top, range.Bottom ), select );
                        break;
                    case TeltaTro.Browser.Windows.BrowserRange.RangeType.Column:
                        this.MainGridControl.Selections.SelectRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols( range.Left, range.Right ), select );
                        break;
                    case TeltaTro.Browser.Windows.BrowserRange.RangeType.Table:
                        this.MainGridControl.Selections.SelectRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table(), select );
                        break;
                }
                // Raised inside the try so that it fires only when the selection call did not
                // throw.
                this.OnGridControlSelectionChanged( BrowserEventReason.PropertySet );
            }
            finally
            {
                // Reattached in finally so that an exception in the selection call cannot leave
                // user selections unreported.
                this.MainGridControl.Model.SelectionChanged += new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
            }
        }



        /// <summary>
        /// Clears every selection, with the same detach and reattach around it as Select, so one
        /// PropertySet notification results.
        /// </summary>
        void TeltaTro.Browser.Windows.IBrowserSelection.Clear()
        {
            this.MainGridControl.Model.SelectionChanged -= new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
            try
            {
                this.MainGridControl.Selections.Clear( true );
                this.OnGridControlSelectionChanged( BrowserEventReason.PropertySet );
            }
            finally
            {
                this.MainGridControl.Model.SelectionChanged += new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler( this.GridModel_SelectionChanged );
            }
        }



        /// <summary>
        /// Sums up all selected ranges as one kind. Any Table range wins; otherwise any Cells
        /// range, or a mix of rows and columns, reads as Cell; then Column, then Row; an empty
        /// selection gives None.
        /// </summary>
        TeltaTro.Browser.Windows.BrowserSelectionType TeltaTro.Browser.Windows.IBrowserSelection.Type
        {
            get 
            {
                Boolean hasCols = false, hasRows = false, hasCells = false, hasTable = false; 
                foreach ( Syncfusion.Windows.Forms.Grid.GridRangeInfo info in this.MainGridControl.Selections.Ranges )
                {
                    switch ( info.RangeType )
                    {
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cells:
                            hasCells = true;
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cols:
                            hasCols = true;
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Rows:
                            hasRows = true;
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Table:
                            hasTable = true;
                            break;
                    }
                }
                // Checked first because a whole-table selection covers every other kind.
                if ( hasTable == true )
                {
                    return TeltaTro.Browser.Windows.BrowserSelectionType.Table;
                }
                else if ( hasCells == true || ( hasRows == true && hasCols == true ) )
                {
                    // Rows and columns selected together form no single line kind, so the mix is
                    // reported as cells.
                    return TeltaTro.Browser.Windows.BrowserSelectionType.Cell;
                }
                else if ( hasCols == true )
                {
                    return TeltaTro.Browser.Windows.BrowserSelectionType.Column;
                }
                else if ( hasRows == true )
                {
                    return TeltaTro.Browser.Windows.BrowserSelectionType.Row;
                }
                else
                {
                    return TeltaTro.Browser.Windows.BrowserSelectionType.None;
                }
            }
        }

        /// <summary>
        /// Lists the selected column ranges; a Table range becomes every column from 0 to ColCount,
        /// which includes the row header column.
        /// </summary>
        TeltaTro.Browser.Windows.BrowserRange [] TeltaTro.Browser.Windows.IBrowserSelection.SelectedColumns
        {
            get
            {
                ArrayList rangeList = new ArrayList();
                foreach ( Syncfusion.Windows.Forms.Grid.GridRangeInfo range in this.MainGridControl.Selections.Ranges.GetColRanges( Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cols ) )
                {
                    switch ( range.RangeType )
                    {
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cols:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Columns( range.Left, range.Right ) );
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Table:
                            // For example with 5 data columns a table selection is reported as
                            // columns 0 to 5.
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Columns( 0, this.MainGridControl.ColCount ) );
                            break;
                    }
                }

                return rangeList.ToArray( typeof( TeltaTro.Browser.Windows.BrowserRange ) ) as TeltaTro.Browser.Windows.BrowserRange [];
            }
        }

        /// <summary>
        /// Counterpart of SelectedColumns for rows; Table expands to rows 0 to RowCount, including
        /// the header row.
        /// </summary>
        TeltaTro.Browser.Windows.BrowserRange [] TeltaTro.Browser.Windows.IBrowserSelection.SelectedRows
        {
            get
            {
                ArrayList rangeList = new ArrayList();
                foreach ( Syncfusion.Windows.Forms.Grid.GridRangeInfo range in this.MainGridControl.Selections.Ranges.GetRowRanges( Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Rows ) )
                {
                    switch ( range.RangeType )
                    {
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Rows:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Rows( range.Top, range.Bottom ) );
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Table:
                            // For example with 10 data rows a table selection is reported as rows
                            // 0 to 10.
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Rows( 0, this.MainGridControl.RowCount ) );
                            break;
                    }
                }
                return rangeList.ToArray( typeof( TeltaTro.Browser.Windows.BrowserRange ) ) as TeltaTro.Browser.Windows.BrowserRange [];
            }
        }

        /// <summary>
        /// Converts every selected range one for one, keeping its kind, so row, column and table
        /// ranges appear here as well as cell blocks.
        /// </summary>
        TeltaTro.Browser.Windows.BrowserRange [] TeltaTro.Browser.Windows.IBrowserSelection.SelectedCells
        {
            get
            {
                ArrayList rangeList = new ArrayList();
                foreach ( Syncfusion.Windows.Forms.Grid.GridRangeInfo range in this.MainGridControl.Selections.Ranges )
                {
                    switch ( range.RangeType )
                    {
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cells:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Cells( range.Top, range.Left, range.Bottom, range.Right ) );
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Rows:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Rows( range.Top, range.Bottom ) );
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Cols:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Columns( range.Left, range.Right ) );
                            break;
                        case Syncfusion.Windows.Forms.Grid.GridRangeInfoType.Table:
                            rangeList.Add( TeltaTro.Browser.Windows.BrowserRange.Table() );
                            break;
                    }
                }
                return rangeList.ToArray( typeof( TeltaTro.Browser.Windows.BrowserRange ) ) as TeltaTro.Browser.Windows.BrowserRange [];
            }
        }



        /// <summary>
        /// Explicit event backed by _browserSelectionChanged, which OnGridControlSelectionChanged
        /// invokes.
        /// </summary>
        event BrowserSelectionChangedEventHandler TeltaTro.Browser.Windows.IBrowserSelection.Changed
        {
            add { _browserSelectionChanged += value; }
            remove { _browserSelectionChanged -= value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Index is a grid row index, so 0 is the header row and data rows start at 1; the wrappers
        /// use these internal members.
        /// </summary>
        internal Boolean GetRowHidden( Int32 index )
        {
            return this.MainGridControl.Rows.Hidden[ index ];
        }


        /// <summary>
        /// Hides or shows rows range.Top to range.Bottom from values, one entry per row, and
        /// reports the change with the previous flags. RowsHidden is detached meanwhile so the
        /// grid's own notification does not produce a second report.
        /// </summary>
        internal void SetRowHidden( TeltaTro.Browser.Windows.BrowserRange range, Boolean [] values )
        {
            this.MainGridControl.Model.RowsHidden -= new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_RowsHidden );
            try
            {
                // Previous flags are read before writing so listeners can tell what changed.
                Boolean[] previousValues = this.MainGridControl.Rows.Hidden.GetRange( range.Top, range.Bottom );
                this.MainGridControl.Rows.Hidden.SetRange( range.Top, range.Bottom, values );

                // Raised inside the try, so it reports only writes that succeeded.
                this.OnRowsHiddenChanged( range, previousValues, BrowserEventReason.PropertySet );
            }
            finally
            {
                this.MainGridControl.Model.RowsHidden += new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_RowsHidden );
            }
        }


        internal Boolean GetColumnHidden( Int32 index )
        {
            return this.MainGridControl.Cols.Hidden[ index ];
        }


        internal void SetColumnHidden( TeltaTro.Browser.Windows.BrowserRange range, Boolean [] values )
        {
            this.MainGridControl.Model.ColsHidden -= new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_ColsHidden );
            try
            {
                Boolean[] previousValues = this.MainGridControl.Cols.Hidden.GetRange( range.Left, range.Right );
                this.MainGridControl.Cols.Hidden.SetRange( range.Left, range.Right, values );

                this.OnColumnsHiddenChanged( range, previousValues, BrowserEventReason.PropertySet );
            }
            finally
            {
                this.MainGridControl.Model.ColsHidden += new Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventHandler( this.GridModel_ColsHidden );
            }
        }


        /// <summary>
        /// Reports the default height for rows without their own size, so the caller always gets an
        /// effective value.
        /// </summary>
        internal Int32 GetRowHeight( Int32 index )
        {
            if ( this.MainGridControl.RowHeights.IsDefault( index ) == true)
            {
                return this.MainGridControl.DefaultRowHeight;
            }
            else
            {
                 return this.MainGridControl.RowHeights.GetSize( index );
            }
        }


        internal Int32 DefaultRowHeight
        {
            get { return this.MainGridControl.DefaultRowHeight; }
            set { this.MainGridControl.DefaultRowHeight = value; }
        }


        /// <summary>
        /// Same rule as GetRowHeight applied to column widths.
        /// </summary>
        internal Int32 GetColumnWidth( Int32 index )
        {
            if ( this.MainGridControl.ColWidths.IsDefault( index ) == true)
            {
                return this.MainGridControl.DefaultColWidth;
            }
            else
            {
                return this.MainGridControl.ColWidths.GetSize( index );
            }
        }


        internal Int32 DefaultColumnWidth
        {
            get { return this.MainGridControl.DefaultColWidth; }
            set { this.MainGridControl.DefaultColWidth = value; }
        }


        /// <summary>
        /// Writes heights for rows range.Top to range.Bottom and reports the old heights with
        /// reason PropertySet; RowHeightsChanged is detached so the grid's own notification is not
        /// sent a second time.
        /// </summary>
        internal void SetRowHeights( TeltaTro.Browser.Windows.BrowserRange range, Int32 [] values )
        {
            this.MainGridControl.Model.RowHeightsChanged -= new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_RowHeightsChanged );
            try
            {
                Int32 [] previousValues = this.MainGridControl.RowHeights.GetRange( range.Top, range.Bottom );
                this.MainGridControl.RowHeights.SetRange( range.Top, range.Bottom, values );
                // The rows wrapper raises the notification itself, with the previous heights read
                // above.
                _browserRows.OnHeightChanged( range, BrowserEventReason.PropertySet, previousValues );
            }
            finally
            {
                this.MainGridControl.Model.RowHeightsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_RowHeightsChanged );
            }
        }


        /// <summary>
        /// Returns two parallel arrays with one entry per row that has an explicitly set height;
        /// rows at the default height are absent, and both arrays are empty when none are set.
        /// </summary>
        internal void GetCustomRowHeights( out Int32 [] indexes, out Int32 [] heightValues )
        {
            System.Collections.ArrayList indexesList = new System.Collections.ArrayList();
            System.Collections.ArrayList heightValuesList = new System.Collections.ArrayList();

            foreach ( Syncfusion.Windows.Forms.Grid.GridRowHeight info in this.MainGridControl.RowHeightEntries )
            {
                indexesList.Add( info.RowIndex );
                heightValuesList.Add( info.Height );
            }
            indexes = indexesList.ToArray( typeof( System.Int32 ) ) as System.Int32 [];
            heightValues = heightValuesList.ToArray( typeof( System.Int32 ) ) as System.Int32 [];
        }


        /// <summary>
        /// Collects the grid indices of the rows that have a hidden-state entry in the grid.
        /// </summary>
        internal Int32 [] GetHiddenRows()
        {
            System.Collections.ArrayList indexesList = new System.Collections.ArrayList();
            foreach ( Syncfusion.Windows.Forms.Grid.GridRowHidden info in this.MainGridControl.RowHiddenEntries )
            {
                indexesList.Add( info.RowIndex );
            }
            return indexesList.ToArray( typeof( System.Int32 ) ) as System.Int32 [];
        }


        /// <summary>
        /// Column counterpart of SetRowHeights, using range.Left to range.Right and the
        /// ColWidthsChanged handler.
        /// </summary>
        internal void SetColumnWidths( TeltaTro.Browser.Windows.BrowserRange range, Int32 [] values )
        {
            this.MainGridControl.Model.ColWidthsChanged -= new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            try
            {
                Int32 [] previousValues = this.MainGridControl.ColWidths.GetRange( range.Left, range.Right );
                this.MainGridControl.ColWidths.SetRange( range.Left, range.Right, values );
                _browserColumns.OnWidthChanged( range, BrowserEventReason.PropertySet, previousValues );
            }
            finally
            {
                this.MainGridControl.Model.ColWidthsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            }
        }


        /// <summary>
        /// Parallel arrays of column index and width for the columns that have an explicitly set
        /// width, built like GetCustomRowHeights.
        /// </summary>
        internal void GetCustomColumnWidths( out Int32 [] indexes, out Int32 [] widthValues )
        {
            System.Collections.ArrayList indexesList = new System.Collections.ArrayList();
            System.Collections.ArrayList widthValuesList = new System.Collections.ArrayList();

            foreach ( Syncfusion.Windows.Forms.Grid.GridColWidth info in this.MainGridControl.ColWidthEntries )
            {
                indexesList.Add( info.ColIndex );
                widthValuesList.Add( info.Width );
            }
            indexes = indexesList.ToArray( typeof( System.Int32 ) ) as System.Int32 [];
            widthValues = widthValuesList.ToArray( typeof( System.Int32 ) ) as System.Int32 [];
        }


        /// <summary>
        /// Moves count grid columns from index from to index to, then mirrors the move in the data
        /// and the columns wrapper with reason PropertySet; ColsMoved is detached so the move is
        /// not applied to the data twice.
        /// </summary>
        internal void MoveColumns( Int32 from, Int32 count, Int32 to )
        {
            this.MainGridControl.Model.ColsMoved -= new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler( this.GridModel_ColsMoved );
            try
            {
                this.MainGridControl.Cols.MoveRange( from, count, to );
                // For example moving grid columns 3 and 4 to 1 calls the data's Move(2, 2, 0),
                // because data columns are one below grid columns.
                this.OnColumnsMoved( from, count, to, BrowserEventReason.PropertySet );
            }
            finally
            {
                this.MainGridControl.Model.ColsMoved += new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler( this.GridModel_ColsMoved );
            }
        }


        /// <summary>
        /// A pane's visible block as a cell range from its top-left to bottom-right indices; a
        /// missing pane gives null.
        /// </summary>
        private static TeltaTro.Browser.Windows.BrowserRange GetVisibleRange( TeltaTro.Browser.Windows.InternalGridControl control )
        {
            if ( control != null )
            {
                return TeltaTro.Browser.Windows.BrowserRange.Cells( control.TopRowIndex, control.LeftColIndex, control.BottomRowIndex, control.RightColIndex );
            }
            return null;
        }


        /// <summary>
        /// Refreshes the four entries of _visibleRanges, fits the row header width in the left-hand
        /// panes, and on any change raises VisibleRangesChanged and tells cached data which rows
        /// are on screen.
        /// </summary>
        private void UpdateVisibleRanges()
        {
            Boolean changed = false;

            // The main pane fills slot (0, 0) whichever host is in use.
            TeltaTro.Browser.Windows.BrowserRange range = GetVisibleRange( this.MainGridControl );

            if ( _visibleRanges[ 0, 0 ] != range )
            {
                _visibleRanges[ 0, 0 ] = range;
                if ( range != null )
                {
                    // Only the left-hand panes (0, 0) and (1, 0) show the row header column, so
                    // only they trigger a header width fit.
                    this.ResizeRowHeaderColumnWithinVisibleRange( range );
                }
                changed = true;
            }

            range = GetVisibleRange( this.GetGridControl( 0, 1 ) );
            if ( _visibleRanges[ 0, 1 ] != range )
            {
                _visibleRanges[ 0, 1 ] = range;
                changed = true;
            }

            range = GetVisibleRange( this.GetGridControl( 1, 0 ) );
            if ( _visibleRanges[ 1, 0 ] != range )
            {
                _visibleRanges[ 1, 0 ] = range;
                if ( range != null )
                {
                    this.ResizeRowHeaderColumnWithinVisibleRange( range );
                }
                changed = true;
            }

            range = GetVisibleRange( this.GetGridControl( 1, 1 ) );
            if ( _visibleRanges[ 1, 1 ] != range )
            {
                _visibleRanges[ 1, 1 ] = range;
                changed = true;
            }

            if ( changed == true )
            {
                // Raised once per call, however many panes changed.
                this.OnVisibleRangeChanged();

                // tell the data which range are visisble
                TeltaTro.Browser.ICachedBrowserData cachedData = _gridData as TeltaTro.Browser.ICachedBrowserData;
                if ( cachedData != null )
                {
                    System.Collections.ArrayList rangeList = new System.Collections.ArrayList();
                    if ( _visibleRanges[ 0, 0 ] != null )
                    {
                        // Grid rows convert to zero-based data rows by subtracting one; for
                        // example visible grid rows 1 to 20 ask for data rows 0 to 19. The header
                        // row 0 becomes -1.
                        rangeList.Add( TeltaTro.Browser.BrowserDataRange.Rows( _visibleRanges[ 0, 0 ].Top - 1, _visibleRanges[ 0, 0 ].Bottom - 1 ) );
                    }
                    if ( _visibleRanges[ 1, 0 ] != null )
                    {
                        rangeList.Add( TeltaTro.Browser.BrowserDataRange.Rows( _visibleRanges[ 1, 0 ].Top - 1, _visibleRanges[ 1, 0 ].Bottom - 1 ) );
                    }
                    if ( _visibleRanges[ 0, 1 ] != null )
                    {
                        rangeList.Add( TeltaTro.Browser.BrowserDataRange.Rows( _visibleRanges[ 0, 1 ].Top - 1, _visibleRanges[ 0, 1 ].Bottom - 1 ) );
                    }
                    if ( _visibleRanges[ 1, 1 ] != null )
                    {
                        rangeList.Add( TeltaTro.Browser.BrowserDataRange.Rows( _visibleRanges[ 1, 1 ].Top - 1, _visibleRanges[ 1, 1 ].Bottom - 1 ) );
                    }
                    // An empty list is sent as null rather than an empty array.
                    cachedData.RangeOfInterest = rangeList.Count > 0 ? rangeList.ToArray( typeof( TeltaTro.Browser.BrowserDataRange) ) as TeltaTro.Browser.BrowserDataRange [] : null;
                }
            }
        }


        private void ResizeRowHeaderColumnWithinVisibleRange( TeltaTro.Browser.Windows.BrowserRange visibleRange )
        {
            // This is a hack to work around a bug in the Syncfusion.Windows.Forms.Grid product. The problem used to show up
            // in .NET version 1.1, but don't anymore, so there's probably something broken with the optimization. 
            // We need to create some sort of extension to the Syncfusion.Grid product to fix the problem since it
            // isn't going to be corrected either in any immediate time-frame as the Syncfusion.Grid component is getting
            // replaces as of right now (20040623). When/if the problem pops up again, the fix would be to change the call to 
            // just ResizeToFit with 0, 0, MainGridControl.RowCount, 0.
            this.MainGridControl.Model.ColWidthsChanged -= new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            // The fit below can change column 0's width; with the handler detached, that change is
            // reported only once, by the explicit check afterwards.
            try
            {
                // Width is read through the Columns wrapper before and after the fit, so a
                // notification is raised only when the width really moved.
                int previousWidth = this.Columns[ 0 ].Width;
                this.MainGridControl.ColWidths.ResizeToFit( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( visibleRange.Top, 0, visibleRange.Bottom, 0), Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeHeaders );
                if ( previousWidth != this.Columns[ 0 ].Width )
                {
                    // Reported as MouseOperation rather than PropertySet, with the old width as
                    // the saved value.
                    _browserColumns.OnWidthChanged( TeltaTro.Browser.Windows.BrowserRange.Column( 0 ), BrowserEventReason.MouseOperation, new Int32 [] { previousWidth } );
                }
            }
            finally
            {
                this.MainGridControl.Model.ColWidthsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler( this.GridModel_ColWidthsChanged );
            }
        }


		/// <summary>
		/// Called after any column change in the data: clamps the current cell, makes the grid
		/// requery the column count, updates the wrapper count and visible ranges, then repaints
		/// columns from - 1 to to + 1.
		/// </summary>
		private void RefreshColumns( Int32 from, Int32 to )
		{
            // A current column at or past data count + 1 no longer exists; for example with 4 data
            // columns, grid column 5 or more is dropped as current cell.
            if ( this.MainGridControl.CurrentCell.ColIndex >= this.Data.Columns.Count + 1 )
            {
                this.MainGridControl.ResetCurrentCellInfo();
            }
            ( this.MainGridControl.Model.VolatileData as Syncfusion.Windows.Forms.Grid.IGridVolatileData ).ResetColCount();
			this.MainGridControl.UpdateScrollBars();

            // Plus one keeps the row header column in the wrapper's count, matching
            // InitializeMainGridControl.
            _browserColumns.UpdateCount( this.MainGridControl.ColCount + 1 );
            this.UpdateVisibleRanges();

			// The range is widened by one column on each side; for example from 1 to 5 refreshes
			// grid columns 0 to 6.
			Syncfusion.Windows.Forms.Grid.GridRangeInfo range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols( from - 1, to + 1 );
            this.RefreshGridRange( range );
		}


		/// <summary>
		/// Repaints grid rows from - 1 to to + 1; row counts are not reread, so callers that change
		/// the count call OnRowCountChanged first.
		/// </summary>
		private void RefreshRows( Int32 from, Int32 to )
		{
			// For example grid rows 4 to 5 refresh rows 3 to 6.
			Syncfusion.Windows.Forms.Grid.GridRangeInfo range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows( from - 1, to + 1 );
            this.RefreshGridRange( range );
		}


		/// <summary>
		/// Row counterpart of the count handling in RefreshColumns: drop an out-of-range current
		/// cell, requery the row count, update scroll bars, wrapper count and visible ranges.
		/// </summary>
		private void OnRowCountChanged()
		{
            // With 10 data rows the valid grid rows are 1 to 10, so a current row of 11 or more is
            // reset.
            if ( this.MainGridControl.CurrentCell.RowIndex >= this.Data.Rows.Count + 1 )
            {
                this.MainGridControl.ResetCurrentCellInfo();
            }
            ( this.MainGridControl.Model.VolatileData as Syncfusion.Windows.Forms.Grid.IGridVolatileData ).ResetRowCount();
			this.MainGridControl.UpdateScrollBars();

            // Plus one includes the header row, so the wrapper count stays one above the data row
            // count.
            _browserRows.UpdateCount( this.MainGridControl.RowCount + 1 );
            this.UpdateVisibleRanges();
		}


		/// <summary>
		/// Reached only from the Navigation.Visible setter, after the host swap has finished.
		/// </summary>
		private void OnNavigationChanged()
		{
            if ( _navigationChangedEvent != null )
            {
                _navigationChangedEvent( this, System.EventArgs.Empty );
            }
		}


		private void OnHandleCursorChanging( TeltaTro.Windows.Controls.HandleCursorChangingEventArgs e )
		{
            if ( this.HandleCursorChanging != null )
			{
                this.HandleCursorChanging( this, e );
            }
        }


		/// <summary>
		/// Gives subscribers a wrapped copy of the event and returns true when any of them set
		/// Handled; with no subscribers the result is false, so normal processing continues.
		/// </summary>
		private Boolean OnHandleMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
            if ( this.HandleMouseDown != null )
            {
                TeltaTro.Windows.Controls.HandleMouseEventArgs args = new TeltaTro.Windows.Controls.HandleMouseEventArgs( e );
                this.HandleMouseDown( this, args );
                // Only the wrapper's flag is returned; the caller decides whether to suppress its
                // own handling.
                return ( args.Handled );
            }
            return false;
        }


		private Boolean OnHandleMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
            if ( this.HandleMouseUp != null )
            {
                TeltaTro.Windows.Controls.HandleMouseEventArgs args = new TeltaTro.Windows.Controls.HandleMouseEventArgs( e );
                this.HandleMouseUp( this, args );
                return ( args.Handled );
            }
            return false;
        }


		private Boolean OnHandleMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
            if ( this.HandleMouseMove != null )
            {
                TeltaTro.Windows.Controls.HandleMouseEventArgs args = new TeltaTro.Windows.Controls.HandleMouseEventArgs( e );
                this.HandleMouseMove( this, args );
                return ( args.Handled );
            }
            return false;
        }


		private Boolean OnHandleMouseWheel( System.Windows.Forms.MouseEventArgs e )
		{
            if ( this.HandleMouseWheel != null )
            {
                TeltaTro.Windows.Controls.HandleMouseEventArgs args = new TeltaTro.Windows.Controls.HandleMouseEventArgs( e );
                this.HandleMouseWheel( this, args );
                return ( args.Handled );
            }
            return false;
        }


		private void OnHandleKeyDown( System.Windows.Forms.KeyEventArgs e )
        {
            if ( this.HandleKeyDown != null )
            {
                this.HandleKeyDown( this, e );
            }
        }


        /// <summary>
        /// A current cell change also raises CanCopyChanged, because the copy source follows the
        /// current cell.
        /// </summary>
        private void OnCurrentCellChanged()
        {
            if ( this.CurrentCellChanged != null )
            {
                this.CurrentCellChanged( this, System.EventArgs.Empty );
            }
            // Raised after CurrentCellChanged, so those listeners have already seen the new cell.
            this.OnCanCopyChanged();
        }


        /// <summary>
        /// Forwards a selection change with its reason and then raises CanCopyChanged, since
        /// copying depends on what is selected.
        /// </summary>
        private void OnGridControlSelectionChanged( BrowserEventReason reason )
        {
            if ( _browserSelectionChanged != null )
            {
                _browserSelectionChanged( this, new BrowserSelectionChangedEventArgs( reason ) );
            }
            this.OnCanCopyChanged();
        }


        private void OnCanCopyChanged()
        {
            if ( _canCopyChangedEvent != null )
            {
                _canCopyChangedEvent( this, System.EventArgs.Empty );
            }
        }


        /// <summary>
        /// Repaints the row just above the changed range, then lets the rows wrapper report the
        /// change with the saved flags.
        /// </summary>
        private void OnRowsHiddenChanged( TeltaTro.Browser.Windows.BrowserRange range, Boolean[] savedValues, BrowserEventReason reason )
        {
            // When the range starts at row 0 there is no row above it, so nothing is invalidated.
            if ( range.Top > 0 )
            {
                this.InvalidateGridRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row( range.Top - 1 ) );
            }
            _browserRows.OnHiddenChanged( range, reason, savedValues );
        }


        /// <summary>
        /// Column counterpart of OnRowsHiddenChanged: repaints the column left of the range when
        /// one exists, then notifies the columns wrapper.
        /// </summary>
        private void OnColumnsHiddenChanged( TeltaTro.Browser.Windows.BrowserRange range, Boolean[] savedValues, BrowserEventReason reason )
        {
            if ( range.Left > 0 )
            {
                this.InvalidateGridRange( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( range.Left - 1 ) );
            }
            _browserColumns.OnHiddenChanged( range, reason, savedValues );
        }


        /// <summary>
        /// Applies a grid column move to the data and then to the columns wrapper; the data move
        /// uses zero-based indices, one below the grid's.
        /// </summary>
        private void OnColumnsMoved( Int32 from, Int32 count, Int32 to, BrowserEventReason reason )
        {
            if ( _gridData != null )
            {
                // The data reorders its columns here, so later cell queries read the moved columns
                // at their new positions.
                _gridData.Columns.Move( from - 1, count, to - 1 );
            }
            _browserColumns.OnMoved( from, count, to, reason );
        }


        private void OnVisibleRangeChanged()
        {
            if ( this.VisibleRangesChanged != null )
            {
                this.VisibleRangesChanged( this, System.EventArgs.Empty );
            }
        }

        #endregion


        #region IBrowserVisibleRanges

        /// <summary>
        /// These getters return the values last stored by UpdateVisibleRanges, which can be null
        /// for panes that do not exist.
        /// </summary>
        TeltaTro.Browser.Windows.BrowserRange TeltaTro.Browser.Windows.IBrowserVisibleRanges.UpperLeft
        {
            get { return _visibleRanges[ 0, 0 ]; }
        }

        TeltaTro.Browser.Windows.BrowserRange TeltaTro.Browser.Windows.IBrowserVisibleRanges.UpperRight
        {
            get { return _visibleRanges[ 0, 1 ]; }
        }

        TeltaTro.Browser.Windows.BrowserRange TeltaTro.Browser.Windows.IBrowserVisibleRanges.LowerLeft
        {
            get { return _visibleRanges[ 1, 0 ]; }
        }

        TeltaTro.Browser.Windows.BrowserRange TeltaTro.Browser.Windows.IBrowserVisibleRanges.LowerRight
        {
            get { return _visibleRanges[ 1, 1 ]; }
        }

        #endregion


        #region IBrowserNavigation

        /// <summary>
        /// Write-only switch around the host swap: true stops window redraw and false resumes it.
        /// It does nothing while the control is hidden or has no handle.
        /// </summary>
        private Boolean FreezePaint
        {
            set 
            {
                // Reading Handle would create the window if none exists, so the handle check keeps
                // this from forcing creation.
                if ( this.Visible == true && this.IsHandleCreated == true )
                { 
                    // For example FreezePaint = true sends wParam 0, which stops redrawing; false
                    // sends 1 and redrawing resumes.
                    SendMessage( this.Handle, BrowserControl.WM_SETREDRAW, value == true ? 0 : 1, 0 );
                }
            }
        }


        /// <summary>
        /// Reading reports which host exists; writing rebuilds the grid in the other host and
        /// carries model, splits, scroll positions and current cell across through a snapshot.
        /// </summary>
        Boolean TeltaTro.Browser.Windows.IBrowserNavigation.Visible
        {
            get { return _gridNavigationControl != null; }
            set 
            {
                // Setting the current mode again does nothing, so no snapshot is taken and no
                // Changed event fires.
                if ( this.Navigation.Visible != value )
                {
                    // The snapshot must be taken while the old host still exists, because it reads
                    // from MainGridControl.
                    TeltaTro.Browser.Windows.InternalGridModel model = this.CloneGridModel();
                    // Redraw is frozen so the old grid's removal and the new grid's construction
                    // do not flicker on screen.
                    this.FreezePaint = true;
                    try
                    {
                        this.SuspendLayout();
                        if ( value == true )
                        {
                            // The old host is disposed before the new one is built, so at no point
                            // do both hosts subscribe to the data's grid model.
                            this.DisposeGridControl( this );
                            this.InitializeNavigationControl( model );
                        }
                        else
                        {
                            this.DisposeNavigationControl();
                            this.InitializeGridControl( model );
                        }
                        this.ResumeLayout( true );
                    }
                    finally
                    {
                        // In finally so an exception during the swap cannot leave the window
                        // unable to repaint.
                        this.FreezePaint = false;
                    }
                    this.Invalidate( true );
                    // The new main pane receives focus, since the grid that held it has been
                    // disposed.
                    this.MainGridControl.Focus();

                    // Listeners are told only after the swap is complete and the new grid is
                    // focused.
                    this.OnNavigationChanged();
                }
            }
        }


        event System.EventHandler TeltaTro.Browser.Windows.IBrowserNavigation.Changed
        {
            add { _navigationChangedEvent += value; }
            remove { _navigationChangedEvent -= value; }
        }


        TeltaTro.Browser.Windows.IBrowserHorizontalSplit TeltaTro.Browser.Windows.IBrowserNavigation.HorizontalSplit
        {
            get { return this; }
        }


        TeltaTro.Browser.Windows.IBrowserVerticalSplit TeltaTro.Browser.Windows.IBrowserNavigation.VerticalSplit
        {
            get { return this; }
        }


        Int32 TeltaTro.Browser.Windows.IBrowserHorizontalSplit.Position
        {
            // Without the navigation control there is no split, reported as 0; writes are then
            // ignored.
            get { return ( _gridNavigationControl == null ? 0 : _gridNavigationControl.HSplitPos ); }
            set
            {
                if ( _gridNavigationControl != null )
                {
                    _gridNavigationControl.HSplitPos = value;
                }
            }
        }

        /// <summary>
        /// The left part of a horizontal split is the main pane, so its first visible column index
        /// is this value.
        /// </summary>
        Int32 TeltaTro.Browser.Windows.IBrowserHorizontalSplit.LeftScrollPosition
        {
            get { return ( this.MainGridControl.LeftColIndex ); }
            set
            {
                this.MainGridControl.LeftColIndex = value;
            }
        }

        /// <summary>
        /// The right pane is slot (0, 1); when it does not exist the getter returns 0 and the
        /// setter does nothing.
        /// </summary>
        Int32 TeltaTro.Browser.Windows.IBrowserHorizontalSplit.RightScrollPosition
        {
            get { return ( this.GetGridControl( 0, 1 ) == null ? 0 : this.GetGridControl( 0, 1 ).LeftColIndex ); }
            set
            {
                if ( this.GetGridControl( 0, 1 ) != null )
                {
                    this.GetGridControl( 0, 1 ).LeftColIndex = value;
                }
            }
        }

        Int32 TeltaTro.Browser.Windows.IBrowserVerticalSplit.Position
        {
            get { return ( _gridNavigationControl == null ? 0 : _gridNavigationControl.VSplitPos ); }
            set
            {
                if ( _gridNavigationControl != null )
                {
                    _gridNavigationControl.VSplitPos = value;
                }
            }
        }

        /// <summary>
        /// Upper pane is the main pane, so this reads and writes its first visible row index.
        /// </summary>
        Int32 TeltaTro.Browser.Windows.IBrowserVerticalSplit.UpperScrollPosition
        {
            get { return ( this.MainGridControl.TopRowIndex ); }
            set
            {
                this.MainGridControl.TopRowIndex = value;
            }
        }

        /// <summary>
        /// The lower pane is slot (1, 0); it reads 0 and ignores writes when the vertical split is
        /// closed.
        /// </summary>
        Int32 TeltaTro.Browser.Windows.IBrowserVerticalSplit.LowerScrollPosition
        {
            get { return ( this.GetGridControl( 1, 0 ) == null ? 0 : this.GetGridControl( 1, 0 ).TopRowIndex ); }
            set
            {
                if ( this.GetGridControl( 1, 0 ) != null )
                {
                    this.GetGridControl( 1, 0 ).TopRowIndex = value;
                }
            }
        }

        #endregion


        #region IBrowserClipboard

        Boolean TeltaTro.Browser.Windows.IBrowserClipboard.CanCopy
        {
            // Asks the main grid whether its current selection or cell can be copied;
            // CanCopyChanged is raised when that may have changed.
            get { return ( this.MainGridControl.Model.CutPaste.CanCopy() ); }
        }


        event System.EventHandler TeltaTro.Browser.Windows.IBrowserClipboard.CanCopyChanged
        {
            add { _canCopyChangedEvent += value; }
            remove { _canCopyChangedEvent -= value; }
        }


        void TeltaTro.Browser.Windows.IBrowserClipboard.Copy()
        {
            this.MainGridControl.Model.CutPaste.Copy();
        }

        #endregion


        // overrides are handled by the sub controls
        protected override void OnKeyDown( KeyEventArgs e )
        {
            // Subscribers see the key first; the base handling runs only when none of them marked
            // it handled.
            this.OnHandleKeyDown( e );
            if ( e.Handled == false )
            {
                base.OnKeyDown( e );
            }
        }


        protected override void OnMouseDown( MouseEventArgs e )
        {
            // The same pattern holds for all four mouse overrides: a true result from the
            // subscribers skips the base handling.
            if ( this.OnHandleMouseDown( e ) == true )
            {
                return;
            }
            base.OnMouseDown( e );
        }


        protected override void OnMouseUp( MouseEventArgs e )
        {
            if ( this.OnHandleMouseUp( e ) == true )
            {
                return;
            }
            base.OnMouseUp( e );
        }


        protected override void OnMouseMove( MouseEventArgs e )
        {
            if ( this.OnHandleMouseMove( e ) == true )
            {
                return;
            }
            base.OnMouseMove( e );
        }


        protected override void OnMouseWheel( MouseEventArgs e )
        {
            if ( this.OnHandleMouseWheel( e ) == true )
            {
                return;
            }

            base.OnMouseWheel( e );
        }


        /// <summary>
        /// Keeps the hosted grid controls on the same font as this control.
        /// </summary>
        protected override void OnFontChanged( System.EventArgs e )
        {
            base.OnFontChanged( e );
            // The navigation control is updated first; in plain mode this call does nothing.
            this.SetNavigationControlFont();
            // The null check covers font changes that arrive before a grid has been created or
            // after it was disposed.
            if ( this.MainGridControl != null )
            {
                this.MainGridControl.Font = this.Font;
            }
        }




        #region Grid Events

        /// <summary>
        /// Routes each grid query by position. Columns above 0 with row -1 get the column style,
        /// row 0 the header and rows above 0 the data; column 0 with a data row gets the row
        /// header. The corner and other positions keep the grid's defaults.
        /// </summary>
        private void GridModel_QueryCellInfo( object sender, Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e )
        {
            if ( _gridData != null )
            {
                if ( e.ColIndex > 0 )
                {
                    // Row -1 is the column-wide style, shared by every cell of that column.
                    if ( e.RowIndex == -1 )
                    {
                        this.QueryColumnInfo( e );
                    }
                    else if ( e.RowIndex == 0 )
                    {
                        this.QueryColumnHeaderInfo( e );
                    }
                    else if ( e.RowIndex > 0 )
                    {
                        this.QueryCellInfo( e );
                    }
                }
                else if ( e.ColIndex == 0 && e.RowIndex > 0 )
                {
                    // Column 0 with a row above 0 is the row header cell.
                    this.QueryRowHeaderInfo( e );
                }
            }
        }


        private void GridModel_SaveCellInfo( object sender, Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e )
        {
            // Header cells are never written back; only data cells with both indices above 0 reach
            // SaveCellInfo.
            if ( _gridData != null && e.ColIndex > 0 && e.RowIndex > 0 )
            {
                this.SaveCellInfo( e );
            }
        }


        /// <summary>
        /// The grid asks for its column count here, so data columns map one to one onto grid
        /// columns 1 to n; without data the grid shows no columns.
        /// </summary>
        private void GridModel_QueryColCount( object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e )
        {
            if ( _gridData != null )
            {
                e.Count = _gridData.Columns.Count;
            }
            else
            {
                e.Count = 0;
            }
            e.Handled = true;
        }


        private void GridModel_QueryRowCount( object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e )
        {
            if ( _gridData != null )
            {
                e.Count = _gridData.Rows.Count;
            }
            else
            {
                e.Count = 0;
            }
            e.Handled = true;
        }
 
 
        /// <summary>
        /// Only moves the grid completed are copied to the data, so a failed drag leaves both
        /// unchanged.
        /// </summary>
        private void GridModel_ColsMoved( object sender, Syncfusion.Windows.Forms.Grid.GridRangeMovedEventArgs e )
        {
            if ( e.Success == true )
            {
                this.OnColumnsMoved( e.From, e.Count, e.Target, BrowserEventReason.MouseOperation );
            }
        }
  

        /// <summary>
        /// Reached only for user-driven changes, since programmatic selection detaches this
        /// handler.
        /// </summary>
        private void GridModel_SelectionChanged( object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventArgs e )
        {
            this.OnGridControlSelectionChanged( BrowserEventReason.MouseOperation );
        }


        /// <summary>
        /// The grid's saved values are passed on so listeners receive the flags from before the
        /// change.
        /// </summary>
        private void GridModel_RowsHidden( object sender, Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventArgs e)
        {
            this.OnRowsHiddenChanged( TeltaTro.Browser.Windows.BrowserRange.Rows( e.From, e.To ), e.SavedValues, BrowserEventReason.MouseOperation );
        }


        private void GridModel_RowHeightsChanged( object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventArgs e )
        {
            _browserRows.OnHeightChanged( TeltaTro.Browser.Windows.BrowserRange.Rows( e.From, e.To ), BrowserEventReason.MouseOperation, e.SavedValues );
        }


        private void GridModel_ColsHidden( object sender, Syncfusion.Windows.Forms.Grid.GridRowColHiddenEventArgs e)
        {
            this.OnColumnsHiddenChanged( TeltaTro.Browser.Windows.BrowserRange.Columns( e.From, e.To ), e.SavedValues, BrowserEventReason.MouseOperation );
        }


        private void GridModel_ColWidthsChanged( object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventArgs e )
        {
            _browserColumns.OnWidthChanged( TeltaTro.Browser.Windows.BrowserRange.Columns( e.From, e.To ), BrowserEventReason.MouseOperation, e.SavedValues );
        }


        /// <summary>
        /// A layout change can alter counts and the visible block, so both wrapper counts and the
        /// visible ranges are recomputed.
        /// </summary>
        private void GridControl_ViewLayout_LayoutChanged( object sender, EventArgs e )
        {
            _browserRows.UpdateCount( this.MainGridControl.RowCount + 1 );
            _browserColumns.UpdateCount( this.MainGridControl.ColCount + 1 );
            this.UpdateVisibleRanges();
        }


        private void GridControl_HandleCursorChanging( object sender, TeltaTro.Windows.Controls.HandleCursorChangingEventArgs e )
        {
            this.OnHandleCursorChanging( e );
        }


        /// <summary>
        /// Only the Handled flag is written back; a false result leaves the grid's own handling in
        /// place.
        /// </summary>
        private void GridControl_HandleMouseDown( object sender, TeltaTro.Windows.Controls.HandleMouseEventArgs e )
        {
            if ( this.OnHandleMouseDown( e) == true )
            {
                e.Handled = true;
            }
        }


        private void GridControl_HandleMouseUp( object sender, TeltaTro.Windows.Controls.HandleMouseEventArgs e )
        {
            if ( this.OnHandleMouseUp( e ) == true )
            {
                e.Handled = true;
            }
        }


        private void GridControl_HandleMouseMove( object sender, TeltaTro.Windows.Controls.HandleMouseEventArgs e )
        {
            if ( this.OnHandleMouseMove( e ) == true )
            {
                e.Handled = true;
            }
        }


        private void GridControl_HandleMouseWheel( object sender, TeltaTro.Windows.Controls.HandleMouseEventArgs e )
        {
            if ( this.OnHandleMouseWheel( e ) == true )
            {
                e.Handled = true;
            }
        }


        private void GridControl_HandleKeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            this.OnHandleKeyDown( e );
        }


        /// <summary>
        /// A double click on a column header (row 0) goes to the columns wrapper and one on a row
        /// header (column 0) to the rows wrapper; data cells and the corner are ignored.
        /// </summary>
        private void GridControl_CellDoubleClick( object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e )
        {
            if ( e.RowIndex == 0 && e.ColIndex > 0 )
            {
                _browserColumns.OnCellDoubleClick( e.ColIndex );
            }
            else if ( e.ColIndex == 0 && e.RowIndex > 0 )
            {
                _browserRows.OnCellDoubleClick( e.RowIndex );
            }
        }


        private void GridControl_CurrentCellActivated( object sender, System.EventArgs e )
        {
            this.OnCurrentCellChanged();
        }


        /// <summary>
        /// Activation and deactivation both count as a change of current cell.
        /// </summary>
        private void GridControl_CurrentCellDeactivated( object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellDeactivatedEventArgs e )
        {
            this.OnCurrentCellChanged();
        }

        #endregion


        #region IBrowserDataEvents

        private void GridData_Columns_Cleared( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsClearedEventArgs e )
        {
            // Every column change is handled the same way, using this control's column count as
            // the upper bound. That count is read before RefreshColumns updates it; for example 6
            // wrapper columns refresh data columns 1 to 5.
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Columns_ColumnsChanged( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsChangedEventArgs e )
        {
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Columns_Inserted( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsInsertedEventArgs e )
        {
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Columns_Moved( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsMovedEventArgs e )
        {
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Columns_Removed( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsRemovedEventArgs e )
        {
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Columns_Set( TeltaTro.Browser.IBrowserDataColumns sender, TeltaTro.Browser.BrowserDataColumnsSetEventArgs e )
        {
            this.RefreshColumns( 1, this.Columns.Count - 1 );
        }


        private void GridData_Rows_Changed( TeltaTro.Browser.IBrowserDataRows sender, TeltaTro.Browser.BrowserDataRowsEventArgs e )
        {
            // Data rows are zero-based and grid rows one-based; for example data rows 3 to 4
            // become grid rows 4 to 5.
            this.RefreshRows( e.From + 1, e.To + 1);
        }


        private void GridData_Rows_ChangedAll( object sender, System.EventArgs e )
        {
            // The count is reread first so that the full refresh covers every row now present.
            this.OnRowCountChanged();
            this.RefreshGrid();
        }


        private void GridData_Rows_Inserted( TeltaTro.Browser.IBrowserDataRows sender, TeltaTro.Browser.BrowserDataRowsEventArgs e )
        {
            this.OnRowCountChanged();
            // The count is updated before repainting, so the refreshed range covers rows that now
            // exist in the grid.
            this.RefreshRows( e.From + 1, e.To + 1 );
        }


        private void GridData_Rows_Removed( TeltaTro.Browser.IBrowserDataRows sender, TeltaTro.Browser.BrowserDataRowsEventArgs e )
        {
            this.OnRowCountChanged();
            // Removal shifts every following row, so the whole grid is repainted rather than one
            // range.
            this.RefreshGrid();
       }


        private void GridData_FilterChanged( object sender, System.EventArgs e )
        {
            // Only the header row is invalidated, because the filter affects only the header marks
            // built by QueryColumnHeaderInfo.
            Syncfusion.Windows.Forms.Grid.GridRangeInfo range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row( 0 );
            this.InvalidateGridRange( range );
        }


        private void GridData_Disposed( object sender, System.EventArgs e )
        {
            // Disposing the data disposes this control in turn, since it cannot show anything
            // without its data.
            this.Dispose();
        }

        #endregion


        #region Navigation Events

        /// <summary>
        /// Wires each newly created pane, adds it to the navigation control when it is not already
        /// a child, and records its visible range.
        /// </summary>
        private void GridNavigationControl_PaneCreated( object sender, Syncfusion.Windows.Forms.SplitterPaneEventArgs e )
        {
            this.SubscribeToGridControlEvents( e.Control as TeltaTro.Browser.Windows.InternalGridControl );
            // The check prevents adding a pane that is already in the control collection a second
            // time.
            if ( _gridNavigationControl.Controls.Contains( e.Control ) == false )
            {
                _gridNavigationControl.Controls.Add( e.Control );
            }
            this.UpdateVisibleRanges();
        }


        private void GridNavigationControl_PaneClosing( object sender, Syncfusion.Windows.Forms.SplitterPaneEventArgs e )
        {
            // Handlers are removed before the pane goes away, and the visible ranges are
            // recomputed so the closed pane's slot can become null.
            this.UnsubscribeToGridControlEvents( e.Control as TeltaTro.Browser.Windows.InternalGridControl );
            this.UpdateVisibleRanges( );
        }

        #endregion
    }
}
