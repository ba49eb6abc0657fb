namespace TeltaTro.Styles
{
	using System;
	using System.Drawing;
	using System.Runtime.Serialization;
	using System.Text;
	using System.Xml;

	using TeltaTro.Engine;

	using MapWrap = TeltaTro.StylesWrapper;

	#region FontPointStyle class

	/// <summary>
	/// Specifies the parameters for a point Style object that uses symbols from a font.
	/// This class cannot be inherited.
	/// </summary>
	/// <remarks>
	/// <para>The <see cref="FontPointStyle"/> object provides the ability to define and use symbols 
	/// that come from a specified font, rather than using a predefined symbol from a font.  For a 
	/// list of predefined symbols and their codes, see the <c>Extending TeltaTro Pro</c>, <em>Help System → Appendixes</em>.</para>
	/// </remarks>
	[Serializable]
	public sealed class FontPointStyle : BasePointStyle
	{
		#region Private Variable Declarations

		/// <summary>
		/// The wrapped native symbol holds code, angle, colour, size and its own font.
		/// </summary>
		private MapWrap.mFontSymbol _sym;

		internal MapWrap.mFontSymbol GetInternal()
		{
			return _sym;
		}

		private const string _tagFontSymbolInnerXml = "FontPointStyleInnerXml";

		/// <summary>
		/// Cached Font handed out by the Font property; null until first read or set.
		/// </summary>
		private Font _font;

		#endregion //Private Variable Declarations

		#region FontPointStyle Constructors

		/// <summary>
		/// Creates a <see cref="FontPointStyle"/> object with default values.
		/// The default attributes are <c>PointAttributes.FontAll</c>.
		/// </summary>
		public FontPointStyle()
		{
			_sym = new MapWrap.mFontSymbol();
			if (_sym == null)
				throw new OutOfMemoryException();
			// Starts with every font point attribute enabled.
			SetApplyAll();
		}

		/// <summary>
		/// Creates a <see cref="FontPointStyle"/> object with specified values.
		/// </summary>
		/// <param name="code">The FontSymbol number.</param>
		/// <param name="font">The FontSymbol Style object.</param>
		/// <param name="angle">The integer that defines the angle usually contains 0 degrees.</param>
		/// <param name="color">The color to use when drawing the font symbol.</param>
		/// <param name="pointSize">The size to use when drawing the font symbol at text scale.</param>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// code is not in the range 0 to 32767.</exception>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// pointSize is not in the range 1 to 240.</exception>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// angle is not in the range -3600 to 3600.</exception>
		/// <remarks>
		/// Angle values are stored from -3600 tenths of a degree to 3600 tenths of a degree (10 revolutions) 
		/// (a 3601 value is acceptable). If the angle is larger than that, it gets converted to 
		/// the corresponding value between -3600 and 3600, using modulo-3600 division.
		/// As the appearance of the angle symbol and the amount by which the angle changes as you drag the mouse 
		/// depend on your computer, the angle setting provides a way to adjust text angles to the degrees of rotation.
		/// The default units for specifying rotation are tenths of a degree (ten times the degree angle). 
		/// Edits to text angles can be redisplayed to the nearest tenth of a degree. Angle settings must take into 
		/// account the angle of rotation of the enclosing coordinate axis.
		/// </remarks>
		public FontPointStyle(
			short code,
			Font font,
			short angle,
			System.Drawing.Color color,
			double pointSize)
		{
			// Checked first because the font's wrapper is passed to the native symbol below.
			if (font == null)
				throw new ArgumentNullException("font");
			if (!IsValidRange(code, 0L, 32767L))
				throw new ArgumentOutOfRangeException("code", code, null);

			// Rounded to a short first, so 240.4 passes as 240 and 0.4 fails as 0.
			short intPointSize = ConvertDoubleToShort(pointSize);
			if (!IsValidRange((long)intPointSize, 1L, 240L))
				throw new ArgumentOutOfRangeException("pointSize", pointSize, null);

			// Angle is in tenths of a degree, so the allowed range covers ten turns each way: 3600
			// is 360.0 degrees.
			if (!IsValidRange(angle, -3600L, 3600L))
				throw new ArgumentOutOfRangeException("angle", angle, null);

			_sym = new MapWrap.mFontSymbol(
				code, //Character value	
				font.GetInternal(),				 // Font to be used	
				angle,						// Angle to rotate
				color,					// Color
				intPointSize);				// Point-size of symbol
			if (_sym == null)
				throw new OutOfMemoryException();
			SetApplyAll();
		}
		/// <summary>
		/// Creates a FontPointStyle object with specified values and pointsize and color from the font.
		/// </summary>
		/// <param name="code">The FontSymbol number.</param>
		/// <param name="font">The FontSymbol Style object.</param>
		/// <param name="angle">The integer that defines the angle usually contains 0 degrees.</param>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// code is not in the range 0 to 32767.</exception>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// angle is not in the range -3600 to 3600.</exception>
		/// <remarks>
		/// Angle values are stored from -3600 tenths of a degree to 3600 tenths of a degree (10 revolutions) 
		/// (a 3601 value is acceptable). If the angle is larger than that, it gets converted to 
		/// the corresponding value between -3600 and 3600, using modulo-3600 division.
		/// As the appearance of the angle symbol and the amount by which the angle changes as you drag the mouse 
		/// depend on your computer, the angle setting provides a way to adjust text angles to the degrees of rotation.
		/// The default units for specifying rotation are tenths of a degree (ten times the degree angle). 
		/// Edits to text angles can be redisplayed to the nearest tenth of a degree. Angle settings must take into 
		/// account the angle of rotation of the enclosing coordinate axis.
		/// </remarks>
		public FontPointStyle(
			short code,
			Font font,
			short angle)
			: this(code, font, angle, font.ForeColor, font.Size)
		{
		}

		/// <summary>
		/// Wraps an existing native symbol without copying; attributes are reset to all.
		/// </summary>
		internal FontPointStyle(MapWrap.mFontSymbol sym)
		{
			_sym = sym;
			SetApplyAll();
		}

		#endregion FontPointStyle Constructors

		/// <summary>
		/// Gets or sets the color of the symbol.
		/// </summary>
		public override Color Color
		{
			get
			{
				return _sym.Color();
			}
			set
			{
				_sym.Color(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the point size of the symbol.
		/// </summary>
		/// <remarks>
		/// The size of the symbol varies based on the current display resolution.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// point size is not in the range 1 to 240.</exception>
		public override double PointSize
		{
			get
			{
				return _sym.PointSize();
			}
			set
			{
				short intPointSize = this.ConvertDoubleToShort(value);
				if (!IsValidRange(intPointSize, 1L, 240L))
					throw new ArgumentOutOfRangeException("PointSize", value, null);

				_sym.PointSize(intPointSize);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the formatting attributes for this appearance when it
		/// is used at the object or layer level.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not valid for <see cref="StyleAttributes.PointAttributes"/>.</exception>
		public override StyleAttributes.PointAttributes Attributes
		{
			get
			{
				return base.Attributes;
			}
			set
			{
				if ((int)value < 0 || ((int)value & -45060) > 0)
					throw new ArgumentOutOfRangeException("PointAttributes", value, null);
				else
					base.Attributes = value;
			}
		}

        /// <summary>
        /// Use to test whether a certain style setting is to be applied.
        /// </summary>
        /// <param name="attributes">One of the ApplyStyleAttributes enumeration to test.</param>
        /// <param name="status">true Checks whether the attribute is enabled. False otherwise.</param>
        /// <returns>true if the ApplyStyleAttributes are enabled. false otherwise.</returns>
        /// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
        /// is not valid for <see cref="StyleAttributes.PointAttributes"/>.</exception>
        public override bool CheckAttributes(StyleAttributes.PointAttributes attributes, bool status)
        {
            if((int)attributes < 0 || ((int)attributes & -45060) > 0)
            {
                throw new ArgumentOutOfRangeException("PointAttributes", attributes, null);
            }
            if (status)
                return((Attributes & attributes) == attributes);
            else
                return((Attributes & attributes) == 0); //0 implies sparse attribute is off
        }

		/// <summary>
		/// Gets or sets the code for the symbol to be displayed.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// code is not in the range 0 to 32767.</exception>
		public short Code
		{
			get
			{
				return _sym.Code();
			}
			set
			{
                if (!IsValidRange((long)value, 0L, 32767L))
					throw new ArgumentOutOfRangeException("Code", value, null);
				_sym.Code(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the number of tenths of a degree, omitting the tenths decimal from the value.
		/// </summary>
		/// <remarks>
		/// The value 10 displays a symbol at an angle of 1.0 degrees. 
		/// by which the angle changes as you drag the mouse depends on the
		/// user's computer. The angle setting provides a way to adjust symbol angles to the
		/// degrees of rotation. The default units for specifying
		/// rotation are tenths of a degree (ten times the degree angle). Edits to angles can be
		/// redisplayed to the nearest tenth of a degree. Angle settings must take into account
		/// the angle of rotation of the enclosing coordinate axis.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown when the specified 
		/// angle is not in the range -3600 to 3600.</exception>
		public short Angle
		{
			get
			{
				return _sym.Angle();
			}
			set
			{
				if (!IsValidRange((int)value, -3600L, 3600L))
					throw new ArgumentOutOfRangeException("Angle", value, null);
				_sym.Angle(value);
				OnChanged();
			}
		}

		#region Font Property using Getter/Setters
		private int FontHashCode
		{
			get
			{
				// Hashes a fresh copy of the symbol's font, so the hash follows the font values
				// held by the symbol, not the cached Font object.
				return GetFontCopy().GetHashCode();
			}
		}

		private Font GetFontCopy()
		{
			// Wraps the symbol's native font in a new Font each call; Changed on this object is
			// not wired to the symbol.
			return new Font(_sym.Font());
		}

		private bool SetFontCopy(Font font)
		{
			if (font == null) throw new System.ArgumentNullException("font");
			// The wrapper reports whether the font really changed, and Changed is raised only
			// then.
			bool bChanged = _sym.Font(font.GetInternal());
			if (bChanged) OnChanged();
			return bChanged;
		}
		/// <summary>
		/// Gets or sets the <see cref="Font"/> object.
		/// </summary>
		/// <exception cref="ArgumentNullException">This exception is thrown when the specified
		/// font object is null.</exception>
		public Font Font
		{
			get
			{
				// The first read creates the cached Font and subscribes to it, so edits made
				// through the returned object are pushed back into the symbol.
				if (null == _font)
				{
					_font = GetFontCopy();
					_font.Changed += new EventHandler(this.OnFontStyleChanged);
				}
				return _font;
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException();
				// Unsubscribes from the old font before replacing it so a discarded Font can no
				// longer rewrite this symbol.
				if (_font != null) _font.Changed -= new EventHandler(OnFontStyleChanged);
				_font = value;
				// The native symbol takes the new font's settings before the subscription is
				// added.
				SetFontCopy(value);
				_font.Changed += new EventHandler(OnFontStyleChanged);
			}
		}

		private void OnFontStyleChanged(object sender, EventArgs e)
		{
			// Each change on the cached Font is copied into the native symbol again.
			if (_font != null) SetFontCopy(_font);
		}
		#endregion

		/// <summary>
		/// Returns a new style that is a copy of this style.
		/// </summary>
		/// <returns>A copy of this <see cref="FontPointStyle"/> object.</returns>
		public override object Clone()
		{
			// Gets a fresh font copy so the clone's symbol does not share this one's font object.
			FontPointStyle newstyle = new FontPointStyle(
				this.Code,
				this.GetFontCopy(),
				this.Angle, this.Color, this.PointSize);

			newstyle.StyleName = (string)this.StyleName.Clone();
			// Attributes are copied after construction because the constructor sets them to all.
			newstyle.Attributes = this.Attributes;

			return newstyle;
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A <c>string</c> representation of the <see cref="FontPointStyle"/> object.</returns>
		public override System.String ToString()
		{
			return base.ToString() + ": " +
				String.Format("{0} {1} point",
				this.GetFontCopy().Name, this.PointSize);
		}

		/// <summary>
		/// Returns a string representation of the object based on the string type specified.
		/// </summary>
		/// <param name="stringType">The string type.</param>
		/// <returns>A <c>string</c> representation of the <see cref="FontPointStyle"/> object.</returns>
		public override System.String ToString(StyleStringType stringType)
		{
			if (stringType == StyleStringType.MapBasic)
			{
				string strValue = "";
				_sym.SymbolToString(ref strValue);
				return strValue.Trim();
			}
			else if (stringType == StyleStringType.Verbose)
			{
				return base.ToString() + "\n" +
					String.Format("Code: {0}\nAngle: {1} {2}\nColor: {3}\nPointSize: {4}\n{5}",
					this.Code, this.Angle, TeltaTro.Engine.Session.Current.Resources.GetString("Teltatro.Styles.TenthsOfADegree"), 
                    this.Color, this.PointSize, this.GetFontCopy().ToString(stringType));
			}
			return "";
		}

		/// <summary>
		/// Tests for equality between this and other objects.
		/// </summary>
		/// <param name="obj">The object to test for equality.</param>
		/// <returns>True if the objects are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is FontPointStyle)) return false;
			// Equality compares wrapper references, while the hash below is built from values.
			return (base.Equals(obj) && this.GetInternal() == ((FontPointStyle)obj).GetInternal());
		}

		/// <summary>
		/// Returns the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^
				this.Angle.GetHashCode() ^
				this.Code ^
				this.Color.GetHashCode() ^
				this.FontHashCode ^ 
				this.PointSize.GetHashCode();
		}

        /// <summary>
        /// Applies the attributes of the style to this style object.
        /// </summary>
        /// <param name="style">The style whose attributes are to be applied to this object.</param>
        /// <returns>True if the style's sparse attribute values were applied to this object; false otherwise.</returns>
        public override bool ApplyStyle(BasePointStyle style)
        {
            if (style == null)
                throw new ArgumentNullException("style");

            bool bChanged = false;
            bool bEvents = blockEvents;
            blockEvents = true;
            // An attribute set of None on the source applies nothing and returns false.
            if (style.Attributes != 0)
            {
                if (style is FontPointStyle)
                {
                    FontPointStyle fontpointstyle = style as FontPointStyle;
                    if ((fontpointstyle.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = fontpointstyle.Color;
                        bChanged = true;
                    }
                    if ((fontpointstyle.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        this.PointSize = fontpointstyle.PointSize;
                        bChanged = true;
                    }
                    if ((fontpointstyle.Attributes & StyleAttributes.PointAttributes.Font) > 0)
                    {
                        // Works on a copy of the source font so its attribute mask can be narrowed
                        // without touching the source.
                        Font font = fontpointstyle.GetFontCopy();
                        StyleAttributes.FontAttributes fontAttr = font.Attributes;
                        // Foreground colour and size are removed from the font transfer because
                        // colour and point size are copied by their own point attributes above.
                        fontAttr &= ~(StyleAttributes.FontAttributes.ForeColor | StyleAttributes.FontAttributes.Size);
                        font.Attributes = fontAttr;

                        // The cached font, or a copy when none is cached, is changed and then
                        // written back, so the native symbol takes all the changes in one step.
                        Font _f = (_font != null) ? _font : this.GetFontCopy();
                        _f.ApplyStyle(font);
                        this.SetFontCopy(_f);

                        bChanged = true;
                    }
                    if ((fontpointstyle.Attributes & StyleAttributes.PointAttributes.FontAngle) > 0)
                    {
                        this.Angle = fontpointstyle.Angle;
                        bChanged = true;
                    }
                    if ((fontpointstyle.Attributes & StyleAttributes.PointAttributes.FontCode) > 0)
                    {
                        this.Code = fontpointstyle.Code;
                        bChanged = true;
                    }
                }
                else if (style is SimpleVectorPointStyle)
                {
                    SimpleVectorPointStyle simplevectorpointstyle = style as SimpleVectorPointStyle;
                    if ((simplevectorpointstyle.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = simplevectorpointstyle.Color;
                        bChanged = true;
                    }
                    if ((simplevectorpointstyle.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        this.PointSize = simplevectorpointstyle.PointSize;
                        bChanged = true;
                    }
                    if ((simplevectorpointstyle.Attributes & StyleAttributes.PointAttributes.VectorCode) > 0)
                    {
                        // The vector code is copied into the font code, so the value must also fit
                        // 0 to 32767 or the Code setter throws partway through, after earlier
                        // settings are already applied.
                        this.Code = simplevectorpointstyle.Code;
                        bChanged = true;
                    }
                }
                else if (style is BitmapPointStyle)
                {
                    BitmapPointStyle bitmappointstyle = style as BitmapPointStyle;
                    if ((bitmappointstyle.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = bitmappointstyle.Color;
                        bChanged = true;
                    }
                    if ((bitmappointstyle.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        this.PointSize = bitmappointstyle.PointSize;
                        bChanged = true;
                    }
                }
            }
            // Restored before the single Changed notification so it is not suppressed.
            blockEvents = bEvents;
            if (bChanged)
                OnChanged();
            return bChanged;
        }


		/// <summary>
		/// Sets the non-spare attribute indicators to all <see cref="StyleAttributes.PointAttributes"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="Attributes"/> property will be masked with <see cref="StyleAttributes.PointAttributes"/>.FontAll
		/// to indicate that all non-spare font point style attributes are enabled.
		/// For example, if true is passed as a parameter then all non-spare attributes will be enabled in the 
		/// <see cref="Attributes"/> property. 
		/// </remarks>
		public override void SetApplyAll()
		{
			this.Attributes = StyleAttributes.PointAttributes.FontAll;
		}

		/// <summary>
		/// Sets the non-spare attribute indicators to none <see cref="StyleAttributes.PointAttributes"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="Attributes"/> property will be masked with <see cref="StyleAttributes.PointAttributes"/>.None
		/// to indicate that no style attributes are enabled.
		/// For example, if false is passed as a parameter then all non-spare attributes will be disabled in the 
		/// <see cref="Attributes"/> property. 
		/// </remarks>
		public override void SetApplyNone()
		{
			this.Attributes = StyleAttributes.PointAttributes.None;
		}

		/// <summary>
		/// Gets the <c>bool</c> value indicating
		/// whether the apply all style attributes are present.
		/// </summary>
		/// <value><c>true</c> if all style attributes are present; otherwise <c>false</c>.</value>
		public override bool IsApplyAll
		{
			get
			{
				return (Attributes == StyleAttributes.PointAttributes.FontAll);
			}
		}

		/// <summary>
		/// Gets the <c>bool</c> value indicating
		/// whether the apply nonestyle attributes are present.
		/// </summary>
		public override bool IsApplyNone
		{
			get
			{
				return Attributes == StyleAttributes.PointAttributes.None;
			}
		}

		#region ISerializable

		/// <summary>
		/// Returns an XML element representation of this object.
		/// </summary>
		/// <returns>XML element representation of this object.</returns>
		protected override XmlElement StyleToXml()
		{
			return saver.SavePointStyle(this);
		}

		/// <summary>
		/// Gets the serialization tag.
		/// </summary>
		protected override string SerializationTag
		{
			get { return _tagFontSymbolInnerXml; }
		}

		/// <summary>
		/// Gets the deserializer type.
		/// </summary>
		protected override System.Type Deserializer
		{
			get	{ return typeof(FontSymbolDeserializer); }
		}

		#endregion

	}
	#endregion //FontPointStyle class

	#region FontSymbol deserializer class

	/// <summary>
	/// Represents a FontSymbol Deserializer object.
	/// </summary>
	[Serializable]
	internal sealed class FontSymbolDeserializer : StyleDeserializer
	{
		#region ISerializable
		private FontSymbolDeserializer(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, _tagFontSymbolInnerXml)
		{
			if (_elStyle != null)
				_style = _loader.LoadPointStyle(_elStyle);
			else
			{
				_style = new FontPointStyle();
				((FontPointStyle)_style).Attributes = StyleAttributes.PointAttributes.None;
			}
		}

		/// <summary>
		/// Must match the tag written by FontPointStyle.SerializationTag.
		/// </summary>
		private const string _tagFontSymbolInnerXml = "FontPointStyleInnerXml";
		#endregion
	}

	#endregion //FontSymbol deserializer class
}
