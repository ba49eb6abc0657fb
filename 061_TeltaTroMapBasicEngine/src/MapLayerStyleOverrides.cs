/*
 * Gathers style overrides for one layer into a single FeatureOverrideStyleModifier owned by each
 * instance. Pens, the brush, the font and point symbols all write into that modifier's Style. Each
 * setter first ORs the matching attribute flag onto the target and then applies a partial style
 * carrying only that property, so only the parts actually set are flagged as overridden. The
 * modifier is added to or removed from the feature layer's modifier list through UseStyleOverride.
 * Symbol objects from the Create factories record which of their properties were assigned;
 * assigning one to Symbol turns it into a point style.
 */
using System;

namespace TeltaTro.MapBasic.Engine {
	/// <summary>
	/// Implements the brush, font and symbol-task interfaces itself, so the Brush and Font
	/// properties return this instance. The pens are nested helper objects.
	/// </summary>
	public class MapLayerStyleOverrides : IMapLayerStyleOverrides, ICreateSymbolTask, IFont, IBrush, IPointSymbol {
		#region private implementation of IPen. Used for Brushes and Lines
		/// <summary>
		/// Pen that edits the area border of the shared modifier; it is exposed through the Pen
		/// property.
		/// </summary>
		private class BrushPen: IPen {
			private TeltaTro.Mapping.FeatureOverrideStyleModifier _styleOverride = null;
			public BrushPen(TeltaTro.Mapping.FeatureOverrideStyleModifier styleOverride) {
				_styleOverride = styleOverride;
			}
			#region IPen Members
			/// <summary>
			/// The low seven bits give the pattern number and bit 0x80 the interleaved flag; for
			/// example, 0x82 (130) gives pattern 2, interleaved.
			/// </summary>
			int IPen.Pattern
			{
				set 
				{
					_styleOverride.Style.AreaStyle.Border.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					style.Pattern = value & 0x7F;
					style.Interleaved = (value & 0x80) == 0x80;
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern | TeltaTro.Styles.StyleAttributes.LineAttributes.InterleavedPattern;
					_styleOverride.Style.AreaStyle.Border.ApplyStyle(style);
				}
			}

			/// <summary>
			/// Values above 10 encode points offset by 10 in tenths, so 35 becomes (35-10)/10 = 2.5
			/// pt, and 1 to 10 are pixels. For 0 or below, no width is assigned to the partial
			/// style.
			/// </summary>
			int IPen.Width
			{
				set {
					_styleOverride.Style.AreaStyle.Border.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					if (value > 10)
						style.Width = new TeltaTro.Styles.LineWidth( (((double)value) - 10.0)/10.0, TeltaTro.Styles.LineWidthUnit.Point);
					else if (value > 0)
						style.Width = new TeltaTro.Styles.LineWidth( (double)value, TeltaTro.Styles.LineWidthUnit.Pixel);
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
					_styleOverride.Style.AreaStyle.Border.ApplyStyle(style);					
				}
			}

			int IPen.Color
			{
				set 
				{
					_styleOverride.Style.AreaStyle.Border.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					// The value is a plain 0xRRGGBB colour with no alpha byte, so it is made fully
					// opaque.
					style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Color;					
					_styleOverride.Style.AreaStyle.Border.ApplyStyle(style);					
				}
			}

			#endregion
		}
		#endregion

		#region private implementation of IPen. Used for Brushes and Lines
		/// <summary>
		/// Same encodings as BrushPen, but it writes to the modifier's LineStyle and is exposed
		/// through the Line property.
		/// </summary>
		private class LinePen: IPen {
			private TeltaTro.Mapping.FeatureOverrideStyleModifier _styleOverride = null;
			public LinePen(TeltaTro.Mapping.FeatureOverrideStyleModifier styleOverride) {
				_styleOverride = styleOverride;
			}
			#region IPen Members
			int IPen.Pattern
			{
				set 
				{
					_styleOverride.Style.LineStyle.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					style.Pattern = value & 0x7F;
					style.Interleaved = (value & 0x80) == 0x80;
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern | TeltaTro.Styles.StyleAttributes.LineAttributes.InterleavedPattern;
					_styleOverride.Style.LineStyle.ApplyStyle(style);
				}
			}

			int IPen.Width
			{
				set {
					_styleOverride.Style.LineStyle.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					// For example, 12 becomes 0.2 pt, while 10 stays 10 pixels.
					if (value > 10)
						style.Width = new TeltaTro.Styles.LineWidth( (((double)value) - 10.0)/10.0, TeltaTro.Styles.LineWidthUnit.Point);
					else if (value > 0)
						style.Width = new TeltaTro.Styles.LineWidth( (double)value, TeltaTro.Styles.LineWidthUnit.Pixel);
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
					_styleOverride.Style.LineStyle.ApplyStyle(style);					
				}
			}

			int IPen.Color
			{
				set 
				{
					_styleOverride.Style.LineStyle.Attributes |= TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
					TeltaTro.Styles.SimpleLineStyle style = new TeltaTro.Styles.SimpleLineStyle();
					// FromArgb(int) reads 0xRRGGBB and the alpha is forced to 255, so 0x00FF00
					// becomes opaque green.
					style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
					style.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Color;					
					_styleOverride.Style.LineStyle.ApplyStyle(style);					
				}
			}

			#endregion
		}
		#endregion

		#region private implementation of ITeltaTroSymbol and IPointSymbol

        /// <summary>
        /// Each property has a Set flag that flips on first assignment, so the Symbol setter copies
        /// only what the caller assigned. Unassigned properties keep their defaults and add no
        /// attribute flag.
        /// </summary>
        private class TeltaTroSymbol : ITeltaTroSymbol, IPointSymbol
        {
            private bool _shapeSet = false;
            private bool _colorSet = false;
            private bool _sizeSet = false;

            private int _shape;
            private int _color;
            private int _size;

            #region ITeltaTroSymbol Members
            public int Shape
            {
                get { return _shape; }
                set { _shapeSet = true; _shape = value; }
            }
            public bool ShapeSet
            {
                get { return _shapeSet; }
            }
            #endregion
            #region IPointSymbol Members
            public int Color
            {
                get { return _color; }
                set { _colorSet = true; _color = value; }
            }
            public bool ColorSet
            {
                get { return _colorSet; }
            }
            public int Size
            {
                get { return _size; }
                set { _sizeSet = true; _size = value; }
            }
            public bool SizeSet
            {
                get { return _sizeSet; }
            }
            #endregion
        }
        /// <summary>
        /// Same set-tracking as TeltaTroSymbol, with font name, font style and rotation as well.
        /// </summary>
        private class TrueTypeSymbol : ITrueTypeSymbol, IPointSymbol
        {
            private bool _shapeSet = false;
            private bool _colorSet = false;
            private bool _sizeSet = false;
            private bool _fontNameSet = false;
            private bool _fontStyleSet = false;
            private bool _rotationSet = false;

            private int _shape;
            private int _color;
            private int _size;
            public string _fontName;
            public int _fontStyle;
            public double _rotation;

            #region ITrueTypeSymbol Members
            public int Shape
            {
                get { return _shape; }
                set { _shapeSet = true; _shape = value; }
            }
            public bool ShapeSet
            {
                get { return _shapeSet; }
            }
            #endregion
            #region IPointSymbol Members
            public int Color
            {
                get { return _color; }
                set { _colorSet = true; _color = value; }
            }
            public bool ColorSet
            {
                get { return _colorSet; }
            }
            public int Size
            {
                get { return _size; }
                set { _sizeSet = true; _size = value; }
            }
            public bool SizeSet
            {
                get { return _sizeSet; }
            }
            #endregion
            #region ITrueTypeSymbol Members
            public string Fontname
            {
                get { return _fontName; }
                set { _fontNameSet = true; _fontName = value; }
            }
            public bool FontnameSet
            {
                get { return _fontNameSet; }
            }
            public int Fontstyle
            {
                get { return _fontStyle; }
                set { _fontStyleSet = true; _fontStyle = value; }
            }
            public bool FontstyleSet
            {
                get { return _fontStyleSet; }
            }
            public double Rotation
            {
                get { return _rotation; }
                set { _rotationSet = true; _rotation = value; }
            }
            public bool RotationSet
            {
                get { return _rotationSet; }
            }
            #endregion
        }
        /// <summary>
        /// Same set-tracking, with a file name and a bit-flag custom style in place of a shape.
        /// </summary>
        private class BitmapSymbol : IBitmapSymbol, IPointSymbol
        {
            private bool _colorSet = false;
            private bool _sizeSet = false;
            private bool _customStyleSet = false;
            private bool _filenameSet = false;

            private int _color;
            private int _size;
            private int _customStyle;
            public string _filename;

            #region IBitmapSymbol Members
            public string Filename
            {
                get { return _filename; }
                set { _filenameSet = true; _filename = value; }
            }
            public bool FilenameSet
            {
                get { return _filenameSet; }
            }
            #endregion
            #region IPointSymbol Members
            public int Color
            {
                get { return _color; }
                set { _colorSet = true; _color = value; }
            }
            public bool ColorSet
            {
                get { return _colorSet; }
            }
            public int Size
            {
                get { return _size; }
                set { _sizeSet = true; _size = value; }
            }
            public bool SizeSet
            {
                get { return _sizeSet; }
            }
            #endregion
            #region IBitmapSymbol Members
            public int CustomStyle
            {
                get { return _customStyle; }
                set { _customStyleSet = true; _customStyle = value; }
            }
            public bool CustomStyleSet
            {
                get { return _customStyleSet; }
            }
            #endregion
        }
		#endregion

		private TeltaTro.Mapping.IMapLayer _layer;
		/// <summary>
		/// One modifier per instance, created before the constructor runs so both pens can hold a
		/// reference to it. All setters write into this one style.
		/// </summary>
		private TeltaTro.Mapping.FeatureOverrideStyleModifier _styleOverride = new TeltaTro.Mapping.FeatureOverrideStyleModifier();
		private BrushPen _brushPen;
		private LinePen _linePen;
		
		/// <summary>
		/// Constructor for MapLayerStyleOverrides
		/// </summary>
		/// <param name="layer">Underlying .Net MapLayer being wrapped</param>
		public MapLayerStyleOverrides(TeltaTro.Mapping.IMapLayer layer) {
			_layer = layer;
			_brushPen = new BrushPen(_styleOverride);
			_linePen = new LinePen(_styleOverride);
		}


		#region IMapLayerStyleOverrides Members
		/// <summary>
		/// The Contains checks keep the modifier in the list at most once: setting true twice
		/// appends once, and false removes it only if present. Layers that are not feature layers
		/// are left untouched.
		/// </summary>
		bool IMapLayerStyleOverrides.UseStyleOverride
		{
			set 
			{
				TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
				if (featureLayer != null)
				{
					if (value)
					{
						if (!featureLayer.Modifiers.Contains(_styleOverride))
							featureLayer.Modifiers.Append(_styleOverride);
					}
					else
					{
						if (featureLayer.Modifiers.Contains(_styleOverride))
							featureLayer.Modifiers.Remove(_styleOverride);
					}
				}
			}
		}

		/// <summary>
		/// Line edits the line style, while Pen edits the area border.
		/// </summary>
		IPen IMapLayerStyleOverrides.Line
		{
			get { return _linePen; }
		}

		IPen IMapLayerStyleOverrides.Pen
		{
			get { return _brushPen; }
		}

		IBrush IMapLayerStyleOverrides.Brush
		{
			get { return this; }
		}
		#endregion

        #region ICreateSymbolTask Members
        /// <summary>
        /// The value's type is tested in order: TeltaTro, bitmap, TrueType. A value of any other
        /// type, or null, fails every cast and leaves SymbolStyle unchanged. Each branch builds a
        /// fresh style with no attribute flags, adds one flag per assigned property, and replaces
        /// SymbolStyle whole, so a symbol set earlier is discarded.
        /// </summary>
        IPointSymbol ICreateSymbolTask.Symbol
        {
            set
            {
                TeltaTroSymbol teltaTroSymbol = value as TeltaTroSymbol;
                if (teltaTroSymbol != null)
                {
                    TeltaTro.Styles.SimpleVectorPointStyle style = new TeltaTro.Styles.SimpleVectorPointStyle();
                    style.Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.None;
                    if (teltaTroSymbol.ShapeSet)
                    {
                        // The shape code is narrowed to short for the vector style.
                        style.Code = (short)teltaTroSymbol.Shape;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Type;
                    }
                    if (teltaTroSymbol.ColorSet)
                    {
                        style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(teltaTroSymbol.Color));
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Color;
                    }
                    if (teltaTroSymbol.SizeSet)
                    {
                        style.PointSize = (double)teltaTroSymbol.Size;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Size;
                    }
                    _styleOverride.Style.SymbolStyle = style;
                    return;
                }

                BitmapSymbol bitmapSymbol = value as BitmapSymbol;
                if (bitmapSymbol != null)
                {
                    TeltaTro.Styles.BitmapPointStyle style = new TeltaTro.Styles.BitmapPointStyle();                    
                    style.Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.None;
                    if (bitmapSymbol.FilenameSet)
                    {
                        style.Name = bitmapSymbol.Filename;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.CustomSymbol;
                    }
                    if (bitmapSymbol.ColorSet)
                    {
                        style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(bitmapSymbol.Color));
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Color;
                    }
                    if (bitmapSymbol.SizeSet)
                    {
                        style.PointSize = (double)bitmapSymbol.Size;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Size;
                    }
                    if (bitmapSymbol.CustomStyleSet)
                    {
                        // Bit 1 selects a white background, bit 2 applies the colour and bit 4
                        // keeps the native size; for example, 3 sets ApplyColor and
                        // ShowWhiteBackground but leaves NativeSize false.
                        style.ApplyColor = (bitmapSymbol.CustomStyle & 2) == 2;
                        style.ShowWhiteBackground = (bitmapSymbol.CustomStyle & 1) == 1;
                        style.NativeSize = (bitmapSymbol.CustomStyle & 4) == 4;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.CustomStyle;
                    }
                    _styleOverride.Style.SymbolStyle = style;
                    return;
                }

                TrueTypeSymbol trueTypeSymbol = value as TrueTypeSymbol;
                if (trueTypeSymbol != null)
                {
                    TeltaTro.Styles.FontPointStyle style = new TeltaTro.Styles.FontPointStyle();
                    style.Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.None;
                    if (trueTypeSymbol.ShapeSet)
                    {
                        style.Code = (short)trueTypeSymbol.Shape;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.FontCode;
                    }
                    if (trueTypeSymbol.ColorSet)
                    {
                        style.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(trueTypeSymbol.Color));
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Color;
                    }
                    if (trueTypeSymbol.SizeSet)
                    {
                        style.PointSize = (double)trueTypeSymbol.Size;
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.Size;
                    }
                    if (trueTypeSymbol.FontnameSet)
                    {
                        style.Font.Name = trueTypeSymbol.Fontname;
                        // A font name marks both the point's FontStyle flag and the font's own
                        // Name flag.
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.FontStyle;
                        style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.Name;
                    }
                    if (trueTypeSymbol.FontstyleSet)
                    {
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.FontStyle;
                        // ModifyFont applies the style bits to the font and returns font attribute
                        // flags, which are ORed in here.
                        style.Font.Attributes |= CreateGeometryTask.ModifyFont(style.Font, trueTypeSymbol.Fontstyle, false);
                        // Bits 0x100 and 0x10 request a back colour: white when 0x100 is present,
                        // otherwise black. For 0x110 the 0x100 test wins and white is used.
                        if ((trueTypeSymbol.Fontstyle & (0x100 | 0x10)) > 0)
                        {
                            style.Font.BackColor = ((trueTypeSymbol.Fontstyle & 0x100) == 0x100) ? System.Drawing.Color.White : System.Drawing.Color.Black;
                            style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.FontStyle;
                            style.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.BackColor;
                        }
                    }
                    if (trueTypeSymbol.RotationSet)
                    {
                        // The rotation is scaled by 10 and truncated to short, so 45.5 becomes 455
                        // and 12.34 becomes 123.
                        style.Angle = (short)(trueTypeSymbol.Rotation * 10.0);
                        style.Attributes |= TeltaTro.Styles.StyleAttributes.PointAttributes.FontAngle;
                    }
                    _styleOverride.Style.SymbolStyle = style;
                }
            }
        }

		IFont IMapLayerStyleOverrides.Font
		{
			get { return this; }
		}

		/// <summary>
		/// Each factory returns a fresh symbol with nothing marked as set. The caller fills it in
		/// and then assigns it to Symbol.
		/// </summary>
		ITeltaTroSymbol ICreateSymbolTask.CreateTeltaTroSymbol()
		{
            return new TeltaTroSymbol();
		}

		IBitmapSymbol ICreateSymbolTask.CreateBitmapSymbol()
		{
            return new BitmapSymbol();
		}

		ITrueTypeSymbol ICreateSymbolTask.CreateTrueTypeSymbol()
		{
            return new TrueTypeSymbol();
		}
		#endregion

		#region IFont Members
		int IFont.ForegroundColor
		{
			set 
			{
				_styleOverride.Style.TextStyle.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.ForeColor;
				_styleOverride.Style.TextStyle.Font.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
			}
		}

		/// <summary>
		/// Set only by the BackgroundColor setter and read by the Style setter, so BackgroundColor
		/// must be assigned before Style to affect it.
		/// </summary>
		private bool _fontbackgroundcolordefined = false;

		int IFont.BackgroundColor
		{
			set 
			{
				_styleOverride.Style.TextStyle.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.BackColor;
				_styleOverride.Style.TextStyle.Font.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				_fontbackgroundcolordefined = true;
			}
		}

		string IFont.FontName
		{
			set 
			{
				_styleOverride.Style.TextStyle.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.Name;
				_styleOverride.Style.TextStyle.Font.Name = value;
			}
		}

		int IFont.Size
		{
			set 
			{
				_styleOverride.Style.TextStyle.Font.Attributes |= TeltaTro.Styles.StyleAttributes.FontAttributes.Size;
				_styleOverride.Style.TextStyle.Font.Size = value;
			}
		}

		int IFont.Style
		{
			set 
			{
				// The third argument is true only when a background colour was defined and bit
				// 0x100 is clear. For example, after BackgroundColor is set, Style = 0x10 passes
				// true and Style = 0x110 passes false.
				_styleOverride.Style.TextStyle.Font.Attributes |= CreateGeometryTask.ModifyFont(_styleOverride.Style.TextStyle.Font, value, 
						_fontbackgroundcolordefined && ((value & 0x100) == 0));
			}
		}
		#endregion

		#region IBrush Members
		/// <summary>
		/// Unlike the pen pattern, the value is used whole, without masking off an interleave bit.
		/// </summary>
		int IBrush.Pattern
		{
			set 
			{
				_styleOverride.Style.AreaStyle.Interior.Attributes |= TeltaTro.Styles.StyleAttributes.InteriorAttributes.Pattern;
				TeltaTro.Styles.SimpleInterior interior = new TeltaTro.Styles.SimpleInterior();
				interior.Pattern = value;
				interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.Pattern;
				_styleOverride.Style.AreaStyle.Interior.ApplyStyle(interior);
			}
		}

		/// <summary>
		/// The interior colours follow the same 0xRRGGBB reading as the pens, with alpha forced to
		/// 255.
		/// </summary>
		int IBrush.ForegroundColor
		{
			set 
			{
				_styleOverride.Style.AreaStyle.Interior.Attributes |= TeltaTro.Styles.StyleAttributes.InteriorAttributes.ForeColor;
				TeltaTro.Styles.SimpleInterior interior = new TeltaTro.Styles.SimpleInterior();
				interior.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.ForeColor;
				_styleOverride.Style.AreaStyle.Interior.ApplyStyle(interior);
			}
		}

		int IBrush.BackgroundColor
		{
			set 
			{
				_styleOverride.Style.AreaStyle.Interior.Attributes |= TeltaTro.Styles.StyleAttributes.InteriorAttributes.BackColor;
				TeltaTro.Styles.SimpleInterior interior = new TeltaTro.Styles.SimpleInterior();
				interior.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(value));
				interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.BackColor;
				_styleOverride.Style.AreaStyle.Interior.ApplyStyle(interior);
			}
		}

		/// <summary>
		/// Transparency is flagged and applied as its own partial interior, so it leaves previously
		/// set colours and patterns in place.
		/// </summary>
		bool IBrush.Transparent
		{
			set 
			{
				_styleOverride.Style.AreaStyle.Interior.Attributes |= TeltaTro.Styles.StyleAttributes.InteriorAttributes.Transparent;
				TeltaTro.Styles.SimpleInterior interior = new TeltaTro.Styles.SimpleInterior();
				interior.Transparent = value;
				interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.Transparent;
				_styleOverride.Style.AreaStyle.Interior.ApplyStyle(interior);
			}
		}
		#endregion
	}
}
