using System;
using System.Drawing;
using System.Xml;
using TeltaTro.StylesWrapper;
using Pen = TeltaTro.StylesWrapper.mPen;

namespace TeltaTro.Styles
{
    /// <summary>
    /// Defines possible widths of pen outlines.
    /// </summary>
    public sealed class LineWidth
    {
        /// <summary>
        /// The minimum width in pixels (1).
        /// </summary>
        public const double MinPixel = 1;

        /// <summary>
        /// The maximum width in pixels (7).
        /// </summary>
        public const double MaxPixel = 7;

        /// <summary>
        /// The minimum width in points (0.1).
        /// </summary>
        public const double MinPoint = 0.1;

        /// <summary>
        /// The maximum width in points (203.7).
        /// </summary>
        public const double MaxPoint = 203.7;

        private LineWidthUnit _unit;
        private double _width;

        /// <summary>
        /// Constructs a LineWidth with the given width and unit.
        /// </summary>
        public LineWidth(double width, LineWidthUnit unit)
        {
            Reset(width, unit);
        }

        /// <summary>
        /// Constructs a LineWidth with a width of one pixel.
        /// </summary>
        public LineWidth()
        {
            Reset(1, LineWidthUnit.Pixel);
        }


        /// <summary>
        /// Gets the line width.
        /// </summary>
        public double Value
        {
            get { return _width; }
        }

        /// <summary>
        /// Gets the <see cref="LineWidthUnit"/> unit of measurement.
        /// </summary>
        public LineWidthUnit Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// String representation of LineWidth.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return base.ToString() + ": " + string.Format("{0} {1}", Value, Unit);
        }

        /// <summary>
        /// Returns true if both instances reference the same Style object, false otherwise.
        /// </summary>
        /// <param name="lhs">Left hand side</param>
        /// <param name="rhs">Right hand side</param>
        /// <returns>Boolean result</returns>
        /// <overloads>
        /// Static equality test.
        /// </overloads>
        public static bool operator ==(LineWidth lhs, LineWidth rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Returns true if both instances reference different object, false otherwise.
        /// </summary>
        /// <param name="lhs">Left hand side</param>
        /// <param name="rhs">Right hand side</param>
        /// <returns>Boolean result</returns>
        public static bool operator !=(LineWidth lhs, LineWidth rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Returns true if <i>this</i> and <i>obj</i> refer to the same object,
        /// or have the same property values.
        /// </summary>
        /// <param name="obj">Object being compared</param>
        /// <returns>Boolean result</returns>
        /// <overloads>
        /// Instance equality test.
        /// </overloads>
        public override bool Equals(Object obj)
        {
            var lw = obj as LineWidth;
            if (lw == null)
            {
                return false;
            }

            if (Unit != lw.Unit)
            {
                return false;
            }
            // Exact double comparison: 1.0 point and 1.0000001 points are unequal, and the same
            // width in pixels and in points is also unequal.
            return (Value == lw.Value);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            var hash = 17;
            // Each step adds hash plus 37 times hash, which multiplies by 38; starting from 17
            // this gives 646 plus the unit hash.
            hash = hash + (37 * hash) + Unit.GetHashCode();
            hash = hash + (37 * hash) + Value.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Validates the unit first, then the width against that unit's range, and assigns both
        /// fields only if every check passes, so a failed call leaves the object unchanged.
        /// </summary>
        private void Reset(double width, LineWidthUnit unit)
        {
            if (!Enum.IsDefined(typeof(LineWidthUnit), unit))
            {
                throw new ArgumentOutOfRangeException("unit", unit, null);
            }
            switch (unit)
            {
                case LineWidthUnit.Pixel:
                    // Pixel widths must lie in 1 to 7 inclusive; 0.5 pixels is rejected even
                    // though it would round to 1.
                    if ((width < MinPixel) || (width > MaxPixel))
                    {
                        throw new ArgumentOutOfRangeException("width", width, null);
                    }
                    break;
                case LineWidthUnit.Point:
                    if ((width < MinPoint) || (width > MaxPoint))
                    {
                        throw new ArgumentOutOfRangeException("width", width, null);
                    }
                    break;
            }
            _unit = unit;
            _width = width;
        }

        internal short Convert()
        {
            short width = 0;
            switch (_unit)
            {
                case LineWidthUnit.Pixel:
                    // Rounds to the nearest pixel by adding 0.5 before truncation; 2.4 gives 2 and
                    // 2.5 gives 3. Width is always positive here, so truncation behaves as
                    // rounding.
                    width = (short) (_width + 0.5);
                    break;
                case LineWidthUnit.Point:
                    width = Pen.PointToWidth(_width);
                    break;
            }
            return width;
        }

        /// <summary>
        /// Overwrites unit and width from the pen without range checks, so a loaded value can fall
        /// outside the limits Reset enforces.
        /// </summary>
        internal void Load(Pen pen)
        {
            if (pen.WidthIsPixels())
            {
                _unit = LineWidthUnit.Pixel;
                _width = pen.WidthToPixel();
            }
            else
            {
                _unit = LineWidthUnit.Point;
                _width = pen.WidthToPoint();
            }
        }
    }

    /// <summary>
    /// The BaseLineStyle class defines properties common to all line styles.
    ///</summary>
    ///<remarks>
    ///<p> The BaseLineStyle class defines all functionality common to
    /// every LineStyle object.</p>
    ///</remarks>
    /// <seealso cref="SimpleLineStyle">SimpleLineStyle</seealso>
    public abstract class BaseLineStyle : Style, IApplyStyle
    {
        private const string _tagLineStyleInnerXml = "LineStyleInnerXml";

        public abstract bool ApplyStyle(BaseLineStyle style);

        /// <summary>
        /// Defines line attribute information.
        /// </summary>
        /// <seealso cref="ApplyStyle">ApplyStyle</seealso>
        public abstract StyleAttributes.LineAttributes Attributes { get; set; }

        /// <overloads>
        /// Tests if the selected attributes in an application is turned on or off.
        /// </overloads>
        /// <summary>
        /// Tests if the selected attributes in an application is turned on or off..
        /// </summary>
        /// <param name="attributes">The attribute being tested.</param>
        /// <param name="status">Checks to see if the attribute is turned on or off.</param>
        public abstract bool CheckAttributes(StyleAttributes.LineAttributes attributes, bool status);

        /// <summary>
        /// Applies all attribute defaults.
        /// </summary>
        public abstract void SetApplyAll();

        /// <summary>
        /// Applies no attribute default.
        /// </summary>
        public abstract void SetApplyNone();

        /// <summary>
        /// True if SetApplyAll() was called.
        /// </summary>
        /// <seealso cref="SetApplyAll">SetApplyAll</seealso>
        public abstract bool IsApplyAll { get; }

        /// <summary>
        /// True if SetApplyNone() was called.
        /// </summary>
        /// <seealso cref="SetApplyNone">SetApplyNone</seealso>
        public abstract bool IsApplyNone { get; }

        /// <summary>
        /// Returns a XmlElement, an element in XmlDocument 
        /// created by the WorkSpacePersistence.
        /// </summary>
        /// <returns></returns>
        protected override XmlElement StyleToXml()
        {
            return saver.SaveLineStyle(this);
        }

        protected override string SerializationTag
        {
            get { return _tagLineStyleInnerXml; }
        }

        protected override Type Deserializer
        {
            get { return typeof(LineStyleDeserializer); }
        }

        /// <summary>
        /// Tests if the selected attributes are turned on.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public virtual bool CheckAttributes(StyleAttributes.LineAttributes attributes)
        {
            return CheckAttributes(attributes, true);
        }
    }

    /// <summary>
    /// The SimpleLineStyle class defines horizontal and vertical lines of variable width.
    /// </summary>
    [Serializable]
    public sealed class SimpleLineStyle : BaseLineStyle
    {
        /// <summary>
        /// Lowest pattern number (0) defines no pattern.
        /// </summary>
        public const int MinLinePattern = 0;

        /// <summary>
        /// Highest pattern number (127).
        /// </summary>
        public const int MaxLinePattern = 127;

        private Pen _pen;
        private LineWidth _lineWidth = new LineWidth();

        internal Pen GetInternal()
        {
            return _pen;
        }

        internal void SetPen(Pen pen)
        {
            _pen = pen;
        }

        private StyleAttributes.LineAttributes _sparseAttributes = StyleAttributes.LineAttributes.SimpleLineAll;

        /// <summary>
        /// Constructs a default Simple Line style.
        /// </summary>
        public SimpleLineStyle()
        {
            _pen = new Pen();
            if (_pen == null)
            {
                throw new OutOfMemoryException();
            }
        }

        /// <summary>
        /// Constructs a Simple Line style specified by <i>width</i>, <i>pattern</i>, <i>color</i>
        /// and <i>interleaved</i>.
        /// </summary>
        /// <param name="width">The new LineWidth.</param>
        /// <param name="pattern">The new pattern number.</param>
        /// <param name="color">The new foreground color.</param>
        /// <param name="interleaved">Whether the line is to be interleaved or not.</param>
        public SimpleLineStyle(LineWidth width, int pattern, Color color, bool interleaved)
        {
            if (!IsValidRange(pattern, MinLinePattern, MaxLinePattern))
            {
                throw new ArgumentOutOfRangeException("pattern", pattern, null);
            }
            _pen = new Pen(width.Convert(), Pen.MakePenPattern((short) pattern, interleaved), color);
            if (_pen == null)
            {
                throw new OutOfMemoryException();
            }
        }

        /// <summary>
        ///  Constructs a Simple Line style specified by <i>width</i>, <i>pattern</i>, <i>color</i> and the
        ///  current value of <i>interleaved</i>.
        /// </summary>
        ///<param name="width">The new LineWidth.</param>
        /// <param name="pattern">The new pattern number.</param>
        /// <param name="color">The new foreground color.</param>
        public SimpleLineStyle(LineWidth width, int pattern, Color color)
            : this(width, pattern, color, false)
        {
        }

        /// <summary>
        /// Constructs a Simple Line style specified by <i>width</i>, a black foreground
        /// pattern color, and the default settings for pattern (2) and and <i>interleaved</i>.
        /// </summary>
        ///<param name="width">The new LineWidth.</param>
        public SimpleLineStyle(LineWidth width) : this(width, 2, Color.Black, false)
        {
        }

        /// <summary>
        /// Constructs a Simple Line style with a black foreground pattern color and
        /// the default value for interleaved.
        /// </summary>
        /// <param name="width">The new LineWidth.</param>
        /// <param name="pattern">The new pattern number.</param>
        public SimpleLineStyle(LineWidth width, int pattern) : this(width, pattern, Color.Black, false)
        {
        }

        /// <summary>
        /// Constructs a simple Line style with a pre-defined pattern.
        /// </summary>
        /// <param name="pattern">The pattern type.</param>
        public SimpleLineStyle(PatternStyle pattern) : this(new LineWidth(1, LineWidthUnit.Pixel), (int) pattern, Color.Black, false)
        {
        }

        internal SimpleLineStyle(Pen pen)
        {
            _pen = pen;
        }

        /// <summary>
        /// Specifies the simple line width by pixel(s) or point(s).
        /// </summary>
        /// <example>
        /// This example creates a style with a single pixel wide line.
        /// <code>
        /// SimpleLineStyle hairLine = new SimpleLineStyle(new LineWidth(1, LineWidthUnit.Pixel));
        /// </code>
        /// </example>
        public LineWidth Width
        {
            get
            {
                // The getter refreshes the shared cached instance from the pen and returns it, so
                // every caller holds the same object and later reads overwrite it.
                _lineWidth.Load(_pen);
                return _lineWidth;
            }
            set
            {
                // Stores the caller's instance as the cache; a later get overwrites its fields
                // through Load. A null value throws inside Convert after the field has already
                // been replaced.
                _lineWidth = value;
                _pen.Width(_lineWidth.Convert());
                OnChanged();
            }
        }

        /// <summary>
        /// Specifies the simple LineStyle's color attribute.
        /// </summary>
        /// <example>
        /// This example specifies a yellow color for a line style.
        /// <code>
        /// int pattern = pLine.Pattern;
        /// LineWidth width = pLine.Width;
        /// bool interleaved = pLine.Interleaved;
        /// SimpleLineStyle yellowLine = new SimpleLineStyle(width, pattern, Color.Yellow, interleaved);
        /// </code>
        /// </example>
        public Color Color
        {
            get { return _pen.Color(); }
            set
            {
                _pen.Color(value);
                OnChanged();
            }
        }

        /// <summary>
        /// Specifies the simple LineStyle's pattern.
        ///</summary>
        ///<remarks>
        ///      <p>Valid patterns range from 0 (Line Empty = null) to 127.</p>
        /// </remarks>
        public int Pattern
        {
            get { return _pen.PenIndex(); }
            set
            {
                if (!IsValidRange(value, MinLinePattern, MaxLinePattern))
                {
                    throw new ArgumentOutOfRangeException("Pattern", value, null);
                }
                // Rebuilds the pen pattern with the current Interleaved flag so that setting the
                // pattern keeps interleaving.
                _pen.Pattern(Pen.MakePenPattern((short) value, Interleaved));
                OnChanged();
            }
        }

        /// <summary>
        /// Specifies the simple LineStyle's interleaved property. Allows lines to interleave, as opposed to overlapping
        /// (and erasing) each other.
        /// </summary>
        ///<example>
        ///<code>
        /// SimpleLineStyle p3 = new SimpleLineStyle(p, pattern, color, true);
        ///</code>
        ///</example>
        public bool Interleaved
        {
            get { return _pen.Interleaved(); }
            set
            {
                _pen.Interleaved(value);
                OnChanged();
            }
        }

        /// <summary>
        /// Defines line attribute information.
        /// </summary>
        public override StyleAttributes.LineAttributes Attributes
        {
            get { return _sparseAttributes; }
            set
            {
                // Rejects negative values and any bit outside SimpleLineAll (0x0F); 0x10, for
                // example, throws.
                if ((value < 0) || ((value & ~StyleAttributes.LineAttributes.SimpleLineAll) > 0))
                {
                    throw new ArgumentOutOfRangeException("LineAttributes", value, null);
                }
                _sparseAttributes = value;
            }
        }

        /// <summary>
        /// Tests if the selected attributes in an application is turned on or off.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public override bool CheckAttributes(StyleAttributes.LineAttributes attributes, bool status)
        {
            if ((attributes < 0) || ((attributes & ~StyleAttributes.LineAttributes.SimpleLineAll) > 0))
            {
                throw new ArgumentOutOfRangeException("LineAttributes", attributes, null);
            }
            if (status)
            {
                // With status true, every requested bit must be set. With status false, every
                // requested bit must be clear. None satisfies both.
                return ((Attributes & attributes) == attributes);
            }
            return ((Attributes & attributes) == 0);
        }

        /// <summary>
        /// Returns a deep copy of this style.
        /// </summary>
        public override Object Clone()
        {
            // Rebuilds through the public constructor, which creates a new pen, so the copy shares
            // no pen with the source. Width passes the shared cached LineWidth.
            var style = new SimpleLineStyle(Width, Pattern, Color, Interleaved);
            // StyleName must be non-null here or the Clone call throws.
            style.StyleName = (string) StyleName.Clone();  
            style.Attributes = Attributes;
            return style; 
        }

        /// <summary>
        /// String representation of simple LineStyle.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return base.ToString() + ": " + String.Format("Pattern = {0}", Pattern);
        }

        /// <summary>
        /// String representation of simple Line style.
        /// </summary>
        /// <param name="stringType">Enum describing the type of string representation.</param>
        /// <returns>string</returns>
        public override string ToString(StyleStringType stringType)
        {
            switch (stringType)
            {
                case StyleStringType.MapBasic:
                    var str = "";
                    _pen.PenToString(ref str);
                    return str.Trim();
                case StyleStringType.Verbose:
                    return base.ToString() + "\n" + String.Format("Pattern: {0}\nColor: {1}\n{2}\nInterleaved: {3}\n", Pattern, Color, Width, Interleaved);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns true if both instances reference the same Style object, false otherwise.
        /// </summary>
        /// <param name="obj">Object being compared</param>
        /// <returns>Boolean result</returns>
        public override bool Equals(Object obj)
        {
            if (!(obj is SimpleLineStyle))
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            // Compares the pen references returned by GetInternal, so two styles with equal
            // settings but separate pens are not equal, even though GetHashCode hashes the
            // settings.
            return (GetInternal() == ((SimpleLineStyle) obj).GetInternal());
        }

        /// <summary>
        /// Returns the hash code for this Style.
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            // The pen width is a short; it is promoted to int before the XOR.
            return base.GetHashCode() ^ _pen.Width() ^ Pattern.GetHashCode() ^ Color.GetHashCode() ^ Interleaved.GetHashCode();
        }

        /// <summary>
        /// Changes specified attributes in this style to match the style given as the in the parameter. This method will raise
        /// a change event if one or more attributes were changed.  Attributes that were not set to applied, and attributes that
        /// have been set to apply, but are the same do not raise the change event.
        /// </summary>
        /// <param name="style">Source of the attributes to apply</param>
        /// <returns>True if a change happened, false otherwise</returns>
        public override bool ApplyStyle(BaseLineStyle style)
        {
            if (style == null)
            {
                throw new ArgumentNullException("style");
            }
            var styleChange = false;
            // Suppresses per-property change events while copying and restores the caller's
            // previous blocking state afterwards, so at most one event is raised at the end.
            var initialState = blockEvents;
            blockEvents = true;
            // A non-SimpleLineStyle source changes nothing and returns false.
            if (style is SimpleLineStyle)
            {
                var simpStyle = style as SimpleLineStyle;
                // The source's Attributes, not this style's, choose which properties are copied.
                if (simpStyle.Attributes != StyleAttributes.LineAttributes.None)
                {
                    if ((simpStyle.Attributes & StyleAttributes.LineAttributes.Color) > 0)
                    {
                        Color = simpStyle.Color;
                        // A change is reported whenever the flag is set, even if the copied value
                        // equals the current one.
                        styleChange = true;
                    }

                    if ((simpStyle.Attributes & StyleAttributes.LineAttributes.Interleaved) > 0)
                    {
                        Interleaved = simpStyle.Interleaved;
                        styleChange = true;
                    }

                    if ((simpStyle.Attributes & StyleAttributes.LineAttributes.Pattern) > 0)
                    {
                        Pattern = simpStyle.Pattern;
                        styleChange = true;
                    }

                    if ((simpStyle.Attributes & StyleAttributes.LineAttributes.Width) > 0)
                    {
                        // Width is applied last, after pattern and interleaving have been set.
                        Width = simpStyle.Width;
                        styleChange = true;
                    }
                }
            }
            // Restores blocking before raising the event; if the caller had events blocked, the
            // event below is suppressed as well.
            blockEvents = initialState;
            if (styleChange)
            {
                OnChanged();
            }
            return styleChange;
        }

        /// <summary>
        /// Changes all applyable attributes to true.
        /// </summary>
        public override void SetApplyAll()
        {
            Attributes = StyleAttributes.LineAttributes.SimpleLineAll;
        }

        /// <summary>
        /// Changes all applyable attributes to false.
        /// </summary>
        public override void SetApplyNone()
        {
            Attributes = StyleAttributes.LineAttributes.None;
        }

        /// <summary>
        /// Returns true when all applyable attributes are true.
        /// </summary>
        public override bool IsApplyAll
        {
            get { return Attributes == StyleAttributes.LineAttributes.SimpleLineAll; }
        }

        /// <summary>
        /// Returns true when all applyable attributes are false.
        /// </summary>
        public override bool IsApplyNone
        {
            get { return Attributes == StyleAttributes.LineAttributes.None; }
        }
    }

    /// <summary>
    /// Builds the style during deserialization through the serialization constructor and hands it
    /// back as the real object.
    /// </summary>
    [Serializable]
    internal sealed class LineStyleDeserializer : StyleDeserializer
    {
        const string _tagLineStyleInnerXml = "LineStyleInnerXml";

        private LineStyleDeserializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            :base(info, _tagLineStyleInnerXml)
        {
            if(_elStyle != null)
            {
                _style = _loader.LoadLineStyle(_elStyle);
            }
            else
            {
                // With no stored element, a default line style with all apply flags cleared is
                // produced.
                _style = new SimpleLineStyle();
                ((SimpleLineStyle)_style).Attributes = StyleAttributes.LineAttributes.None;
            }
        }
    }

}
