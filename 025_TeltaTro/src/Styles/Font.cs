using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml;
using TeltaTro.Engine;
using MapWrap = TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	#region Font Style Class

	/// <summary>
	/// Specifies the parameters for a Font <see cref="Style"/> object. This class cannot be inherited.
	/// </summary>
	/// <remarks>
	/// <para><see cref="Font"/>, <see cref="FontPointStyle"/>, <see cref="LabelStyle"/> and <see cref="LabelStyleCallout"/> 
	/// (the latter two by inheritance) use the same underlying Font style object.  These three client objects will all reflect 
	/// the same style when it is changed by any one of these three objects.</para>
	/// </remarks>
	[Serializable]
	public sealed class Font: Style
		, IApplyStyle
	{
		/// <summary>
		/// Specifies the minimum font size for this <see cref="Font"/> Style object.
		/// Collect.Value = 1, Collect.Name = MinFontSize
		/// </summary>
		public const int MinFontSize = 1;

		/// <summary>
		/// Specifies the maximum font size for the Font style object.
		/// Collect.Value = 999, Collect.Name = MaxFontSize
		/// </summary>
		public const int MaxFontSize = 999;

		/// <summary>
		/// The wrapped native font holds every setting; each property reads and writes through it,
		/// so several Font objects built on one wrapper share changes.
		/// </summary>
		private MapWrap.mFont _font;
		internal MapWrap.mFont GetInternal()
		{
			return _font;
		}


		/// <summary>
		/// One converter per instance packs and unpacks the public enums into the single style bit
		/// field kept by the wrapper.
		/// </summary>
		private FontConverter _fontConverter = new FontConverter();
		/// <summary>
		/// Starts with every font attribute enabled, so ApplyStyle from a fresh Font copies all
		/// settings unless the caller narrows Attributes.
		/// </summary>
		private StyleAttributes.FontAttributes _sparseAttributes = StyleAttributes.FontAttributes.All;

		/// <summary>
		/// Creates a Font style with default settings.
		/// </summary>
		/// <remarks>
		/// <para>The new instance has the following property settings:
		/// <see cref="Font.Name">Font.Name</see> = "Arial",
		/// <see cref="Font.Size">Font.Size</see> = 8.0,
		/// <see cref="Font.ForeColor">Font.ForeColor</see> = <c>Color.Black</c>,
		/// <see cref="Font.BackColor">Font.BackColor</see> = <c>Color.White</c>,
		/// <see cref="Font.FontFaceStyle">Font.FontFaceStyle</see> = <see cref="FontFaceStyle.Normal"/>,
		/// <see cref="Font.FontWeight">Font.FontWeight</see> = <see cref="FontWeight.Normal"/>,
		/// <see cref="Font.TextEffect">Font.TextEffect</see> = <see cref="TextEffect.None"/>,
		/// <see cref="Font.TextDecoration">Font.TextDecoration</see> = <see cref="TextDecoration.None"/>,
		/// <see cref="Font.TextCase">Font.TextCase</see> = <see cref="TextCase.Default"/>,
		/// <see cref="Font.Shadow">Font.Shadow</see> = <c>false</c>, and
		/// <see cref="Font.DblSpace">Font.DblSpace</see> = <c>false</c>.</para>
		/// <para>For more information about the properties of the <see cref="Font"/> class, see 
		/// "Working with Styles" in the TeltaTro Developer's Guide.</para>
		/// </remarks>
		public Font()
		{
			_font = new MapWrap.mFont();
			// Kept as a guard beside the constructor call; the default wrapper carries the
			// defaults listed above.
			if (_font == null)
				throw new OutOfMemoryException();
		}

		/// <summary>
		/// Creates a user-defined Font style object.
		/// </summary>
		/// <param name="name">Name of the font</param>
		/// <param name="pointSize">Point size of the font.</param>
		/// <param name="stroke">Font color.</param>
		/// <param name="backcolor">Background color.</param>
		/// <param name="fontstyle">Normal, italic, or oblique font.</param>
		/// <param name="fontweight">Thickness of the font body.</param>
		/// <param name="texteffect">Background style.</param>
		/// <param name="textdecoration">Decoration of text.</param>
		/// <param name="textcase">One of TextCase enumerated values, specifying the case of optional font text.</param>
		/// <param name="shadow">Adds shadow to the font if true.</param>
		/// <param name="expanded">Expanded view of the font if true.</param>
		public Font( string name,
					 double pointSize,
					 System.Drawing.Color stroke,
					 System.Drawing.Color backcolor,
					 FontFaceStyle fontstyle,
					 FontWeight fontweight,
					 TextEffect texteffect,
					 TextDecoration textdecoration,
					 TextCase textcase,
					 bool shadow,
					 bool expanded)
		{
			// The size is rounded to a short before the range check, so the 1 to 999 limit applies
			// to the stored whole number, not to the double passed in.
			short intPointSize = _fontConverter.DoubleToShort(pointSize);
			if (!IsValidRange(intPointSize, MinFontSize, MaxFontSize))
				throw new ArgumentOutOfRangeException("pointSize", pointSize, null);

			// Every enum is checked before any bits are packed, so an undefined value fails here
			// instead of producing style bits the wrapper cannot read back.
			if (!Enum.IsDefined(typeof(FontFaceStyle), fontstyle))
				throw new ArgumentOutOfRangeException("FontFaceStyle", fontstyle, null);

			if (!Enum.IsDefined(typeof(FontWeight), fontweight))
				throw new ArgumentOutOfRangeException("FontWeight", fontweight, null);

			if (!Enum.IsDefined(typeof(TextEffect), texteffect))
				throw new ArgumentOutOfRangeException("TextEffect", texteffect, null);

			if (!Enum.IsDefined(typeof(TextDecoration), textdecoration))
				throw new ArgumentOutOfRangeException("TextDecoration", textdecoration, null);

			if (!Enum.IsDefined(typeof(TextCase), textcase))
				throw new ArgumentOutOfRangeException("TextCase", textcase, null);

			// All face, weight, effect, decoration, case, shadow and expanded flags go into one
			// value; the expanded flag is what DblSpace later reads.
			uint StyleBits = _fontConverter.AllStylesToCoreStyles(fontstyle, fontweight, texteffect, textdecoration, textcase, shadow, expanded);
			// Opacity of the text background is derived from the text effect, not passed
			// separately.
			bool opaque = _fontConverter.TextEffectToOpqaue(texteffect);
			_font = new MapWrap.mFont(name,
									   StyleBits,
									   intPointSize, // Point size
									   stroke,		 // Color of text
									   backcolor,   // Pen Color
									   opaque,
									   (double)0.0);

			if (_font == null)
				throw new OutOfMemoryException();
		}

		/// <summary>
		/// Creates a Font style object of the specified font and size. 
		/// </summary>
		/// <param name="name">Name of the font.</param>
		/// <param name="pointSize">The point size of the font.</param>
		/// <remarks>
		/// <para>The new instance has the following property settings:
		/// <see cref="Font.Name">Font.Name</see> = <c>name</c>,
		/// <see cref="Font.Size">Font.Size</see> = <c>pointSize</c>,
		/// <see cref="Font.ForeColor">Font.ForeColor</see> = <c>Color.Black</c>,
		/// <see cref="Font.BackColor">Font.BackColor</see> = <c>Color.White</c>,
		/// <see cref="Font.FontFaceStyle">Font.FontFaceStyle</see> = <see cref="FontFaceStyle.Normal"/>,
		/// <see cref="Font.FontWeight">Font.FontWeight</see> = <see cref="FontWeight.Normal"/>,
		/// <see cref="Font.TextEffect">Font.TextEffect</see> = <see cref="TextEffect.None"/>,
		/// <see cref="Font.TextDecoration">Font.TextDecoration</see> = <see cref="TextDecoration.None"/>,
		/// <see cref="Font.TextCase">Font.TextCase</see> = <see cref="TextCase.Default"/>,
		/// <see cref="Font.Shadow">Font.Shadow</see> = <c>false</c>, and
		/// <see cref="Font.DblSpace">Font.DblSpace</see> = <c>false</c>.</para>
		/// <para>For more information about the properties of the <see cref="Font"/> class, see 
		/// "Working with Styles" in the TeltaTro Developer's Guide.</para>
		/// </remarks>
		public Font(string name, double pointSize)
			: this(name, pointSize,
				   System.Drawing.Color.Black,
				   System.Drawing.Color.White,
				   FontFaceStyle.Normal,
				   FontWeight.Normal,
				   TextEffect.None,
				   TextDecoration.None,
				   TextCase.Default,
				   false,
				   false)
		{
		}

		/// <summary>
		/// Wraps an existing native font without copying, so changes made here reach every holder
		/// of that wrapper; no Changed event is raised by sharing.
		/// </summary>
		internal Font(MapWrap.mFont font)
		{
			_font = font;
		}
		/// <summary>
		/// Swaps the wrapped font without raising Changed; callers that need notification must
		/// raise it themselves.
		/// </summary>
		internal void SetFont(MapWrap.mFont font)
		{
			_font = font;
		}

		/// <summary>
		/// Gets or sets the <see cref="FontFaceStyle"/> of the font.
		/// </summary>
		/// <value>Font face style. Read/Write. Default is <see cref="FontFaceStyle.Normal"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the enumeration <see cref="FontFaceStyle"/>.</exception>
		public FontFaceStyle FontFaceStyle
		{
			get
			{
				// Face style is one group of bits in the shared style word; the setter below
				// rewrites only that group and keeps the rest.
				return _fontConverter.CoreStyleToFontFaceStyle(_font.Style());
			}
			set
			{
				if (!Enum.IsDefined(typeof(FontFaceStyle), value))
					throw new ArgumentOutOfRangeException("FontFaceStyle", value, null);

				// The current style word is passed in so the other packed settings survive the
				// change.
				_font.Style(_fontConverter.FontFaceStyleToCoreStyle(value, _font.Style()));
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the font when drawn.
		/// </summary>
		/// <value>Thickness of the font. Read/Write. Default is <see cref="FontWeight.Normal"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the enumeration <see cref="FontWeight"/>.</exception>
		public FontWeight FontWeight
		{
			get
			{
				return _fontConverter.CoreStyleToFontWeight(_font.Style());
			}
			set
			{
				if (!Enum.IsDefined(typeof(FontWeight), value))
					throw new ArgumentOutOfRangeException("FontWeight", value, null);

				_font.Style(_fontConverter.FontWeightToCoreStyle(value, _font.Style()));
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the TextEffect of the font.
		/// </summary>
		/// <value>Text effect of the font. Read/Write. Default is <see cref="TextEffect.None"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the enumeration <see cref="TextEffect"/>.</exception>
		public TextEffect TextEffect
		{
			get
			{
				// The effect is read from both the style bits and the opaque flag, so both must be
				// written together when it is set.
				return _fontConverter.CoreStyleToTextEffect(this, _font.Style(), _font.Opaque());
			}
			set
			{
				if (!Enum.IsDefined(typeof(TextEffect), value))
					throw new ArgumentOutOfRangeException("TextEffect", value, null);

				// The converter returns the opaque flag through the ref argument; it must be
				// stored after the style bits so the two stay consistent.
				bool opaque = false;
				_font.Style(_fontConverter.TextEffectToCoreStyle(this, value, _font.Style(), ref opaque));
				_font.Opaque(opaque);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the text decoration.
		/// </summary>
		/// <value>Text decoration of the font. Read/Write. Default is <see cref="TextDecoration.None"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the enumeration <see cref="TextDecoration"/>.</exception>
		public TextDecoration TextDecoration
		{
			get
			{
				return _fontConverter.CoreStyleToTextDecoration(_font.Style());
			}
			set
			{
				if (!Enum.IsDefined(typeof(TextDecoration), value))
					throw new ArgumentOutOfRangeException("TextDecoration", value, null);

				_font.Style(_fontConverter.TextDecorationToCoreStyle(value, _font.Style()));
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the text case for the font.
		/// </summary>
		/// <value>The text case. Read/Write. Default is <see cref="TextCase.Default"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the enumeration <see cref="TextCase"/>.</exception>
		public TextCase TextCase
		{
			get
			{
				return _fontConverter.CoreStyleToTextCase(_font.Style());
			}
			set
			{
				if (!Enum.IsDefined(typeof(TextCase), value))
					throw new ArgumentOutOfRangeException("TextCase", value, null);

				_font.Style(_fontConverter.TextCaseToCoreStyle(value, _font.Style()));
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether drop shadow should be applied to text.
		/// </summary>
		/// <value>True to draw text with drop shadow, false to draw without drop shadow. Read/Write. 
		/// Default is false.</value>
		public bool Shadow
		{
			get
			{
				return _font.Shadow();
			}
			set
			{
				_font.Shadow(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether double spacing (leading) should be applied to text on a 
		/// multi-line label when it is drawn.
		/// </summary>
		/// <value>True for double spacing, false for single spacing. Read/Write. 
		/// Default is false.</value>
		public bool DblSpace
		{
			get
			{
				return _font.DblSpace();
			}
			set
			{
				_font.DblSpace(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the point size of the font.
		/// </summary>
		/// <value>The font size, in points. Read/Write. Range 1 to 999.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not in the range <see cref="MinFontSize"/> to <see cref="MaxFontSize"/>.</exception>
		/// <remarks>
		/// <para>
		/// The Size property, in addition to taking the size of the font
		/// into account, also implicitly includes the resolution of the current display
		/// when determining the font height in pixels. Fonts must be a minimum of 
		/// 1 pixel in height.</para>
		/// </remarks>
		public double Size
		{
			get
			{
				return _font.Size();
			}

			set
			{
                // Same rounding as the constructor: 0.4 becomes 0 and is rejected, 999.4 becomes
                // 999 and is accepted.
                short intPointSize = _fontConverter.DoubleToShort(value);
                if (!IsValidRange(intPointSize, MinFontSize, MaxFontSize))
					throw new ArgumentOutOfRangeException("Size", value, null);

                _font.Size(intPointSize);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the color of the font.
		/// </summary>
		/// <value>The font color. Read/Write</value>
		public System.Drawing.Color ForeColor
		{
			get
			{
				return _font.ForeColor();
			}
			set
			{
				_font.ForeColor(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the background color of the font.
		/// </summary>
		/// <value>The background color. Read/Write</value>
		public System.Drawing.Color BackColor
		{
			get
			{
				return _font.BackColor();
			}
			set
			{
				_font.BackColor(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the name of the font.
		/// </summary>
		/// <value>The font name. Read/Write</value>
		public string Name
		{
			get
			{
				// The wrapper fills the name through a ref argument; the empty start value is only
				// a placeholder for that call.
				string name = "";
				_font.GetName(ref name);
				return name;
			}
			set
			{
				_font.SetName(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the combined font style and formatting settings to apply when using this style at the Table level.
		/// </summary>
		/// <value>Style attribute combination. Default is <see cref="StyleAttributes.FontAttributes.All"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not valid for <see cref="StyleAttributes.FontAttributes"/>.</exception>
		public new StyleAttributes.FontAttributes Attributes
		{
			get
			{
				return _sparseAttributes;
			}
			set
			{
				// A negative value or any bit outside the known font attribute set is rejected;
				// the same mask is used in CheckAttributes and both must change together.
				if ((int)value < 0 || ((int)value & -147240) > 0)
					throw new ArgumentOutOfRangeException("FontAttributes", value, null);
				else
					_sparseAttributes = value;
			}
		}

        /// <summary>
        /// Use to test whether a certain style setting is to be applied.
        /// </summary>
        /// <param name="attributes">One of the ApplyStyleAttributes enumeration to test.</param>
        /// <returns>true if the ApplyStyleAttributes are enabled. false otherwise.</returns>
        public bool CheckAttributes(StyleAttributes.FontAttributes attributes)
        {
            return CheckAttributes(attributes, true);
        }

        /// <summary>
        /// Use to test whether a certain style setting is to be applied.
        /// </summary>
        /// <param name="attributes">One of the ApplyStyleAttributes enumeration to test.</param>
        /// <param name="status">true Checks whether the attribute is enabled. False otherwise.</param>
        /// <returns>true if the ApplyStyleAttributes are enabled. false otherwise.</returns>
        public bool CheckAttributes(StyleAttributes.FontAttributes attributes, bool status)
        {
            // Validates with the same mask as the Attributes setter, so an unknown bit throws
            // instead of quietly testing false.
            if ((int)attributes < 0 || ((int)attributes & -147240) > 0)
            {
                throw new ArgumentOutOfRangeException("FontAttributes", attributes, null);
            }

            // With status true every requested bit must be on; with status false every requested
            // bit must be off, so a mixed result returns false for both.
            if (status)
                return ((Attributes & attributes) == attributes);
            else
                return ((Attributes & attributes) == 0); //0 implies sparse attribute is off
        }

        /// <summary>
        /// Returns a new style that is a copy of this style.
		/// </summary>
		/// <returns>A copy of <see cref="Font"/> object.</returns>
		public override object Clone()
		{
			// Builds a new wrapper from the property values instead of sharing this one, so the
			// copy and the original change independently.
			Font newstyle = new Font(
				this.Name,
				this.Size,
				this.ForeColor,
				this.BackColor,
				this.FontFaceStyle,
				this.FontWeight,
				this.TextEffect,
				this.TextDecoration,
				this.TextCase,
				this.Shadow,
				this.DblSpace);

			// Attributes are copied after construction because the constructor always starts them
			// at All.
			newstyle.StyleName = (string)this.StyleName.Clone();
			newstyle.Attributes = this.Attributes;

			return newstyle;
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A <see cref="string"/> representation of the object.</returns>
		public override string ToString()
		{
			// Style name from the base type, then name and point size.
			return base.ToString() + ": " +
				String.Format("{0} {1} point",
				this.Name, this.Size);
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <param name="stringType">The <see cref="StyleStringType"/> that represents the string returned.</param>
		/// <returns>A <see cref="string"/> representation of the object.</returns>
		public override string ToString(StyleStringType stringType)
		{
			if (stringType == StyleStringType.MapBasic)
			{
				string strValue = "";
				// The wrapper writes the MapBasic text through a ref argument; trailing padding is
				// trimmed.
				_font.FontToString(ref strValue);
				return strValue.Trim();
			}
			else if (stringType == StyleStringType.Verbose)
			{
				return base.ToString() + "\n" +
				String.Format("Name: {0}\nSize: {1}\nForeColor: {2}\nBackColor: {3}\n" +
				"FontFaceStyle: {4}\nFontWeight: {5}\nTextEffect: {6}\nTextDecoration: {7}\n" +
				"TextCase: {8}\nShadow: {9}\nDblSpace: {10}\n",
				this.Name,
				this.Size,
				this.ForeColor,
				this.BackColor,
				this.FontFaceStyle,
				this.FontWeight,
				this.TextEffect,
				this.TextDecoration,
				this.TextCase,
				this.Shadow,
				this.DblSpace);
			}
			// Any other string type yields an empty string.
			return "";
		}

		/// <summary>
		/// Tests for equality between this and other objects.
		/// </summary>
		/// <param name="obj">The object to test for equality.</param>
		/// <returns>True if the objects are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is Font)) return false;
			// Equality compares wrapper references through ==, while GetHashCode below is built
			// from property values.
			return (base.Equals(obj) && this.GetInternal() == ((Font)obj).GetInternal());
		}

		/// <summary>
		/// Returns the hash code for the specified object.
		/// </summary>
		/// <returns>The hash code</returns>
		public override int GetHashCode()
		{
			// XOR of every property; two fonts with swapped equal-hash fields get the same code,
			// which is allowed for a hash.
			return base.GetHashCode() ^
				this.Name.GetHashCode() ^
				this.Size.GetHashCode() ^
				this.ForeColor.GetHashCode() ^
				this.BackColor.GetHashCode() ^
				this.FontFaceStyle.GetHashCode() ^
				this.FontWeight.GetHashCode() ^
				this.TextEffect.GetHashCode() ^
				this.TextDecoration.GetHashCode() ^
				this.TextCase.GetHashCode() ^
				this.Shadow.GetHashCode() ^
				this.DblSpace.GetHashCode();
		}

		/// <summary>
		/// Applies the specified style's sparse attributes to this object.
		/// </summary>
		/// <param name="style">The style whose sparse attributes are to be applied to this object.</param>
		/// <returns>True if the style's sparse attribute values were applied to this object; false otherwise.</returns>
		/// <exception cref="ArgumentNullException">This exception will be thrown if the 
		/// parameter specified is null.</exception>
		public bool ApplyStyle(Font style)
		{
			if (style == null)
				throw new ArgumentNullException("style");

			bool bChanged = false;
			// Events are blocked while the settings are copied so listeners see one Changed at the
			// end instead of one per property; the earlier blocking state is restored, so nested
			// calls keep working.
			bool bEvents = blockEvents;
			blockEvents = true;
			// An attribute set of None applies nothing and returns false.
			if (style.Attributes != 0)
			{
				// Each enabled bit copies one setting; enabled bits whose values already match
				// still count as a change.
				if ((style.Attributes & StyleAttributes.FontAttributes.FontWeight) > 0)
				{
					this.FontWeight = style.FontWeight;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.FontFaceStyle) > 0)
				{
					this.FontFaceStyle = style.FontFaceStyle;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.TextDecoration) > 0)
				{
					this.TextDecoration = style.TextDecoration;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.Shadow) > 0)
				{
					this.Shadow = style.Shadow;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.TextEffect) > 0)
				{
					this.TextEffect = style.TextEffect;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.TextCase) > 0)
				{
					this.TextCase = style.TextCase;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.DblSpace) > 0)
				{
					this.DblSpace = style.DblSpace;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.Size) > 0)
				{
					this.Size = style.Size;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.ForeColor) > 0)
				{
					this.ForeColor = style.ForeColor;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.BackColor) > 0)
				{
					this.BackColor = style.BackColor;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.FontAttributes.Name) > 0)
				{
					this.Name = style.Name;
					bChanged = true;
				}
			}
			// Restored before OnChanged so the single final notification is not suppressed.
			blockEvents = bEvents;
			if (bChanged)
				OnChanged();
			return bChanged;
		}

		/// <summary>
		/// Sets the non-spare attribute indicators to all <see cref="Attributes"/>.
		/// </summary>
		public void SetApplyAll()
		{
			this.Attributes = StyleAttributes.FontAttributes.All;
		}

		/// <summary>
		/// Sets the non-spare attribute indicators to none <see cref="Attributes"/>.
		/// </summary>
		public void SetApplyNone()
		{
			this.Attributes = StyleAttributes.FontAttributes.None;
		}

		/// <summary>
		/// Gets the <c>bool</c> value indicating
		/// whether the apply all style attributes are present.
		/// </summary>
		public bool IsApplyAll
		{
			get
			{
				return (Attributes == StyleAttributes.FontAttributes.All);
			}
		}

		/// <summary>
		/// Gets the <c>bool</c> value indicating
		/// whether the apply nonestyle attributes are present.
		/// </summary>
		public bool IsApplyNone
		{
			get
			{
				return (Attributes == StyleAttributes.FontAttributes.None);
			}
		}

		#region ISerializable

		/// <summary>
		/// Returns an <c>XmlElement</c> representation of this object.
		/// </summary>
		/// <returns>XML element representation of this object.</returns>
		protected override XmlElement StyleToXml()
		{
			return saver.SaveFontStyle(this);
		}

		/// <summary>
		/// Must match the tag in FontStyleDeserializer, which reads the same inner XML.
		/// </summary>
		private const string _tagFontStyleInnerXml = "FontStyleInnerXml";

		/// <summary>
		/// Gets the serialization tag.
		/// </summary>
		protected override string SerializationTag
		{
			get { return _tagFontStyleInnerXml; }
		}

		/// <summary>
		/// Gets the deserializer type.
		/// </summary>
		protected override System.Type Deserializer
		{
			get	{ return typeof(FontStyleDeserializer); }
		}
		#endregion

	}
	#endregion //Font class

	#region Font deserializer class
	[Serializable]
	internal sealed class FontStyleDeserializer : StyleDeserializer
	{
		#region ISerializable
		private FontStyleDeserializer(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		: base(info, _tagFontStyleInnerXml)
		{
			// When the stored element is missing, a default font with no attributes enabled is
			// used so a later ApplyStyle copies nothing from it.
			if (_elStyle != null)
				_style = _loader.LoadFontStyle(_elStyle);
			else
			{
				_style = new Font();
				((Font)_style).Attributes =  StyleAttributes.FontAttributes.None;
			}
		}

		/// <summary>
		/// Must match the tag written by Font.SerializationTag.
		/// </summary>
		private const string _tagFontStyleInnerXml = "FontStyleInnerXml";
		#endregion
	}
	#endregion //FontStyleDeserializer
}
