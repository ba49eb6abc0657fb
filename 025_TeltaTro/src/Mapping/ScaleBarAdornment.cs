using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.CoordSysWrapper;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Mapping
{
    /// <summary>
    /// This Adornment displays a scale bar, consisting of the units and number of units a certain
    /// pixel distance represents at the current map scale.
    /// </summary>
    [ Serializable ]
    public class ScaleBarAdornment : IAdornment, ISerializable
    {

        #region Private Variables
        private string _name = "";
        private string _alias;
        private Size _userSize;
        private Rectangle _bounds;    
        private RectangleF _boundsF; 
        private Point _location;    
        private Map _map;            
        private double _paperWidth;
        private double _paperWidthInches;
        private PaperUnit _paperUnit = PaperUnit.Inch;
        private double _scaleBarMapWidth;
        /// <summary>
        /// The fraction of the map width that the bar covers. It is only refreshed while not
        /// printing, so a printed page keeps the proportion the bar had on screen.
        /// </summary>
        private double _scaleBarMapWidthRatio = 1;
        private SolidBrush _fillBrush;
        private SolidBrush _textBrush;
        private Pen _pen;
        private Font _textFont;
        private bool _rounding;
        private RectangleF _leftLabelBounds;
        private RectangleF _centerLabelBounds;
        private RectangleF _rightLabelBounds;
        private RectangleF _unitTextBounds;
        private RectangleF _scaleBarBounds;
        private StringFormat _stringFormat;            
        private SolidBrush _backgroundBrush; 
        private Pen _borderPen;       
        private bool _border = true;
        private bool _suppressBackgroundBrush;
        private bool _blockingViewChangedEvent;
        private ViewChangedEventHandler _viewChangedEvent;
        /// <summary>
        /// The map size at the last screen measurement. Draw divides by these, so they start at 1
        /// to avoid a division by zero before the first measurement.
        /// </summary>
        private double _mapScreenWidth = 1;
        private double _mapScreenHeight = 1;
        private const int bottomBoundOffset = 15;
        private const int rightBoundOffset = 75;
        /// <summary>
        /// Layout spacing and bar height are in screen pixels. The bar height is multiplied by the
        /// screen-to-device factor so it keeps its physical size on other devices.
        /// </summary>
        private static int _verticalSpace = 2;
        private static int _horizontalSpace = 2;
        private static int _scaleBarHeight = 10;
        private bool _bPrinting;

        internal CallDelegator _scaleBarDrawDelegator = new CallDelegator();
        internal bool _bTransparentBackground;
        /// <summary>
        /// The ratio of the target device's DPI to the screen's DPI. It is 1 when drawing to the
        /// screen.
        /// </summary>
        private double _screenToDevScaleFactorX = 1;
        private double _screenToDevScaleFactorY = 1;
        #endregion

        #region Class For Win32 API Calls

        class Win32
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int GetDesktopWindow();
        }

        #endregion

        /// <summary>
        /// Constructor.  Creates a ScaleBarAdornment object with the specified name, size, and map.
        /// </summary>
        /// <param name="name">The name of the scale bar adornment</param>
        /// <param name="size">The size that the scale bar adornment should occupy on the screen</param>
        /// <param name="map">The map that the scale bar adornment will be displayed with</param>
        public ScaleBarAdornment(string name, Size size, Map map)
        {
            Initialize(name, size, map);
        }

        /// <summary>
        /// Constructor.  Creates a ScaleBarAdornment object with an unamed scale bar of the 
        /// specified size and map
        /// </summary>
        /// <param name="size">The size that the scale bar adornment should occupy on the screen</param>
        /// <param name="map">The map that the scale bar adornment will be displayed with.  At some point
        /// the ScaleBarAdornment instance should be attached to the map's adornments </param>
        public ScaleBarAdornment(Size size, Map map)
        {
            Initialize("", size, map);
        }

        /// <summary>
        /// Constructor.  Creates a ScaleBarAdornment instance with the specified name and map and
        /// dynamically sizes the adornment based on the zoom level and paper width.
        /// </summary>
        /// <param name="name">The name of the scale bar adornment</param>
        /// <param name="map">The map that the scale bar adornment will be displayed with.  At some point
        /// the ScaleBarAdornment instance should be attached to the map's adornments </param>
        public ScaleBarAdornment(string name, Map map)
        {
            Initialize(name, new Size(0, 0), map);
        }

        /// <summary>
        /// Constructor.  Creates a ScaleBarAdornment instance with the current map and dynamically
        /// sizes the adornment based on the zoom level and paper width.
        /// </summary>
        /// <param name="map">The map that the scale bar adornment will be displayed with.  At some point
        /// the ScaleBarAdornment instance should be attached to the map's adornments</param>
        public ScaleBarAdornment(Map map)
        {
            Initialize("", new Size(0, 0), map);
        }

        /// <summary>
        /// Initializes the ScaleBarAdornment size, colors, and fonts.
        /// </summary>
        /// <param name="name">The name of the scale bar adornment</param>
        /// <param name="size">The size that the scale bar adornment should occupy on the screen</param>
        /// <param name="map">The map that the scale bar adornment will be displayed with</param>
        private void Initialize(string name, Size size, Map map)
        {
            _name = name;
            _map = map;
            _location = new Point(0, 0);
            _fillBrush = new SolidBrush(Color.Black);
            _textBrush = new SolidBrush(Color.Black);
            _pen = new Pen(Color.Black);
            _textFont = new Font("Microsoft Sans Serif", 10);
            _backgroundBrush = new SolidBrush(Color.White);
            _borderPen = new Pen(Color.Black, 1);
            _userSize = size;
            _bounds = new Rectangle(0, 0, size.Width, size.Height);
            _boundsF = new RectangleF(0, 0, size.Width, size.Height);
            _leftLabelBounds = new RectangleF(0, 0, 0, 0);
            _centerLabelBounds = new RectangleF(0, 0, 0, 0);
            _rightLabelBounds = new RectangleF(0, 0, 0, 0);
            _unitTextBounds = new RectangleF(0, 0, 0, 0);
            _scaleBarBounds = new RectangleF(0, 0, 0, 0);
            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Center;
            // This must come after the map, font and size fields are set, because the PaperWidth
            // setter runs ComputeBounds, which reads them. By default the bar spans a quarter of
            // the map width. For example, 800 px at 96 DPI gives about 2.083 inches, which is 200
            // px.
            PaperWidth = _map.Size.Width / (4 * _map.DpiX);
            _mapScreenWidth = _map.Size.Width;
            _mapScreenHeight = _map.Size.Height;
        }

        internal bool TransparentBackground
        {
            get { return _bTransparentBackground; }
            set
            {
                _bTransparentBackground = value;
            }
        }

        /// <summary>
        /// Get/Set BlockViewChangedEvent. Used suppress ViewChangedEvent from firing
        /// </summary>
        internal bool BlockViewChangedEvents
        {
            get { return _blockingViewChangedEvent; }
            set { _blockingViewChangedEvent = value; }
        }

        /// <summary>
        /// Gets or sets the name of the ScaleBarAdornment
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 	<para>
        /// Gets and sets the alias of the ScaleBarAdornment.
        /// </para>
        /// 	<summary>
        /// The following example appends the adornment to a map:
        /// <code>
        /// Map myMap;
        /// 
        /// void someMethod()
        /// {
        ///
        /// 	myMap = TeltaTro.Engine.Session.Current.MapFactory[hWnd];
        /// 	ScaleBarAdornment newAdorn;
        /// 	
        /// 	newAdorn = new ScaleBarAdornment(new Size(100, 75), myMap);
        /// 	myMap.Adornments.Append(newAdorn);
        /// 
        /// 	// Set the Alias
        /// 	newAdorn.Alias = "Scale Bar";
        ///
        /// }
        /// </code>
        /// </summary>
        public string Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                // The alias must be unique among this map's adornments. It may be reassigned to
                // the same object without error.
                if (_map != null)
                {
                    // make sure that the alias is unique for this map
                    IAdornment adorn = _map.Adornments[ value ];
                    if (adorn != null && this!= adorn)
                        throw new System.ArgumentException (TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Adornment.AliasNotUnique"));
                }
                this._alias = value;
            }
        }


        /// <summary>
        /// 	<para>
        /// Gets or sets the <see cref="TeltaTro.Mapping.Map"/> object that the ScaleBarAdornment is attached to.
        /// </para>
        /// 	<summary>
        /// The following example prints the collection of adornments of the map:
        /// <code>
        /// 
        /// Map myMap;
        /// 
        /// void someMethod()
        /// {
        /// 
        /// 	myMap = TeltaTro.Engine.Session.Current.MapFactory[hWnd];
        /// 	ScaleBarAdornment newAdorn;
        /// 
        /// 	newAdorn = new ScaleBarAdornment(new Size(100, 75), myMap);
        /// 	myMap.Adornments.Append(newAdorn);
        /// 
        /// 	ScaleBarAdornment thisAdorn;
        /// 	thisAdorn = newAdorn.Map.Adornments["Scale Bar"];
        /// }
        /// </code>
        /// </summary>
        public Map Map
        {
            get { return _map; }
        }

        /// <summary>
        /// Gets the size requested by the user in WindowsCE
        /// </summary>
        internal Size UserSize
        {
            get { return _userSize; }
        }
        
        /// <summary>
        /// Gets the printable area of the scale bar in pixels
        /// </summary>
        public Size Size
        {
            get 
            {
                double adornmentCanvasScaleFactorX;
                double adornmentCanvasScaleFactorY;

                adornmentCanvasScaleFactorX = _map.CanvasScaleFactor;
                adornmentCanvasScaleFactorY = _map.CanvasScaleFactor;

				// The width comes from the float bounds and the height from the rounded bounds.
				// Both are multiplied by the canvas scale factor because the layout is computed in
				// unscaled units.
				return new Size((int)(_boundsF.Width * adornmentCanvasScaleFactorX), (int)(_bounds.Height * adornmentCanvasScaleFactorY));
            }

            set
            {
                // Only an actual change recomputes the layout and raises a size change.
                if (_userSize != value)
                {
                    _userSize = value;
                    ComputeBounds();
                    OnViewSizeChanged();
                }
            }
        }

        /// <summary>
        /// 	<para>
        /// Sets and gets the position of the ScaleBarAdornment in pixels.
        /// </para>
        /// 	<summary>
        /// The following example prints the collection of adornments of the map:
        /// <code>
        /// 
        /// Map myMap;
        /// 
        /// void someMethod()
        /// {
        /// 
        /// 	myMap = TeltaTro.Engine.Session.Current.MapFactory[hWnd];
        /// 	ScaleBarAdornment newAdorn;
        /// 
        /// 	newAdorn = new ScaleBarAdornment("Scale Bar", new Size(100, 75), myMap);
        /// 	myMap.Adornments.Append(newAdorn);
        /// 
        /// 	newAdorn.Location = new Point(20, 20);
        /// }
        /// </code>
        /// </summary>
        public Point Location
        {
            get { return _location; }
            set
            {
                _location = value;
                OnViewLocationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the width of the paper that the map will be printed to (or an
        /// approximate scale on the screen).  Using PaperWidth and PaperUnit you can specify 
        /// that the scale bar will represent 1/2 inch, for example.
        /// </summary>
        public double PaperWidth
        {
            get { return _paperWidth; }
            set
            {
                _paperWidth = value;
                // The value is stored in inches for layout, and the public value stays in the
                // user's unit.
                mCoordSys.ConvertUnits(ref _paperWidthInches, PaperUnit.Inch, ref _paperWidth, _paperUnit);
                ComputeBounds();
                OnViewSizeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the unit of paper that the map will be printed  to (or an
        /// approximate scale unit on the screen).  Using PaperWidth and PaperUnit you can specify 
        /// that the scale bar will represent 1/2 inch, for example.
        /// </summary>
        public PaperUnit PaperUnit
        {
            get { return _paperUnit; }
            set
            {
                _paperUnit = value;
                // Reassigning the same number reinterprets it in the new unit. For example, 2 with
                // Centimeter becomes about 0.787 inches.
                PaperWidth = PaperWidth;
            }
        }

        /// <summary>
        /// 	<para>
        /// Gets the width of the ScaleBarAdornment.
        /// </para>
        /// 	<returns>
        /// A double value representing the width of the ScaleBarAdornment.
        /// </returns>
        /// 	<summary>
        /// The following example prints the collection of adornments of the map:
        /// <code>
        /// Map myMap;
        /// 
        /// void someMethod()
        /// {
        /// 
        /// 	myMap = TeltaTro.Engine.Session.Current.MapFactory[hWnd];
        /// 	ScaleBarAdornment newAdorn;
        /// 
        /// 	newAdorn = new ScaleBarAdornment(new Size(100, 75), myMap);
        /// 	myMap.Adornments.Append(newAdorn);
        /// 
        /// 	// Gets the width of the ScaleBarAdornment.
        /// 	float width = newAdorn.MapWidth;
        /// }
        /// </code>
        /// </summary>
        public double MapWidth
        {
            get
            {
                // A map with zero width yields 0 rather than dividing by zero.
                if (_map.Size.Width == 0)
                    return 0.0;
                // This is the bar width in pixels at the map's DPI.
                double scaleBarWidth = _paperWidthInches * _map.DpiX;
                double mapWidth = _map.Size.Width / _map.CanvasScaleFactor;
                if (!_bPrinting)
                {
                    // The ratio of bar pixels to map pixels. With a 200 px bar on an 800 px map it
                    // is 0.25, so a 10 km zoom gives a 2.5 km bar.
                    _scaleBarMapWidthRatio = scaleBarWidth / mapWidth;
                    _mapScreenWidth = _map.Size.Width;
                    _mapScreenHeight = _map.Size.Height;
                }
                return _map.Zoom.Value * _scaleBarMapWidthRatio;
            }
        }

        /// <summary>
        /// Gets the unit that the ScaleBarAdornment uses to represent its length.
        /// </summary>
        public DistanceUnit MapUnit
        {
            get { return _map.Zoom.Unit; }
        }

        /// <summary>
        /// Gets and sets the SolidBrush object defining the fill pattern of the ScaleBarAdornment.
        /// </summary>
        public SolidBrush FillBrush
        {
            get { return _fillBrush; }
            set { _fillBrush = value; }
        }

        /// <summary>
        /// Gets and sets the SolidBrush object defining the color of the scale bar's text.
        /// </summary>
        public SolidBrush TextBrush
        {
            get { return _textBrush; }
            set { _textBrush = value; }
        }

        /// <summary>
        /// Gets and sets the Pen that defines the outline of parts of the scale bar that are filled using FillBrush
        /// </summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        /// <summary>
        /// Gets and sets the Font object defining the font of the ScaleBarAdornment.
        /// </summary>
        public Font TextFont
        {
            get { return _textFont; }
            set
            {
                _textFont = value;
                ComputeBounds();
                OnViewSizeChanged();
            }
        }

        /// <summary>
        /// Gets and sets the Pen that defines the border of the scale bar
        /// </summary>
        public Pen BorderPen
        {
            get { return _borderPen; }
            set
            {
                _borderPen = value;
                OnViewChanged();
            }
        }

        /// <summary>
        /// Indicates whether or not the border rectangle for the scale bar is visible.
        /// </summary>
        public bool Border
        {
            get { return _border; }
            set
            {
                _border = value;
                OnViewChanged();
            }
        }

        /// <summary>
        /// Sets and gets a SolidBrush object that defines the fill pattern used to fill in the Bounds of this
        /// Adornment.
        /// </summary>
        public SolidBrush BackgroundBrush
        {
            get { return _backgroundBrush; }
            set
            {
                _backgroundBrush = value;
                OnViewChanged();
            }
        }

        /// <summary>
        /// Turns the rounding on or off.  By default, rounding is off which means that the scale
        /// bar adornment displays the actual number of map units that the scale bar represents.  If
        /// rounding is on, values below 1000 are rounded up to the next whole number and larger
        /// values are rounded up to three significant digits.
        /// </summary>
        public bool Rounding
        {
            get { return _rounding; }
            set { _rounding = value; }
        }

        /// <summary>
        /// RoundMapWidth returns the rounded map width value depending on the status of Rounding (on or off)
        /// </summary>
        /// <returns>Rounded map width</returns>
        private double RoundMapWidth()
        {
            double mapWidth = MapWidth;
            long mapExponent = 0;

            // Rounding keeps three significant digits and rounds upward. For example, 12345 gives
            // a magnitude of 100, and 123.45 rounds up to 124, giving 12400. For 567.3 the
            // magnitude is 1, giving 568.
            if (_rounding)
            {
                double tmpWidth = Math.Abs(mapWidth);
                double magnitude;
                if (tmpWidth > 0)
                {
                    double round = Math.Log10(tmpWidth);
                    round = Math.Floor(round) - 2;
                    // Values below 100 get exponent 0, so they are rounded up to whole units.
                    mapExponent = (round >= 0) ? (long)round : 0;
                }
                else mapExponent = 0;
                magnitude = Math.Pow(10,mapExponent);

                if (magnitude != 0 )
                {
                    mapWidth = mapWidth / magnitude;
                    mapWidth = Math.Ceiling(mapWidth);
                    mapWidth *= magnitude;

					// Bug 5876: 4.2 regression (pocket) - rounding of digits causes the display of negative widths
					// If value is > -1, set to 0.
                    if (magnitude != mapWidth && magnitude > mapWidth && mapWidth > -magnitude)
						mapWidth = 0;
				}
            }
            return mapWidth;
        }

        /// <summary>
        /// Computes the bounding rectangle of the ScaleBarAdornment (along with the sizes of its
        /// component objects and spacing between components).
        /// </summary>
        private void ComputeBounds()
        {
            IntPtr hWnd = _map.Handle;
            // With no window handle, the desktop window supplies a Graphics object that is used
            // only for measuring text.
            if (hWnd == System.IntPtr.Zero)
                hWnd = (IntPtr)Win32.GetDesktopWindow();
            
            using ( Graphics graphics = Graphics.FromHwnd(hWnd))
            {
                ComputeBounds( graphics, new Point(0, 0));
            }
        }

        /// <summary>
        /// Computes the bounding rectangle of the ScaleBarAdornment (along with the sizes of its
        /// component objects and spacing between components).
        /// </summary>
        /// <param name="graphics">The graphics context that will be used to draw the scale bar for
        /// this computation</param>
        /// <param name="drawPnt">The point that the scale bar will be drawn to </param>
        private void ComputeBounds(Graphics graphics, Point drawPnt)
        {
            double adornmentCanvasScaleFactorX = _map.CanvasScaleFactor;
            double adornmentCanvasScaleFactorY = _map.CanvasScaleFactor;

            // Text is measured under the canvas scale, and the caller's transform is restored at
            // the end.
            Matrix oldXform = graphics.Transform;
            graphics.ScaleTransform((float)adornmentCanvasScaleFactorX,(float)adornmentCanvasScaleFactorY);
            graphics.TranslateTransform(oldXform.OffsetX ,oldXform.OffsetY);

            double distanceValue = 0;
            string distanceText = string.Format("{0:N0}", distanceValue);

            _leftLabelBounds.Size = graphics.MeasureString(distanceText, TextFont);

            double graphicWidth = MapWidth;

            distanceValue = graphicWidth / 2;
            int distanceTextFloor = (int)distanceValue;
            // For values below 1 the truncated value is 0 and the modulo yields NaN, so two
            // decimals are used. Whole values show no decimals.
            distanceText = string.Format((distanceValue % distanceTextFloor == 0) ? "{0:N0}" : "{0:N2}", distanceValue);
            _centerLabelBounds.Size = graphics.MeasureString(distanceText, TextFont);

            distanceTextFloor = (int)graphicWidth;
            distanceText = string.Format((graphicWidth % distanceTextFloor == 0) ? "{0:N0}" : "{0:N2}", graphicWidth);
            _rightLabelBounds.Size = graphics.MeasureString(distanceText, TextFont);

            string unitText = Session.Current.Resources.GetString("TeltaTro.Geometry.DistanceUnitName." + 
                _map.Zoom.Unit.ToString());
            _unitTextBounds.Size = graphics.MeasureString(unitText, TextFont);

            float scaleBarWidth = (float) (_paperWidthInches * _map.DpiX);
            // The bar height follows the device DPI ratio. For example, a 600 DPI printer against
            // a 96 DPI screen gives 6.25, so the height becomes 62.5.
            _scaleBarBounds.Size = new SizeF(scaleBarWidth, (float)(_scaleBarHeight * GetScreenToDevScaleFactorY()));

            // The zero and full-width labels are centred on the bar's ends, so half of each label
            // extends past the bar.
            float labelWidth = _leftLabelBounds.Width / (float)2.0 + _rightLabelBounds.Width / (float)2.0 + _scaleBarBounds.Width;

            _boundsF.X = (int)( drawPnt.X / adornmentCanvasScaleFactorX);
            _boundsF.Y = (int)( drawPnt.Y / adornmentCanvasScaleFactorY);

            float labelHeight = _leftLabelBounds.Width + _rightLabelBounds.Width + _scaleBarBounds.Width;
            float scaleHeight = _rightLabelBounds.Height + _unitTextBounds.Height + (float)(_scaleBarHeight * GetScreenToDevScaleFactorY()) + _verticalSpace * 2;

            // The user size is a minimum. The content can make the bounds larger.
            _boundsF.Width = Math.Max(labelHeight, (float)_userSize.Width);
            _boundsF.Height = Math.Max(scaleHeight, (float)_userSize.Height);

            float delta;

            // make sure that the scale bar stays within the bounds of the drawing area
            if (_bPrinting)
            {
                float boundaryY = _boundsF.Y + _boundsF.Height;
                float boundaryX = _boundsF.X + _boundsF.Width;
                if (boundaryY > _map.Size.Height)
                    _boundsF.Y -= boundaryY - _map.Size.Height + bottomBoundOffset;
                if (boundaryX > _map.Size.Width)
                    _boundsF.X -= boundaryX - _map.Size.Width + rightBoundOffset;
            }

            _leftLabelBounds.X = _boundsF.X + (_boundsF.Width - labelWidth)/ 2 - 1;
            _leftLabelBounds.Y = _boundsF.Y;

            // The bar starts under the centre of the zero label.
            _scaleBarBounds.X = _leftLabelBounds.X + _leftLabelBounds.Width/2;
            _scaleBarBounds.Y = _boundsF.Y + _leftLabelBounds.Height + _verticalSpace;

            _centerLabelBounds.X = _scaleBarBounds.X + (_scaleBarBounds.Width - _centerLabelBounds.Width)/2;
            _centerLabelBounds.Y = _boundsF.Y;

            // If the centre label would overlap the zero label, it is pushed right to leave at
            // least 2 units of space, and the bounds widen by the same amount.
            delta = _centerLabelBounds.X - _leftLabelBounds.Right;
            if (delta < _horizontalSpace)
            {
                _centerLabelBounds.X += _horizontalSpace - delta;
                _boundsF.Width  += (_horizontalSpace - delta);
            }

            _rightLabelBounds.X = _scaleBarBounds.Right - (_rightLabelBounds.Width/2);
            _rightLabelBounds.Y = _boundsF.Y;

            // The same spacing rule applies between the centre and full-width labels.
            delta = _rightLabelBounds.X - _centerLabelBounds.Right;
            if (delta < _horizontalSpace)
            {
                _rightLabelBounds.X += _horizontalSpace - delta;
                _boundsF.Width  += (_horizontalSpace - delta);
            }

            // The unit text is centred under the bar, across the final width.
            _unitTextBounds.X = _boundsF.X + (_boundsF.Width - _unitTextBounds.Width) / 2;
            _unitTextBounds.Y = _scaleBarBounds.Bottom + _verticalSpace;

            _bounds = Rectangle.Round(_boundsF);

            graphics.Transform = oldXform;
        }

        /// <summary>
        /// Draws the text that indicates the units of the scale bar under the scale bar
        /// </summary>
        /// <param name="graphics">The graphics context that the scale bar's units will be drawn in </param>
        private void DrawUnitText(Graphics graphics)
        {
            string unitText = Session.Current.Resources.GetString("TeltaTro.Geometry.DistanceUnitName." + 
                _map.Zoom.Unit.ToString());
            graphics.DrawString(unitText, TextFont, _textBrush, _unitTextBounds, _stringFormat);
        }

        /// <summary>
        /// Draws the text above the scale bar that indicates the actual width in map units that 
        /// the scale bar represents
        /// </summary>
        /// <param name="graphics">The graphics context that the scale bar's units will be drawn in </param>
        private void DrawLabelText( Graphics graphics )
        {
            double distanceValue = 0;
            string distanceText = string.Format("{0:N0}", distanceValue );
            graphics.DrawString( distanceText, TextFont, _textBrush, _leftLabelBounds, _stringFormat);
            
            // This uses the rounded width cached by Draw, so the labels can differ from the
            // unrounded width that was measured in ComputeBounds.
            double graphicWidth = _scaleBarMapWidth;

            distanceValue = graphicWidth / 2;
            int distanceTextFloor = (int) distanceValue;
            distanceText = string.Format((distanceValue % distanceTextFloor == 0) ? "{0:N0}" : "{0:N2}", distanceValue);
            graphics.DrawString( distanceText, TextFont, _textBrush, _centerLabelBounds, _stringFormat);
            
            distanceTextFloor = (int) graphicWidth;
            distanceText = string.Format((graphicWidth % distanceTextFloor == 0) ? "{0:N0}" : "{0:N2}", graphicWidth);
            graphics.DrawString( distanceText, TextFont, _textBrush, _rightLabelBounds, _stringFormat);
       
        }

        /// <summary>
        /// Draws the actual scale bar (the checkered area with varying colors representing the width of
        /// the geography displayed by the map)
        /// </summary>
        /// <param name="graphics">The graphics context that the scale bar's units will be drawn in </param>
        private void DrawScaleBar(Graphics graphics)
        {
            SolidBrush whiteBrush = new SolidBrush(Color.White);

            float originX = _scaleBarBounds.Left;
            float originY = _scaleBarBounds.Top;
            float width_s = _scaleBarBounds.Width;
            float height_s = _scaleBarBounds.Height;
            // The left half of the bar is two quarter-width columns, each split into two rows in
            // alternating colours.
            float qWidth = width_s / 4;
            float qHeight = height_s / 2;
            float halfOriginX = originX + qWidth;
            float halfOriginY = originY + qHeight;
            graphics.DrawRectangle( _pen, _scaleBarBounds.Left, _scaleBarBounds.Top, _scaleBarBounds.Width, _scaleBarBounds.Height);
            graphics.FillRectangle( _fillBrush, originX, originY, qWidth, qHeight );
            graphics.DrawRectangle( _pen, originX, originY, qWidth, qHeight );
            graphics.FillRectangle( whiteBrush, halfOriginX, originY, qWidth, qHeight );
            graphics.DrawRectangle( _pen, halfOriginX, originY, qWidth, qHeight );

            graphics.FillRectangle( whiteBrush, originX, halfOriginY, qWidth, qHeight );
            graphics.DrawRectangle( _pen, originX, halfOriginY, qWidth, qHeight );
            graphics.FillRectangle( _fillBrush, halfOriginX, halfOriginY, qWidth, qHeight );
            graphics.DrawRectangle(_pen, halfOriginX, halfOriginY, qWidth, qHeight);

            // The right half is one block with the colours in the reverse order of the quarter
            // next to it.
            qWidth = width_s / 2;
            qHeight = height_s / 2;
            halfOriginX = originX + qWidth;
            halfOriginY = originY + qHeight;
            graphics.FillRectangle( _fillBrush, halfOriginX, originY, qWidth, qHeight );
            graphics.DrawRectangle( _pen, halfOriginX, originY, qWidth, qHeight );

            graphics.FillRectangle( whiteBrush, halfOriginX, halfOriginY, qWidth, qHeight );
            graphics.DrawRectangle( _pen, halfOriginX, halfOriginY, qWidth, qHeight );

       
        }

        /// <summary>
        /// Gets/Sets a Boolean value indicating whether the ScaleBarAdornment will completely cover/obscure any underlying
        /// objects in the map window
        /// </summary>
        public bool SuppressBackgroundBrush
        {
            get { return _suppressBackgroundBrush; }
            set { _suppressBackgroundBrush = value; }
        }
        /// <summary>
        /// Draws the scale bar to a graphics context. By default the <c>Draw</c> method is called 
        /// either when required (associated control is being dragged around the screen) or when
        /// Refresh() is called on the Graphics object.
        /// 
        /// When Adornments are added to the map via the Adornments collection they will be automatically 
        /// drawn (in z-order) when required, with the Adornment on the top of the collection being drawn
        /// first, to the bottom being last which will make it appear to be on top of the other adornments.
        /// 
        /// As Map Control uses OnPaint to draw view, any Adornments that are not added to the map 
        /// will not be drawn. Under these circumstances it is the responsibility of the application developer to call 
        /// Draw to ensure that the Adornment is drawn to the MapControl.
        /// 
        /// </summary>
        public void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt)
        {
            Draw(graphics, updateArea, drawPnt, false);
        }

        /// <summary>
        /// Internal draw method. called from Map.DrawToGraphics()
        /// </summary>
        internal void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt, bool bPrinting)
        {
            // The printing flag must be set before RoundMapWidth and ComputeBounds, because
            // MapWidth and the bounds clamping read it.
            _bPrinting = bPrinting;
            UpdateScreenToDevScaleFactor(graphics);

            // The draw point is scaled by how much the map size differs from the last screen
            // measurement. For example, a map twice as wide doubles X.
            double widthFactor = (_map.Size.Width / _mapScreenWidth);
            double heightFactor = (_map.Size.Height / _mapScreenHeight);

            Point adjustedDrawPnt = drawPnt;
            adjustedDrawPnt.X = (int)(drawPnt.X * widthFactor);
            adjustedDrawPnt.Y = (int)(drawPnt.Y * heightFactor);

            // The width is rounded before the layout is computed. DrawLabelText then shows this
            // cached value.
            _scaleBarMapWidth = RoundMapWidth();
            ComputeBounds(graphics, adjustedDrawPnt);
            OnViewSizeChanged();

            Matrix oldXform = graphics.Transform;
            // Everything below is drawn in unscaled units under the canvas scale transform. The
            // transform is restored at the end.
            graphics.ScaleTransform((float)_map.CanvasScaleFactor,(float)_map.CanvasScaleFactor);
            
            //fill in the background            
            if( !_suppressBackgroundBrush && (TransparentBackground == false))
                graphics.FillRectangle(_backgroundBrush,_boundsF.Left,_boundsF.Top,_boundsF.Width-1,_boundsF.Height-1);

            //draw the distance text
            DrawLabelText(graphics);

            //draw the scale bar itself
            DrawScaleBar(graphics);

            //draw the units of the scale bar below the it
            DrawUnitText(graphics);

            //draw the border
            if (_border)
                graphics.DrawRectangle(_borderPen ,_boundsF.X, _boundsF.Y, _boundsF.Width - 1, _boundsF.Height - 1);

            graphics.Transform = oldXform;
        }

        /// <summary>
        /// Internal event for map to indicate that this object's draw properties have been
        /// changed.
        /// </summary>        
        protected void OnViewChanged(ViewChangedEventArgs e)
        {
            // While blocked, all view change notifications are dropped.
            if (_blockingViewChangedEvent)
                return;

            if (_viewChangedEvent != null)
                _viewChangedEvent.Invoke(this, e);
        }

        /// <summary>
        /// Signals the Adornment to raise a ViewChanged event
        /// </summary>
        protected void OnViewChanged()
        {
            ViewChangedEventArgs e = new ViewChangedEventArgs();

            OnViewChanged(e);
        }

        /// <summary>
        /// called when we need to recalc bounds
        /// </summary>
        protected void OnViewSizeChanged()
        {
            ViewChangedEventArgs e = new ViewChangedEventArgs();
            e.SizeChange = true;
            OnViewChanged(e);
        }

        /// <summary>
        /// called when we need to recalc bounds
        /// </summary>
        protected void OnViewLocationChanged()
        {
            ViewChangedEventArgs e = new ViewChangedEventArgs();
            e.LocationChange = true;
            OnViewChanged(e);
        }

        /// <summary>
        /// 	<para>
        /// Notification message when view of the ScaleBarAdornment has been changed.
        /// </para>
        /// 	<remarks>
        /// Internal event for map to indicate that this objects draw properties have been
        /// changed, to minimise internal add and remove delegates are not exposed via
        /// Add/Remove signatures.
        /// </remarks>
        /// </summary>
        public event ViewChangedEventHandler ViewChangedEvent
        {
            add { _viewChangedEvent += value; }
            remove { _viewChangedEvent -= value; }
        }

        /// <summary>
        /// Returns the serialization data required to reconstruct the TeltaTro.Mapping.ScaleBarAdornment class.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            info.AddValue("_alias", _alias);
            info.AddValue("Name", Name);
            // This is saved as raw, unscaled bounds, not through the Size property, which applies
            // the canvas scale.
            info.AddValue("Size", new Size((int)_boundsF.Width,_bounds.Height));
            // The map is saved only by its alias, and deserialization looks the map up again by
            // that alias.
            info.AddValue("map", _map.Alias);
            info.AddValue("Location", Location);
            info.AddValue("PaperWidth", PaperWidth);
            info.AddValue("PaperUnit", PaperUnit);
            info.AddValue("Border", Border);
            info.AddValue("FillBrush", FillBrush.Color);
            info.AddValue("TextBrush", TextBrush.Color);            
            info.AddValue("BackgroundBrush", BackgroundBrush.Color);            
            info.AddValue("Pen.Color", Pen.Color);
            info.AddValue("Pen.Width", Pen.Width);
            info.AddValue("BorderPen.Color", BorderPen.Color);
            info.AddValue("BorderPen.Width", BorderPen.Width);     
            info.AddValue("TextFont", TextFont);
            info.AddValue("Rounding", Rounding);

            // Deserialization goes through ScaleBarAdornmentDeserializer, which finds or creates
            // the actual adornment.
            info.SetType(typeof(ScaleBarAdornmentDeserializer));
        }


        /// <summary>
        /// Sets all the data for the deserialization of this object
        /// </summary>
        internal void SetObjectData( SerializationInfo info, StreamingContext context )
        {

            _name = info.GetString("Name");
            // The user size is set directly. The layout is recomputed by the PaperWidth and
            // TextFont setters further down.
            _userSize = (Size)info.GetValue( "Size" , typeof( Size ) );
            Location= (Point)info.GetValue( "Location" , typeof( Point ) );
            // The width is set before the unit. The PaperUnit setter then reinterprets the number
            // in the saved unit.
            PaperWidth = info.GetDouble( "PaperWidth" );
            PaperUnit = (PaperUnit)info.GetValue( "PaperUnit" , typeof( PaperUnit ) );                      
            Border = info.GetBoolean( "Border" );
            Color fillColor = (Color)info.GetValue( "FillBrush" , typeof( Color ) );
            Color textBrushColor = (Color)info.GetValue( "TextBrush" , typeof( Color ) );
            Color backgroundBrushColor = (Color)info.GetValue( "BackgroundBrush" , typeof( Color ) );                           
            // A new brush or pen is made only when the stored colour or width differs from the
            // current one.
            if( (FillBrush == null)  || (FillBrush.Color != fillColor) )
                FillBrush = new SolidBrush(fillColor);
            
                if (TextBrush == null || TextBrush.Color != textBrushColor )
                TextBrush = new SolidBrush(textBrushColor);

                if (BackgroundBrush == null || BackgroundBrush.Color != backgroundBrushColor)
                BackgroundBrush = new SolidBrush(backgroundBrushColor);

            Color penColor = (Color)info.GetValue( "Pen.Color" , typeof( Color ) );
            // Pen widths were stored as floats but are read here as integers, so fractional widths
            // do not survive this step.
            int penWidth = info.GetInt32( "Pen.Width" );
            if ((Pen == null) || (Pen.Width != penWidth) || (Pen.Color != penColor))
                Pen = new Pen(penColor, penWidth);
            
            penColor = (Color)info.GetValue( "BorderPen.Color" , typeof( Color ) );
            penWidth = info.GetInt32( "BorderPen.Width" );  
            if ((BorderPen == null) || (BorderPen.Width != penWidth) || (BorderPen.Color != penColor))
                BorderPen = new Pen(penColor, penWidth);
            TextFont = (Font)info.GetValue( "TextFont" , typeof( Font ) );
            Rounding= info.GetBoolean( "Rounding" );
        }

        /// <summary>
        /// Updates the screen to device factor used to weight the scale bar size
        /// </summary>
        private void UpdateScreenToDevScaleFactor(Graphics graphics)
        {

            using (Graphics scrGraphics = Graphics.FromHwnd((IntPtr)Win32.GetDesktopWindow()))
            {
                 // Both factors are 1 when the target is the screen. For printers they are the
                 // ratio of the printer's DPI to the screen's DPI.
                 _screenToDevScaleFactorX = graphics.DpiX / scrGraphics.DpiX;
                 _screenToDevScaleFactorY = graphics.DpiY / scrGraphics.DpiY;
            }
        }

        /// <summary>
        /// Returns the X scale multiplier needed for the scale bar in a given graphics context.
        /// Typically this is 1
        /// </summary>
        /// <returns></returns>
        private double GetScreenToDevScaleFactorX()
        {
            return _screenToDevScaleFactorX;
        }

        /// <summary>
        /// Returns the Y scale multiplier needed for the scale bar in a given graphics context.
        /// Typically this is 1
        /// </summary>
        /// <returns></returns>
        private double GetScreenToDevScaleFactorY()
        {
            return _screenToDevScaleFactorY;
        }
    }

    /// <summary>
    /// This class is for internal use only.  It's purpose is to reconstruct the TeltaTro.Mapping.ScaleBarAdornment
    /// class from serialized data.
    /// </summary>
    [Serializable]
        internal sealed class ScaleBarAdornmentDeserializer : IObjectReference, ISerializable
    {
        ScaleBarAdornment _adornment;

        /// <summary>
        /// Called after the object is constructed
        /// </summary>
        private ScaleBarAdornmentDeserializer( SerializationInfo info, StreamingContext context )
        {
            
            string alias = info.GetString( "_alias" );
            string name = info.GetString ( "Name" );
            Size size = (Size)info.GetValue( "Size" , typeof( Size ) );
            string mapAlias = info.GetString( "map" );

            // The map must already exist under the saved alias, or deserialization fails.
            Map map = TeltaTro.Engine.Session.Current.MapFactory[ mapAlias ];
            
            if (map == null)
                // it's difficult to recover from this - the map name should have been deserialized 
                // before the adornment and provide such a map from the Windows Forms framework.
                throw new SerializationException 
                    (TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.AdornmentMapNotFound", name, mapAlias)); 

            // An existing scale bar with the same alias is reused and updated in place. Any other
            // adornment type with that alias is removed and replaced.
            IAdornment existingAdorn = map.Adornments[alias];
            if (existingAdorn != null)
                if (existingAdorn is ScaleBarAdornment)
                    _adornment = (ScaleBarAdornment)existingAdorn;
                else
                {
                    map.Adornments.Remove(alias);
                    _adornment = null;
                    existingAdorn = null;
                }
            if (existingAdorn == null)
            {
                // The alias is set after construction and before the append, so the uniqueness
                // check runs against the map.
                _adornment = new ScaleBarAdornment(name, size, map);
                _adornment.Alias = alias;
                existingAdorn = _adornment;
                map.Adornments.Append(_adornment);
            }

            // let the ScaleBarAdornment set its own data

            _adornment.SetObjectData( info, context );

        }

        /// <exclude/>
        object IObjectReference.GetRealObject(StreamingContext context)
        {
            // The serializer receives the actual adornment instead of this helper.
            return _adornment;
        }

        /// <exclude/>
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
        }

    }
}
