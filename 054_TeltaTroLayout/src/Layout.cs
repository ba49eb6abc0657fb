/*
 * Presents a paper-space layout document as a FeatureViewer, so a layout can be sized, zoomed,
 * panned, drawn, printed and edited. The layout document is created in UpdatePageSettings and kept
 * in _mLayoutDoc; almost every member forwards to it, usually together with the viewer's Window.
 * Resizing runs SetSize, then Recenter, then the view-size notification, then the rulers, and each
 * OnViewChanged recomputes the full extent before the base event fires. Row events on the layout
 * table raise ContentsChanged. Drop shadows and ports live in managed collections, which the
 * nested LayoutFeatureProperties exposes to the document as twips and rectangles.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;

#endregion

namespace TeltaTro.Layout
{
    #region class definitions

    /// <summary>
    /// TeltaTro.Layout.Layout
    /// </summary>
    public sealed class Layout : FeatureViewer
    {
        // Constants
        private const double    _twipsPerInch = 1440.0;

        // Fields
        internal mLayoutDoc     _mLayoutDoc;

        /// <summary>
        /// False until SetSize has run the one-time InitDoc at page pixel size. The DpiX setter
        /// clears it, so the next resize initializes the document again at the new resolution.
        /// </summary>
        private bool            _initedDocOnResize;
        /// <summary>
        /// One Distance instance is reused by the Zoom getter and setter, so a caller holding a
        /// returned Zoom sees its unit and value change on later reads.
        /// </summary>
        private Distance        _zoom = new Distance();
        /// <summary>
        /// Remembers the chosen mode. Only ShowAlways and ShowNever change the display flags below.
        /// </summary>
        private ScrollBarState  _scrollBarState;
        /// <summary>
        /// Margins from the last UpdatePageSettings call. Every use divides them by 100, reading
        /// them as hundredths of an inch, as System.Drawing.Printing.Margins stores them.
        /// </summary>
        private Margins         _margins;

        /// <summary>
        /// When true, SetSize and ResizeRulers subtract the system scroll-bar size from the usable
        /// area. The ScrollBarState setter sets both flags, and ViewEntire clears both.
        /// </summary>
        public bool             DisplayHorizontalScrollBar;
        public bool             DisplayVerticalScrollBar;

        /// <summary>
        /// Drop-shadow offsets in inches, keyed by feature key string. LayoutFeatureProperties
        /// converts them to twips for the document.
        /// </summary>
        internal DropShadowCollection       _dropShadowCollection;

        /// <summary>
        /// Built in the constructor only after the document and its table exist.
        /// </summary>
        private LayoutFeatureCollection     _layoutFeatureCollection;

        /// <summary>
        /// Callback object handed to the document in InitForLayout, so it must exist before
        /// UpdatePageSettings first runs.
        /// </summary>
        private Layout.LayoutFeatureProperties  _layoutFeatureProperties;

        /// <summary>
        /// Supplied by the factory. It keys ports by feature key and is used for bounds, drawing
        /// and DPI and attribute propagation.
        /// </summary>
        private ILayoutPortCollection       _layoutPortCollection;

        /// <summary>
        /// Made by LayoutFactory.CreateEmptyLayout. The native layout document (and its table) comes
        /// into being in UpdatePageSettings, on the default page; the layout then follows its table's
        /// row events.
        /// </summary>
        internal Layout( string name, string alias, IntPtr handle, Size size, Margins margins,
                         LayoutFactory layoutFactory, ILayoutPortCollection iportCollection )
            : base( handle, size, layoutFactory )
        {
            Name = name;
            if ( alias != null )
                Alias = alias;
            // The port collection and the feature-properties object are set before
            // UpdatePageSettings, because that call creates the document with the properties
            // object and runs the full resize path.
            _layoutPortCollection = iportCollection;
            _dropShadowCollection = new DropShadowCollection();
            _layoutFeatureProperties = new LayoutFeatureProperties( this );

            // No document exists yet, so PageWidth and PageHeight return their 11.0 by 8.5 inch
            // defaults, and this call creates the document on that page.
            UpdatePageSettings( PageWidth, PageHeight, margins );
            // Constructed after UpdatePageSettings so that the layout document, and the table it
            // names, already exist.
            _layoutFeatureCollection = new LayoutFeatureCollection( this );

            // Table resolves the document's TableAlias through the catalog, so it only works once
            // _mLayoutDoc is set.
            TeltaTro.Data.Table  layoutTable = this.Table;
            layoutTable.RowDeletedEvent += new RowDeletedEventHandler( this.OnFeatureDeleted );
            layoutTable.RowUpdatedEvent += new RowUpdatedEventHandler( this.OnFeatureUpdated );
            layoutTable.RowInsertedEvent += new RowInsertedEventHandler( this.OnFeatureInserted );
        }

        // Accessors
        internal double TwipsPerInch
        {
            get
            {
                return _twipsPerInch;
            }
        }

        /// <summary>
        /// Converts a client pixel rectangle to layout user coordinates through the document's
        /// current view. Pan uses it to turn a pixel offset into a layout distance.
        /// </summary>
        public void ClientToUserRect( ref LRect lrectClient, ref DRect drectUser )
        {
            _mLayoutDoc.ClientToUserRect( ref lrectClient, ref drectUser );
        }

        public void UserToClientRect( ref DRect drectUser, ref LRect lrectClient )
        {
            _mLayoutDoc.UserToClientRect( ref drectUser, ref lrectClient );
        }

        /// <summary>
        /// Moves the document's view centre first and then keeps the base Center in step. It raises
        /// no ViewChanged, so Recenter can call it during a resize; the public Center setter adds
        /// the event.
        /// </summary>
        private void SetCenter( DPoint center )
        {
            _mLayoutDoc.set_UserCenter( Window, center );
            base.Center = center;
        }

        /// <summary>
        /// Only the setter is overridden. The getter comes from the base, which SetCenter keeps in
        /// step with the document.
        /// </summary>
        public override DPoint Center
        {
            set
            {
                SetCenter( value );
                OnViewChanged( new ViewChangedEventArgs() );
            }
        }

        public String EmbedPort( ref LRect lrectClient )
        {
            return _mLayoutDoc.EmbedPort( ref lrectClient );
        }

        /// <summary>
        /// Unsubscribes with new delegate instances, which works because delegates compare equal by
        /// target and method. This must come before the document is dropped, since Table reads
        /// _mLayoutDoc.TableAlias.
        /// </summary>
        public override void ReleaseResources()
        {
            TeltaTro.Data.Table  layoutTable = this.Table;       
            layoutTable.RowDeletedEvent -= new RowDeletedEventHandler( this.OnFeatureDeleted );
            layoutTable.RowUpdatedEvent -= new RowUpdatedEventHandler( this.OnFeatureUpdated );
            layoutTable.RowInsertedEvent -= new RowInsertedEventHandler( this.OnFeatureInserted );

            base.ReleaseResources();

            if ( _mLayoutDoc != null )
            {
                // Releases the document explicitly and clears the field. PageWidth and PageHeight
                // then fall back to their defaults.
                _mLayoutDoc.__dtor();
                _mLayoutDoc = null;
            }
        }

        public override string Alias
        {
            get
            {
                return base.Alias;
            }
            set
            {
                // Alias uniqueness is only enforced when the parent is a LayoutFactory. Finding
                // this same layout under the value is allowed, so re-assigning its own alias
                // passes.
                LayoutFactory   layoutFactory = this.Parent as LayoutFactory;
                if ( layoutFactory != null )
                {
                    Layout  foundLayout = layoutFactory[ value ];
                    if ( foundLayout != this && foundLayout != null )
                    {	    
                        throw new ArgumentException( "Layout alias not unique." ); 
                    }
                }
                base.Alias = value;
            }
        }

        public Margins Margins
        {
            get
            {
                return _margins;
            }
        }

        /// <summary>
        /// Page widths joined side by side, with the inner margins dropped: each of the n-1 joins
        /// removes one left and one right margin. Example: an 11 in page, 3 pages wide, margins
        /// 50/50 gives 33 - 2*0.5 - 2*0.5 = 31 inches. A single page gives the full page width.
        /// </summary>
        private double TotalWidth
        {
            get
            {
                double  width = this.PageWidth * this.WidthInPages;
                if ( this.WidthInPages > 1 )
                {
                    width -= ( WidthInPages - 1 ) * ( Margins.Left / 100.0 );   // convert percent to inches
                    width -= ( WidthInPages - 1 ) * ( Margins.Right / 100.0 );  // convert percent to inches
                }
                return width;
            }
        }

        /// <summary>
        /// Same rule vertically. Example: an 8.5 in page, 2 pages high, top 25 and bottom 75 gives
        /// 17 - 0.25 - 0.75 = 16 inches.
        /// </summary>
        private double TotalHeight
        {
            get
            {
                double height = PageHeight * HeightInPages;
                if ( HeightInPages > 1 )
                {
                    height -= ( HeightInPages - 1 ) * ( Margins.Top / 100.0 );  // convert percent to inches
                    height -= ( HeightInPages - 1 ) * ( Margins.Bottom / 100.0 );   // convert percent to inches
                }
                return height;
            }
        }

        /// <summary>
        /// Total paper area in inches, anchored at the origin. Unlike FullExtent, it ignores
        /// features placed beyond the pages.
        /// </summary>
        public TeltaTro.Geometry.DRect DocumentSize
        {
            get
            {
                return new DRect( 0, 0, this.TotalWidth, this.TotalHeight );
            }
        }

        /// <summary>
        /// Maps the paper area through the current view, so the result changes with zoom and
        /// centre. The converted far corner x2, y2 is returned as the size.
        /// </summary>
        public System.Drawing.Size DocumentClientSize
        {
            get
            {
                DRect   docSize = new DRect( 0, 0, this.TotalWidth, this.TotalHeight );
                LRect   docSizeInClient = new LRect( 0, 0, 0, 0 );
                this.UserToClientRect( ref docSize, ref docSizeInClient );
                return new System.Drawing.Size( docSizeInClient.x2, docSizeInClient.y2 );
            }
        }

        public LRect DocumentClientRect
        {
            get
            {
                LRect   clientRect = new LRect();
                _mLayoutDoc.DocumentClientRect( ref clientRect );
                return clientRect;
            }
        }

        /// <summary>
        /// CurrentViewClientRect fills a DRect for the Window. Recenter and PaperScale treat it as
        /// the visible bounds in layout units.
        /// </summary>
        public DRect ViewPort
        {
            get
            {
                // return the geocentric view bounds rectangle
                DRect   viewRect = new DRect();
                _mLayoutDoc.CurrentViewClientRect( Window, ref viewRect );
                return viewRect;
            }
        }

        public ScrollBarState ScrollBarState
        {
            get
            {
                return _scrollBarState;
            }
            // After the flags change, the setter reassigns Size, which runs the whole resize path
            // so the window and rulers account for scroll bars shown or hidden. ShowAsNeeded
            // leaves the flags as they were.
            set
            {
                _scrollBarState = value;
                switch ( _scrollBarState )
                {
                    case ScrollBarState.ShowAlways:
                        this.DisplayHorizontalScrollBar = true;
                        this.DisplayVerticalScrollBar = true;
                        break;
                    case ScrollBarState.ShowNever:
                        this.DisplayHorizontalScrollBar = false;
                        this.DisplayVerticalScrollBar = false;
                        break;
                    case ScrollBarState.ShowAsNeeded:
                        // Do nothing.
                        break;
                }
                // "Resize" the window.
                this.Size = this.Size;
            }
        }

        /// <summary>
        /// Updates only the base size, the Window and, once, the document. Unlike the Size setter,
        /// it does no recentering, raises no view-size event and does not resize the rulers.
        /// </summary>
        public void SetSize( Size size )
        {
            base.Size = size;       // Update the base class.

            LPoint  lpointNative = new LPoint( size.Width, size.Height );
            // A zero width or height stops after the base update, so neither the Window nor the
            // document sees a degenerate size.
            if ( lpointNative.x == 0 || lpointNative.y == 0 )
                return;

            // MapBasic window width and height don't include the scroll bars,
            // so adjust here.
            if ( this.DisplayHorizontalScrollBar == true )
                lpointNative.y -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
            if ( this.DisplayVerticalScrollBar == true )
                lpointNative.x -= System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

            double  windowZoom = 1.0;
            Window.OnSize( lpointNative, windowZoom );

            // The first pass sizes the Window to the whole page and initializes the document.
            // Example at 96 dpi on 11 x 8.5 in with 0.5 in margins: 1056 x 816 pixels and a print
            // area of 48,48 to 1008,768. Every pass then ends by refreshing the document's current
            // view.
            if ( _initedDocOnResize == false )
            {
                int             dpiX = (int)this.DpiX;
                int             dpiY = (int)this.DpiX;
                int             docWidthInPixels = (int)( PageWidth * dpiX );
                int             docHeightInPixels = (int)( PageHeight * dpiY );
                LRect           printArea = new LRect(  // lrect units are pixels
                                (int)( PrintArea.Left * dpiX ),
                                (int)( PrintArea.Top * dpiY ),
                                (int)( PrintArea.Right * dpiX ),
                                (int)( PrintArea.Bottom * dpiY ) );
                lpointNative = new LPoint( docWidthInPixels, docHeightInPixels );

                Window.OnSize( lpointNative, windowZoom );
                _mLayoutDoc.InitDoc( Window, dpiX, dpiY, ref printArea, docWidthInPixels, docHeightInPixels );
                _initedDocOnResize = true;
            }
            ( _mLayoutDoc as mOBJWINCLASSREC ).ObjWinGetCurView( Window, false );
        }

        /// <summary>
        /// The rulers get the window size minus whichever scroll bars are displayed. Example: 800
        /// wide with a 17-pixel vertical bar gives 783.
        /// </summary>
        private void ResizeRulers( Size size )
        {
            _mLayoutDoc.ResizeRulers( 
                size.Width - ( this.DisplayVerticalScrollBar ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0 ),
                size.Height - ( this.DisplayHorizontalScrollBar ? System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight : 0 ) );
        }

        /// <summary>
        /// Override to ensure ruler knows size of view window.
        /// </summary>
        public override Size Size
        {
            get
            {
                return base.Size;
            }
            // The order matters. SetSize gives the Window its new size first, Recenter then
            // measures the view against it, listeners hear of the new size, and the rulers resize
            // last.
            set
            {
                SetSize( value );
                Recenter();     // Uses current center and current extents to recenter
                this.OnViewSizeChanged();
                ResizeRulers( value );
            }
        }

        /// <summary>
        /// Move center point an appropriate distance to keep extents full in the
        /// following situation:
        /// 1)  client extents start off the screen (exposed by resizing), and
        /// 2)  client extents end on the screen
        /// An appropriate distance is an offset such that the client extents show on screen
        ///     after re-centering.
        /// Calling this function only changes the view center.
        /// </summary>
        private void Recenter()
        {
            // Works in client pixels, so extents and view are compared on the same scale, and
            // converts the needed shift back to layout units.
            DRect   extentsNative = this.FullExtent;
            DRect   viewNative = this.ViewPort;

            LRect   extentsClient = new LRect();
            LRect   viewClient = new LRect();

            this.UserToClientRect( ref extentsNative, ref extentsClient );
            this.UserToClientRect( ref viewNative, ref viewClient );

            DPoint  centerPoint = this.Center;
            bool    shiftCenter = false;

            // Shifts only when the extents start before the view's near edge and end before its
            // far edge. Example: view 0..800 px, extents -200..600 px gives delta 200, which is
            // 0.25 of the view; with a view 8 in wide, center.x drops by 2 in.
            if ( extentsClient.x1 < viewClient.x1 && viewClient.x2 > extentsClient.x2 )
            {
                // calculate the magnitude of x shift in layout
                long    deltaClient = viewClient.x2 - extentsClient.x2;
                double  percentOfViewShow = (double)deltaClient / (double)( viewClient.x2 - viewClient.x1 );
                double  xShiftInLayout = (double)( viewNative.x2 - viewNative.x1 ) * percentOfViewShow;

                // Apply displacement to the mappoint
                centerPoint.x -= xShiftInLayout;
                shiftCenter = true;
            }
            // The y axis is handled on its own by the same rule, so either axis, both or neither
            // may shift.
            if ( extentsClient.y1 < viewClient.y1 && viewClient.y2 > extentsClient.y2 )
            {
                // calculate the magnitude of y shift in layout
                long    deltaClient = viewClient.y2 - extentsClient.y2;
                double  percentOfViewShow = (double)deltaClient / (double)( viewClient.y2 - viewClient.y1 );
                double  yShiftInLayout = (double)( viewNative.y2 - viewNative.y1 ) * percentOfViewShow;

                // Apply displacement to the mappoint
                centerPoint.y -= yShiftInLayout;
                shiftCenter = true;
            }

            // SetCenter is used rather than Center, so no ViewChanged fires here; the Size setter
            // raises its own notification afterwards.
            if ( shiftCenter == true )
                SetCenter( centerPoint );
        }
        
        public override float DpiX
        {
            get
            {
                return base.DpiX;
            }
            set
            {
                // Stores the new DPI, then recomputes the page pixel size and forces a resize to
                // it with the init flag cleared, so SetSize initializes the document again at the
                // new resolution.
                base.DpiX = value;

                int     dpiX = (int)DpiX;
                int     dpiY = (int)DpiX;
                int     docWidthInPixels = (int)( PageWidth * dpiX );
                int     docHeightInPixels = (int)( PageHeight * dpiY );
                LRect   printArea = new LRect(  // lrect units are pixels
                        (int)( PrintArea.Left * dpiX ),
                        (int)( PrintArea.Top * dpiY ),
                        (int)( PrintArea.Right * dpiX ),
                        (int)( PrintArea.Bottom * dpiY ) );

                _initedDocOnResize = false;
                System.Drawing.Size size = new System.Drawing.Size( docWidthInPixels, docHeightInPixels );
                Size = size;

                // Ports get the new DPI after the layout itself has been reinitialized.
                Ports.SetDpiX( DpiX );
            }
        }

        /// <summary>
        /// Screen drawing always passes false for printing.
        /// </summary>
        public override void Draw( Graphics graphics, System.Drawing.Rectangle updateArea )
        {
            bool    bPrinting = false;
            Draw( graphics, updateArea, bPrinting );
        }

        public void Draw( Graphics graphics, System.Drawing.Rectangle updateArea, bool bPrinting )
        {
            // Each draw raises ViewChanged first, which recomputes the full extent, so every paint
            // also notifies view listeners.
            OnViewChanged( new ViewChangedEventArgs() );

            // Get default number of logical units in one device inch
            int unitsPerInchHorz = Window.GetLogUnitsPerInchH();
            int unitsPerInchVert = Window.GetLogUnitsPerInchV();

            // Set zoom in proper frame
            Window.SetLogUnitsPerInchH( graphics, (short)DpiX );
            Window.SetLogUnitsPerInchV( graphics, (short)DpiX );

            // After zoom is set properly, we need to adjust pen widths
            Window.SetPenWidthMultiplier( graphics, (int)graphics.DpiX, (int)graphics.DpiY );
    
            // the window knows that it has both vertical and horizontal scrollers
            // so remove that size from the maximum update region


            LRect      lRectClient = new LRect( updateArea.Left, updateArea.Top, 
                updateArea.Right - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth,
                updateArea.Bottom - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight );

            // When the active port shows an activation border, the document draws everything plus
            // a border around the port's bounds, and the plain DrawAll is skipped.
            if ( _layoutPortCollection.ActivePortHasActivationBorder )
            {
                System.Drawing.Rectangle    activeRect = _layoutPortCollection.ActivePortBounds;
                        
                LRect   activeInClient = new LRect( activeRect.Left, activeRect.Top, activeRect.Right, activeRect.Bottom );

                _mLayoutDoc.DrawAllIncludingPortBorder( Window, graphics, ref lRectClient, bPrinting, DrawSelections, ref activeInClient );
                return;
            }


            _mLayoutDoc.DrawAll( Window, graphics, ref lRectClient, bPrinting, DrawSelections );
        }

        /// <summary>
        /// A layout always reports itself non-empty, whatever its feature count.
        /// </summary>
        public override bool Empty
        {
            get
            {
                return false;
            }
        }

        public double PaperScale 
        {
            // Sets the scale and then resets the view to a rectangle of the same size anchored at
            // the origin. Example: a view of 2..10 by 1..7 becomes 0..8 by 0..6. The view is read
            // after the scale change.
            set
            {
                mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
                _mLayoutDoc.SetScaleFactor( Window, value );
                DRect    lastUserView = this.ViewPort;
                lastUserView.x2 = lastUserView.x2 - lastUserView.x1;
                lastUserView.x1 = 0;
                lastUserView.y2 = lastUserView.y2 - lastUserView.y1;
                lastUserView.y1 = 0;

                objWinClassRec.ChangeViewWithRect( Window, ref lastUserView, true, true );

                OnViewChanged( new ViewChangedEventArgs() );
            }
            get
            {
                return _mLayoutDoc.GetScaleFactor();
            }
        }

        public bool Rulers
        {
            // The event carries the new value and fires on every set, even when visibility does
            // not change.
            set
            {
                _mLayoutDoc.set_ShowRulers( Window, value );
                if ( _rulerVisibilityChangedEvent != null )
                {
                    _rulerVisibilityChangedEvent( this, new LayoutRulerVisibilityChangedEventArgs( value ) );
                }
            }
            get
            {
                return _mLayoutDoc.ShowRulers;
            }
        }

        public override Distance Zoom
        {
            // Reads the document's zoom level and unit on each access, rounded to 3 decimals, into
            // the shared _zoom.
            get
            {
                mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
                double  scaleInNativeUnits = objWinClassRec.ViewGetZoomLevel();
                _zoom.Unit = objWinClassRec.GetDistanceUnit();
                _zoom.Value = System.Math.Round( scaleInNativeUnits, 3 );
                return _zoom;
            }
            set
            {
                // The native view bounds are read first, because the new zoom is derived from the
                // current view width.
                mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
                DRect   rectJunk = new DRect( 0, 0, 0, 0 );
                objWinClassRec.NativeCurView( ref rectJunk );       // obtain native view bounds
                _zoom.Unit = value.Unit;
                objWinClassRec.SetDistanceUnit( _zoom.Unit );
                // Example: a native view width of 10, a current zoom level of 2 and a requested
                // value of 4 give 10 * 2 / 4 = 5, which is passed to ViewSetWorldZoom in the
                // caller's unit. A requested 0 yields an infinite or NaN double.
                _zoom.Value = ( rectJunk.x2 - rectJunk.x1 ) * objWinClassRec.ViewGetZoomLevel() / value.Value;
                // The caller's unit, value.Unit, is stored in _zoom and applied.
                objWinClassRec.SetDistanceUnit( _zoom.Unit );
                _mLayoutDoc.ViewSetWorldZoom( Window, _zoom.Value, _zoom.Unit );
                OnViewChanged( new ViewChangedEventArgs() );
            }
        }
        
        public void UpdatePageSettings( double pageWidthInInches, double pageHeightInInches, Margins margins )
        {
            // Margins are stored first, because the print area below reads them through the
            // Margins property.
            _margins = margins;

            // Example at 96 dpi: an 8.5 x 11 in page with margins of 100 gives 816 x 1056 pixels,
            // a 1,1 to 7.5,10 in rectangle and a print area of 96,96 to 720,960 pixels.
            int                 docWidthInPixels = (int)(pageWidthInInches * this.DpiX);
            int                 docHeightInPixels = (int)(pageHeightInInches * this.DpiX);

            System.Drawing.RectangleF   rect = new System.Drawing.RectangleF( ( ( float ) Margins.Left ) / 100.0F, ( (float) Margins.Top ) / 100.0F,
                (float)( pageWidthInInches - ( ( float ) Margins.Right + Margins.Left ) / 100.0F ), (float)( pageHeightInInches - ( ( float ) Margins.Bottom + Margins.Top ) / 100.0F ) );
            LRect                       printArea = new LRect((int)(rect.Left * this.DpiX),
                                                     (int)(rect.Top * this.DpiX),
                                                     (int)(rect.Right * this.DpiX),
                                                     (int)(rect.Bottom * this.DpiX));
            TeltaTro.Geometry.LPoint     lPointNative = new TeltaTro.Geometry.LPoint( this.Size.Width, this.Size.Height );

            // On the constructor's call the Window may not exist yet, or the size may be zero, so
            // the Window resize is skipped.
            if ( lPointNative.x != 0 && lPointNative.y != 0 && Window != null )
            {
                double windowZoom = 1.0;
                Window.OnSize( lPointNative, windowZoom );
            }

            // The first call creates the document with the callback object; later calls only
            // reinitialize it with the new page and print area.
            if ( _mLayoutDoc == null )
                _mLayoutDoc = this.InitForLayout( _layoutFeatureProperties, (int)this.DpiX, (int)this.DpiX,
                                        printArea, docWidthInPixels, docHeightInPixels );
            else
                _mLayoutDoc.InitDoc( this.Window, (int)this.DpiX, (int)this.DpiX, ref printArea, docWidthInPixels, docHeightInPixels );

            // Reassigning Size runs the full resize path for the new page. On the first call the
            // init flag is still false, so SetSize also runs InitDoc once at page pixel size,
            // unless a dimension is zero.
            Size = Size;    // "refresh" window size
            Invalidate();   // Refresh

            return;
        }
        
        public override DrawingAttributes DrawingAttributes
        {
            get
            {
                // Each read refreshes the base object's fields from the document and returns that
                // base instance, so it reflects the document's current settings.
                base.DrawingAttributes.TrueColorRaster = _mLayoutDoc.UseTrueColor();
                base.DrawingAttributes.RasterDitherMethod = (DitherMethod)_mLayoutDoc.RasterDitherMethod();
                base.DrawingAttributes.SpecialTransparentRasterHandling = _mLayoutDoc.SpecialTransparentRasterHandling();
                base.DrawingAttributes.SpecialTransparentVectorHandling = _mLayoutDoc.SpecialTransparentVectorHandling();
                base.DrawingAttributes.SpecialPolygonHoleHandling = _mLayoutDoc.SpecialPolygonHoleHandling();
                base.DrawingAttributes.ScaleBitmapPatterns = _mLayoutDoc.ScaleBitmapPatterns();
                return base.DrawingAttributes;
            }
            set
            {
                // The base object is updated first and then read back field by field into the
                // document. The port collection receives the same value afterwards.
                base.DrawingAttributes = value;         // Update base drawing attributes
                _mLayoutDoc.UseTrueColor( base.DrawingAttributes.TrueColorRaster );
                _mLayoutDoc.RasterDitherMethod( (eRasterDitherMethod)base.DrawingAttributes.RasterDitherMethod );
                _mLayoutDoc.SpecialTransparentRasterHandling( base.DrawingAttributes.SpecialTransparentRasterHandling );
                _mLayoutDoc.SpecialTransparentVectorHandling( base.DrawingAttributes.SpecialTransparentVectorHandling );
                _mLayoutDoc.SpecialPolygonHoleHandling( base.DrawingAttributes.SpecialPolygonHoleHandling );
                _mLayoutDoc.ScaleBitmapPatterns( base.DrawingAttributes.ScaleBitmapPatterns );

                Ports.SetDrawingAttributes( value );
            }
        }

        /// <summary>
        /// Hides both scroll bars without changing ScrollBarState, resizes through SetSize, so
        /// there is no Recenter, resizes the rulers, and fits the view to the full extent.
        /// </summary>
        public void ViewEntire()
        {
            mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
            this.DisplayHorizontalScrollBar = false;
            this.DisplayVerticalScrollBar = false;

            SetSize( this.Size );
            ResizeRulers( this.Size );

            DRect   rect = FullExtent;
            objWinClassRec.ChangeViewWithRect( Window, ref rect, true, true );

            OnViewChanged( new ViewChangedEventArgs() );
            
            return;
        }

        /// <summary>
        /// Moves the layout contents by the given pixel offsets: the centre moves the other way by
        /// the same distance in layout units.
        /// </summary>
        public void Pan( int dx, int dy )
        {
            // The rectangle from the origin to (dx, dy) converts to a layout distance. Example: at
            // 96 px per inch, dx 96 gives 1 in, so center.x drops by 1. The Center setter then
            // raises ViewChanged.
            LRect   lrectClient = new LRect( 0, 0, dx, dy );
            DRect   drectUser = new DRect();
            ClientToUserRect( ref lrectClient, ref drectUser );
            DPoint  center = this.Center;
            center.x -= drectUser.x2 - drectUser.x1;
            center.y -= drectUser.y2 - drectUser.y1;
            Center = center;
        }

        /// <summary>
        /// The coordinate system of the layout's features: the layout's own paper coordinates.
        /// </summary>
        public CoordSys FeatureCoordSys
        {
            get
            {
                // Returns the display coordinate system the base class provides.
                return GetDisplayCoordSys();
            }
        }

        public void ViewPage( int x, int y )
        {
            // Page indices are zero-based and must be below the current page counts. Out-of-range
            // values throw ArgumentException with no message.
            if ( x < 0 || x >= WidthInPages )
                throw new ArgumentException();
            if ( y < 0 || y >= HeightInPages )
                throw new ArgumentException();

            _mLayoutDoc.ChangeViewForPage( Window, x, y, false, false );

            OnViewChanged( new ViewChangedEventArgs() );
        }

        public IResultSetFeatureCollection SelectedFeatures
        {
            get
            {
                // Returns the first default-selection entry whose base table alias matches the
                // layout table, or null when none matches, so callers must expect null.
                string  layoutTableName = _mLayoutDoc.TableAlias;
                IResultSetFeatureCollection selectedFeatures = null;
                foreach ( IResultSetFeatureCollection selection in Session.Current.Selections.DefaultSelection )
                {
                    if ( selection.BaseTable.Alias == layoutTableName )
                    {
                        selectedFeatures = selection;
                        break;
                    }               
                }
                return selectedFeatures;
            }
        }

        public void SendSelectedFeaturesToFront()
        {
            // Reordering is done by the document on its own current selection.
            _mLayoutDoc.MoveSelectionToFront();
        }

        public void SendSelectedFeaturesToBack()
        {
            _mLayoutDoc.MoveSelectionToBack();
        }

        public void SendFeatureToFront( LayoutFeature layoutFeature )
        {
            // Features are identified to the document by their key string.
            _mLayoutDoc.MoveFeatureToFront( layoutFeature.Key.Value );
        }

        public void SendFeatureToBack( LayoutFeature layoutFeature )
        {
            _mLayoutDoc.MoveFeatureToBack( layoutFeature.Key.Value );
        }

        private DRect FeatureBounds( Feature feature )
        {
            // A feature that is also a port is measured by the port collection's bounds rather
            // than its own geometry bounds.
            if ( _layoutPortCollection.Exists( feature.Key.Value ) )
                return _layoutPortCollection.Bounds( feature.Key.Value );
    
            return feature.Geometry.Bounds;
        }

        private DRect AdjustedMBROfSelectedFeatures( bool bCenterHorizontally, bool bCenterVertically, AlignTo horzAlignTo, AlignTo vertAlignTo )
        {
            // This is the union of the selected features' bounds; with no features it stays
            // 0,0,0,0.
            DRect       fullRect = new DRect( 0, 0, 0, 0 );
            IFeatureCollection collection = SelectedFeatures;
            bool        firstFeature = true;

            foreach ( Feature feature in collection )
            {
                if ( firstFeature )
                {
                    fullRect = FeatureBounds( feature );
                    firstFeature = false;
                }
                else
                {
                    fullRect.MergeRects( FeatureBounds( feature ) );
                }
            }

            // Aligning to the layout replaces that axis with 0 to the document extent. Unless
            // centering, it shrinks to the imageable area: with extent 11, page 11, imageable
            // origin 0.25 and size 10.5, x1 becomes 0.25 and x2 becomes 11 - (11 - 10.5 - 0.25) =
            // 10.75.
            if ( horzAlignTo == AlignTo.Layout )
            {
                fullRect.x1 = 0.0;
                fullRect.x2 = _mLayoutDoc.Extents.x;
                if ( bCenterHorizontally == false )
                {
                    fullRect.x1 += _mLayoutDoc.ImagableOrigin.x;
                    fullRect.x2 -= _mLayoutDoc.PageSize.x - _mLayoutDoc.ImagableSize.x - _mLayoutDoc.ImagableOrigin.x;
                }
            }

            // The vertical axis follows the same rule, using the y parts of origin, page and
            // imageable size.
            if ( vertAlignTo == AlignTo.Layout )
            {
                fullRect.y1 = 0.0;
                fullRect.y2 = _mLayoutDoc.Extents.y;
                if ( bCenterVertically == false )
                {
                    fullRect.y1 += _mLayoutDoc.ImagableOrigin.y;
                    fullRect.y2 -= _mLayoutDoc.PageSize.y - _mLayoutDoc.ImagableSize.y - _mLayoutDoc.ImagableOrigin.y;
                }
            }

            return fullRect;
        }

        public void AlignSelectedFeaturesToSelf( HorizontalAlignment horizontalAlignment )
        {
            // The aligner is built first, then given the container computed for the same axis and
            // target before Align runs. Self alignment uses the selection's own bounding box.
            LayoutAligner   aligner = new LayoutAligner( this.SelectedFeatures, this, horizontalAlignment, VerticalAlignment.None, AlignTo.Self, AlignTo.None );
            DRect           containerRect = AdjustedMBROfSelectedFeatures( horizontalAlignment == HorizontalAlignment.Center, false, AlignTo.Self, AlignTo.None );
            aligner.CalcDistribution( containerRect );
            aligner.Align( this ); 
        }

        public void AlignSelectedFeaturesToSelf( VerticalAlignment verticalAlignment )
        {
            LayoutAligner aligner = new LayoutAligner( this.SelectedFeatures, this, HorizontalAlignment.None, verticalAlignment, AlignTo.None, AlignTo.Self );
            DRect          containerRect = AdjustedMBROfSelectedFeatures( false, verticalAlignment == VerticalAlignment.Center, AlignTo.None, AlignTo.Self );
            aligner.CalcDistribution( containerRect );
            aligner.Align( this ); 
        }

        public void AlignSelectedFeaturesToLayout( HorizontalAlignment horizontalAlignment )
        {
            // Layout alignment uses the layout's area as the container. Only Center uses the full
            // extent; other alignments keep to the imageable area.
            LayoutAligner aligner = new LayoutAligner( this.SelectedFeatures, this, horizontalAlignment, VerticalAlignment.None, AlignTo.Layout, AlignTo.None );
            DRect          containerRect = AdjustedMBROfSelectedFeatures( horizontalAlignment == HorizontalAlignment.Center, false, AlignTo.Layout, AlignTo.None );
            aligner.CalcDistribution( containerRect );
            aligner.Align( this ); 
        }

        public void AlignSelectedFeaturesToLayout( VerticalAlignment verticalAlignment )
        {
            LayoutAligner aligner = new LayoutAligner( this.SelectedFeatures, this, HorizontalAlignment.None, verticalAlignment, AlignTo.None, AlignTo.Layout );
            DRect          containerRect = AdjustedMBROfSelectedFeatures( false, verticalAlignment == VerticalAlignment.Center, AlignTo.None, AlignTo.Layout );
            aligner.CalcDistribution( containerRect );
            aligner.Align( this ); 
        }

        public int WidthInPages
        {
            get
            {
                return _mLayoutDoc.WidthInPages;
            }
            set
            {
                // Writes straight to the document without a redraw or view event. TotalWidth and
                // the full extent pick up the change at the next OnViewChanged.
                _mLayoutDoc.WidthInPages = value;
            }
        }

        public int HeightInPages
        {
            get
            {
                return _mLayoutDoc.HeightInPages;
            }
            set
            {
                _mLayoutDoc.HeightInPages = value;
            }
        }

        public int MaxWidthInPages
        {
            get
            {
                // The upper limit comes from the document; the setters above do not check against
                // it.
                return _mLayoutDoc.MaxWidthInPages;
            }
        }

        public int MaxHeightInPages
        {
            get
            {
                return _mLayoutDoc.MaxHeightInPages;
            }
        }

        public String PaperUnitsAbbreviation
        {
            get
            {
                return _mLayoutDoc.PaperUnitsAbbreviation;
            }
        }

        public PaperUnit PaperUnit
        {
            get
            {
                // The unit is resolved by a keyword round trip: the document's distance unit
                // becomes a keyword, which is mapped to a paper unit.
                mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
                DistanceUnit    distanceUnit = objWinClassRec.GetDistanceUnit();
                String          distanceUnitKeyword = TeltaTro.Geometry.CoordSys.DistanceUnitKeyword( distanceUnit );
                return TeltaTro.Geometry.CoordSys.PaperUnitFromKeyword( distanceUnitKeyword );
            }
            set
            {
            }
        }

        public double PageWidth
        {
            get
            {
                // Before the document exists, the constructor gets 11.0 inches here.
                if ( _mLayoutDoc != null )
                    return _mLayoutDoc.PageSize.x;
                else
                    return 11.0;
            }
        }

        public double PageHeight
        {
            get
            {
                // Before the document exists, the default is 8.5 inches.
                if ( _mLayoutDoc != null )
                    return _mLayoutDoc.PageSize.y;
                else
                    return 8.5;
            }
        }

        public System.Drawing.RectangleF PrintArea
        {
            get
            {
                // Printable rectangle in inches. Example: 11 x 8.5 with margins of 50 gives 0.5,
                // 0.5, width 10, height 7.5.
                return new System.Drawing.RectangleF( Margins.Left / 100.0F,
                                Margins.Top / 100.0F,
                                (float)( PageWidth - ( Margins.Right + Margins.Left ) / 100.0F ),
                                (float)( PageHeight - ( Margins.Bottom + Margins.Top ) / 100.0F ) );
            }
        }

        public bool ShowPageBreaks
        {
            get
            {
                return _mLayoutDoc.ShowPageBreaks;
            }
            set
            {
                // The Window is passed along so the document can apply the change to the view.
                _mLayoutDoc.set_ShowPageBreaks( Window, value );
            }
        }

        public void PutDropShadowsOnSelection( double xOffset, double yOffset )
        {
            // will do nothing if no selection
            IFeatureCollection  selection = this.SelectedFeatures;
            // With no matching selection, nothing is added and no redraw is requested. Each
            // selected key gets the same offsets.
            if ( selection != null )
            {
                foreach ( Feature feature in selection )
                {
                    string  key = feature.Key.Value;
                    _dropShadowCollection.Add( key, xOffset, yOffset, true );
                }
                Invalidate();
            }

        }

        public void RemoveDropShadowsFromSelection()
        {
            // will do nothing if no selection
            IFeatureCollection      selection = this.SelectedFeatures;
            // Removes shadows by key for every selected feature and then requests a redraw.
            if ( selection != null )
            {
                foreach ( Feature feature in selection )
                {
                    string  key = feature.Key.Value;
                    _dropShadowCollection.Remove( key );
                }
                Invalidate();
            }
        }

        // If no selected feature has a drop shadow, false is returned
        // and the out values stay at Double.MinValue
        public bool LargestDropShadowOnSelection( out double xOffset, out double yOffset )
        {
            xOffset = Double.MinValue;
            yOffset = Double.MinValue;
            bool                    foundShadow = false;
            IFeatureCollection      selection = this.SelectedFeatures;

            // will do nothing if no selection
            if ( selection != null )
                foreach ( Feature feature in selection )
                {
                    string  key = feature.Key.Value;
                    if ( _dropShadowCollection.HasDropShadow( key ) )
                    {
                        double  x = _dropShadowCollection.HorizontalOffset( key );
                        double  y = _dropShadowCollection.VerticalOffset( key );
                        // The maxima are taken per axis, so x and y may come from different
                        // features. Example: offsets (0.1, 0.3) and (0.2, 0.05) give (0.2, 0.3).
                        xOffset = Math.Max( xOffset, x );
                        yOffset = Math.Max( yOffset, y );
                        foundShadow = true;
                    }
                }
            return foundShadow;
        }

        public bool SelectedFeaturesHaveDropShadows
        {
            get
            {
                // Stops at the first selected feature that has a shadow; a null or empty selection
                // gives false.
                bool                hasShadow = false;
                IFeatureCollection  selection = this.SelectedFeatures;
                if ( selection != null )
                {
                    foreach ( Feature feature in selection )
                    {
                        string  key = feature.Key.Value;
                        if ( _dropShadowCollection.HasDropShadow( key ) == true )
                        {
                            hasShadow = true;
                            break;
                        }
                    }
                }
                return hasShadow;
            }
        }

        public IFeatureCollection FeatureCollection
        {
            get
            {
                // Looked up from the catalog on each access. The cast gives null if the table is
                // not a feature collection.
                string  layoutTableName = _mLayoutDoc.TableAlias;
                Table   layoutTable = Session.Current.Catalog.GetTable( layoutTableName );
                return layoutTable as IFeatureCollection;
            }
        }

        public LayoutFeatureCollection Features
        {
            get
            {
                return _layoutFeatureCollection;
            }
        }

        public ILayoutPortCollection Ports
        {
            get
            {
                return _layoutPortCollection;
            }
        }

        public void XorPortBorder( Graphics g, ref LRect lrect )
        {
            // Draws with XOR on the given Graphics, so drawing the same rectangle twice restores
            // the picture.
            _mLayoutDoc.XorPortBorder( Window, g, ref lrect );
        }

        public void XorRectangle( Graphics g, ref LRect lrect )
        {
            _mLayoutDoc.XorRect( Window, g, ref lrect );
        }
        public short PortBorderPenWidth
        {
            get
            {
                return _mLayoutDoc.PortBorderPenWidth;
            }
        }

        public LRect ContentRect
        {
            get
            {
                mOBJWINCLASSREC objWinClassRec = _mLayoutDoc;
                LRect   lrect = new LRect();
                objWinClassRec.ObjWinGetContentRect( Window, ref lrect );
                return lrect;
            }
        }

        private void CalculateFullExtent()
        {
            // Starts from the paper area at the origin and only grows x2 and y2, so features
            // beyond the right or bottom page edge widen the extent while x1 and y1 stay 0.
            // Example: 11 x 8.5 paper with a feature reaching x 13 gives 0,0 to 13,8.5.
            DRect   fullExtent = new DRect( 0, 0, this.TotalWidth, this.TotalHeight );
            foreach ( Feature feature in FeatureCollection )
            {
                DRect   featureBounds = this.FeatureBounds( feature );

                fullExtent.x2 = System.Math.Max( fullExtent.x2, featureBounds.x2 );
                fullExtent.y2 = System.Math.Max( fullExtent.y2, featureBounds.y2 );
            }

            // Stored in the document, which FullExtent reads back, so FullExtent is only as fresh
            // as the last OnViewChanged.
            _mLayoutDoc.SetFullExtent( ref fullExtent );
        }
        
        public DRect FullExtent
        {
            get
            {
                DRect   rect = new DRect();
                _mLayoutDoc.GetFullExtent( ref rect );
                return rect;
            }
        }

        internal void OffsetGeometry( string key, double dx, double dy, ref DPoint dpointCenter, DistanceUnit distanceUnit )
        {
            // Delegates the move to the document, which receives the key, the offsets, the centre
            // by reference and the unit.
            _mLayoutDoc.OffsetGeometry( key, dx, dy, ref dpointCenter, distanceUnit );
        }

        public void DrawHorizontalRuler( Graphics g, int displacement )
        {
            // The displacement is the ruler scroll offset, which the Scrolled event supplies to
            // listeners.
            _mLayoutDoc.DrawHorizontalRuler( Window, g, displacement );
        }

        public void DrawVerticalRuler( Graphics g, int displacement )
        {
            _mLayoutDoc.DrawVerticalRuler( Window, g, displacement );
        }

        public int RulerHeight 
        {
            get
            {
                return _mLayoutDoc.RulerHeight;
            }
        }

        public int RulerWidth
        { 
            get
            {
                return _mLayoutDoc.RulerWidth;
            }
        }


        #region Mapping Events

        #region Scrolled

        // An event announcing the mappable scrolled
        private event LayoutScrolledEventHandler _scrolledEvent = null;

        public event LayoutScrolledEventHandler Scrolled
        {
            add
            {
                // Custom accessors keep the event private to the class, so only OnScrollRulers can
                // raise it.
                _scrolledEvent += value;
            }
            remove
            {
                _scrolledEvent -= value;
            }
        }

        #endregion

        #region RulerVisibilityChanged

        // An event announcing the mappable ruler visibility changed.
        private event LayoutRulerVisibilityChangedEventHandler _rulerVisibilityChangedEvent = null;

        public event LayoutRulerVisibilityChangedEventHandler RulerVisibilityChanged
        {
            add
            {
                // Raised only from the Rulers setter.
                _rulerVisibilityChangedEvent += value;
            }
            remove
            {
                _rulerVisibilityChangedEvent -= value;
            }
        }

        #endregion

        #region ContentsChanged

        // An event announcing the layout contents changed.
        private event LayoutContentsChangedEventHandler _contentsChangedEvent = null;

        public event LayoutContentsChangedEventHandler ContentsChanged
        {
            add
            {
                // Raised by the three table row handlers below.
                _contentsChangedEvent += value;
            }
            remove
            {
                _contentsChangedEvent -= value;
            }
        }

        #endregion

        #endregion

        #region Feature events

        // event handler for feature events on base table

        private void OnFeatureDeleted( Object obj, RowDeletedTableEventArgs e )
        {
            // All three row events collapse into one argument-free ContentsChanged, so listeners
            // cannot tell which row or change it was.
            if ( _contentsChangedEvent != null )
            {
                _contentsChangedEvent( this, new LayoutContentsChangedEventArgs() );
            }
        }


        private void OnFeatureUpdated( Object obj, RowUpdatedTableEventArgs e )
        {
            if ( _contentsChangedEvent != null )
            {
                _contentsChangedEvent( this, new LayoutContentsChangedEventArgs() );
            }
        }


        private void OnFeatureInserted( Object obj, RowInsertedTableEventArgs e )
        {
            if ( _contentsChangedEvent != null )
            {
                _contentsChangedEvent( this, new LayoutContentsChangedEventArgs() );
            }
        }

        #endregion
        
        #region event forwarding

        private void OnScrollRulers( int xDisplacement, int yDisplacement )
        {
            // Reached from the document through LayoutFeatureProperties.ScrollRulers.
            if ( _scrolledEvent != null )
            {
                _scrolledEvent( this, new LayoutScrolledEventArgs( xDisplacement, yDisplacement ) );
            }
        }

        protected override void OnViewChanged( ViewChangedEventArgs e )
        {
            // The full extent is recomputed before listeners are told, so they read an up-to-date
            // FullExtent.
            CalculateFullExtent();
            FireViewChangedEvent( e );
        }

        #endregion

        public LRect GetFrameRect( string key )
        {
            // Frame rectangles are addressed by feature key; the setter passes its copy to the
            // document by reference.
            return _mLayoutDoc.GetFrameRect( key );
        }

        public void SetFrameRect( string key, LRect lrectFrame )
        {
            _mLayoutDoc.SetFrameRect( key, ref lrectFrame );
        }

        internal TeltaTro.Data.Table Table
        {
            get
            {
                // Resolved through the catalog on each access and needs _mLayoutDoc to exist.
                string  layoutTableName = _mLayoutDoc.TableAlias;
                return Session.Current.Catalog.GetTable( layoutTableName );
            }
        }

        internal Key AddFeature( FeatureGeometry geometry, Style style, out Feature feature )
        {
            // One slot per table column. Column 0 is taken as the geometry, 1 as the next
            // draw-order id from the document, 2 as the style; the rest stay null.
            Object[]    objects = new Object[Table.TableInfo.Columns.Count];
            objects[0] = geometry;
            objects[1] = _mLayoutDoc.NextDrawOrderID();
            objects[2] = style;

            feature = new Feature( Table.TableInfo.Columns, objects );
            // The feature is built against the table's columns and inserted, and the key the table
            // returns is passed back. A row-inserted event from the table reaches
            // OnFeatureInserted.
            return Table.InsertFeature( feature );
        }

        /// <summary>
        /// Callback object given to the document. It reaches into the layout's private shadow and
        /// port state and forwards scroll notifications.
        /// </summary>
        internal class LayoutFeatureProperties : IManagedLayoutFeatureProperties
        {
            private Layout      _layout;

            public LayoutFeatureProperties( Layout layout )
            {
                _layout = layout;
            }

            public bool HasDropShadow( string key )
            {
                return _layout._dropShadowCollection.HasDropShadow( key );
            }

            public int DropShadowHorizontalOffset( string key )
            {
                // Inches times 1440, truncated toward zero. Example: 0.125 in gives 180 twips.
                double  offsetInInches = _layout._dropShadowCollection.HorizontalOffset( key );
                return (int)( offsetInInches * _layout.TwipsPerInch );
            }

            public int DropShadowVerticalOffset( string key )
            {
                double  offsetInInches = _layout._dropShadowCollection.VerticalOffset( key );
                return (int)( offsetInInches * _layout.TwipsPerInch );
            }

            public void RepositionPort( string key, ref LRect lrectClient )
            {
                // Converts corner form to position and size. Example: 10,20,110,70 becomes x 10, y
                // 20, width 100, height 50.
                System.Drawing.Rectangle   rect = new System.Drawing.Rectangle( lrectClient.x1, lrectClient.y1, 
                    lrectClient.x2 - lrectClient.x1, lrectClient.y2 - lrectClient.y1 );
                _layout._layoutPortCollection.Reposition( key, ref rect );
            }

            public void RemovePort( string key )
            {
                _layout._layoutPortCollection.Remove( key );
            }

            public void ScrollRulers( int xDisplacement, int yDisplacement )
            {
                _layout.OnScrollRulers( xDisplacement, yDisplacement );
            }

            public void DrawInactiveView( string key, Graphics graphic, ref LRect lrectClient, bool printing )
            {
                System.Drawing.Rectangle   activeRect = new System.Drawing.Rectangle( 0, 0, 
                    lrectClient.x2 - lrectClient.x1, lrectClient.y2 - lrectClient.y1 );
                // The graphics state is saved so that the translation and clip used for the port
                // are undone afterwards and the layout's later drawing is unaffected.
                System.Drawing.Drawing2D.GraphicsState     state = graphic.Save();
                // Moves the origin to the port's corner and clips to its size, so the port draws
                // into a rectangle starting at 0,0.
                graphic.TranslateTransform( (float)lrectClient.x1, (float)lrectClient.y1 );
                graphic.SetClip( new System.Drawing.RectangleF( (float)activeRect.Left, (float)activeRect.Top, 
                    (float)activeRect.Width, (float)activeRect.Height ) );
                _layout._layoutPortCollection.DrawInactiveView( key, graphic, ref activeRect, printing );
                graphic.Restore( state );
            }
        }
    }
    #endregion
}
