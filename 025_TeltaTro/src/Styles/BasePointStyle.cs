using System;
using System.Drawing;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// ********** BASE POINT STYLE CLASS **********

	/// <summary>
	/// Base class for Vector and Bitmap Point styles.
	/// </summary>
	public abstract class BasePointStyle : Style, IApplyStyle	
	{
		StyleAttributes.PointAttributes _sparseAttributes;
        
		/// <summary>
		/// Minmum Code: 0
		/// </summary>
		public const short MinCode = 0;

        /// <summary>
        /// Maximum Code: 32767
        /// </summary>
        public const short MaxCode = 32767;

        /// <summary>
        /// Minmum pointsize: 1
        /// </summary> 
        public const short MinPointSize = 1;

		/// <summary>
		/// Maximum pointsize: 240
        /// </summary>		
        public const short MaxPointSize = 240;

		/// <summary>
		/// Minimum angle: -3600
		/// </summary>
		public const short MinAngle = -3600;

		/// <summary>
		/// Maximum angle: 3600
		/// </summary>
		public const short MaxAngle = 3600;

		/// <summary>
		/// Color of the point. (Simple Vector Symbol)
		/// </summary>
        public abstract Color Color {get; set;}

        /// <summary>
        /// Pointsize of item specified in points.
        /// </summary>
        public abstract double PointSize {get; set;}

		/// <summary>
		/// Attributes(pieces) on the current style to must be applied in the setapplystyle.
		/// </summary>
		public virtual StyleAttributes.PointAttributes Attributes
		{
			get { return _sparseAttributes; }
			set {this._sparseAttributes = value;}
		}

        /// <summary>
        /// Method to check the attribute (status) of the style.
        /// To be implemented by the derived classes.
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="status"></param>
        public abstract bool CheckAttributes (StyleAttributes.PointAttributes attributes, bool status);

		/// <summary>
		/// Method to check the attribute of the style.
		/// </summary>
		/// <param name="attributes"></param>
		public virtual bool CheckAttributes(StyleAttributes.PointAttributes attributes)
		{
			return CheckAttributes(attributes, true);
		}

        /// <summary>
        /// Method to apply the style.
        /// </summary>
        /// <param name="style"></param>
        public abstract bool ApplyStyle (BasePointStyle style);

        /// <summary>
        /// Method to set the attributes to ApplyAll.        
        /// </summary>
        public abstract void SetApplyAll();

        /// <summary>
        /// Method to set the attributes to ApplyNone.        
        /// </summary>   
        public abstract void SetApplyNone();

        /// <summary>
        /// Retrieves the indication on whether all attributes should be applied.
        /// </summary>
		/// <value></value>
        public abstract bool IsApplyAll {get;}

        /// <summary>
        /// Retrieves the indication on whether no attributes should be applied.
        /// </summary>
		/// <value></value>
        public abstract bool IsApplyNone {get;}
        
		//For serialization
		protected BasePointStyle()
		{		
		}		

		/// <summary>
		/// Converts the point size into a short value. It can also be used in any
		/// conversion of a double to a short value.
		/// If the value does not fit into a short, System.Int16.MaxValue is returned.
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		internal protected short ConvertDoubleToShort(double size)
		{
			// Convert.ToInt16 rounds to the nearest even number, so 12.5 gives 12 and 13.5 gives
			// 14; values outside the short range clamp to Int16.MaxValue.
			short nSize = 0;
			try
			{
				nSize = System.Convert.ToInt16(size);
			}
			catch (OverflowException)
			{
				nSize = System.Int16.MaxValue;
			}
			return nSize;
		}
	}

	/// ******** TEXT STYLE CLASS ********

	/// <summary>
	/// A text style object defines the appearance of text joined with an expose path. A text style object
	/// consists of a font and callout line.
	/// A text style object can be apply to a collection of objects to give them all the same appearance,
	/// or rather can be accumulated from an object using properties like the <CODE>TextStyle</CODE> property
	/// of <CODE>TextDisplayField</CODE>.
	/// </summary>
	/// <example>
	/// Potential uses of text style objects include:
	/// <list>
	///		<item>Creating and styling a theme from a thematic attribute.</item>
	///		<item>Accumulating a text style object, using the object as a style override for a text label, and then 
	///		changing the label to match a color value.</item>
	/// </list>
	/// </example>	
	[Serializable()]		
	public sealed class TextStyle  : Style
	{
		private BaseLineStyle _lineStyle;
		private TeltaTro.Styles.Font _font;

		/// <summary>
		/// Constructor for serialized TextStyle
		/// </summary>
		public TextStyle()
		{
			// The default constructor always creates a callout line, while the font-only
			// constructors leave it null.
			_lineStyle = new SimpleLineStyle();
			if (_lineStyle == null)
				throw new System.OutOfMemoryException();

			_font = new Font();
			if (_font == null)
				throw new System.OutOfMemoryException();

			SetupChangedEvent();
		}

		/// <summary>
		/// Overload constructor for TextStyle with default callout line.
		/// </summary>
		/// <param name="font"></param>
		/// <example>
		/// <code>TextStyle lbltxt = new TextStyle(new Font());</code>
		/// </example>
		public TextStyle(TeltaTro.Styles.Font font) 
		{
			if (font == null)
				throw new System.ArgumentNullException("font");

			_font = font;
			SetupChangedEvent();
		}
		
		/// <summary>		
		/// Overload constructor for TextStyle with a callout line.
		/// </summary>
		/// <param name="font"></param>
		/// <param name="lineStyle"></param>
		/// <example>
		/// <code>TextStyle lbltxt = new TextStyle(new Font(),new SimpleLineStyle());</code>
		/// </example>
		public TextStyle(TeltaTro.Styles.Font font ,BaseLineStyle lineStyle)
		{
			if (lineStyle == null)
				throw new System.ArgumentNullException("lineStyle");
			if (font == null)
				throw new System.ArgumentNullException("font");
			
			_lineStyle = lineStyle;
			_font = font;
			SetupChangedEvent();
		}

        /// <summary>
        /// Create a TextStyle from textstyle wrapper components
        /// </summary>
        /// <param name="font"></param>
        /// <param name="pen"></param>
		internal TextStyle(mFont font, mPen pen)			
		{
            if (pen != null)                
			    _lineStyle = new SimpleLineStyle(pen);
			_font = new TeltaTro.Styles.Font(font);
			SetupChangedEvent();
		}

        /// <summary>
        /// Create a TextStyle from a wrapper textstyle object
        /// </summary>
        /// <param name="textStyle"></param>
        internal TextStyle(mTextStyle textStyle)
        {
            if (textStyle.Pen() != null)                
                _lineStyle = new SimpleLineStyle(textStyle.Pen());
            _font = new TeltaTro.Styles.Font(textStyle.Font());
            SetupChangedEvent();
        }

        /// <summary>
        /// Set Textstyle from two wrapper components.  
        /// </summary>
        /// <param name="font"></param>
        /// <param name="pen"></param>
        internal void SetTextStyle(mFont font, mPen pen)
        {
            // A null pen keeps the current callout line; the first non-null pen creates one.
            if (_lineStyle == null && pen != null)
                _lineStyle = new SimpleLineStyle(pen);
            else if (pen != null)
                ((SimpleLineStyle)_lineStyle).SetPen(pen);
            _font.SetFont(font);
        }

		/// <summary>
		/// The text style subscribes to its font and callout line so a change in either raises its
		/// own Changed event.
		/// </summary>
		private void SetupChangedEvent()
		{
			if (_lineStyle != null)
				_lineStyle.Changed += new EventHandler(this.OnChildChanged);
			if (_font != null)
				_font.Changed += new EventHandler(this.OnChildChanged);
		}

		/// <summary>
		/// Font used to define the text appearance
		/// </summary>
		public TeltaTro.Styles.Font Font 
		{
			get { return _font;}
			set
			{
				// Unsubscribing from the old child before switching stops the old object from
				// raising changes on this style.
				if (_font != null)
					_font.Changed -= new EventHandler(this.OnChildChanged);
				_font = value;
				if (_font != null)
					_font.Changed += new EventHandler(this.OnChildChanged);
				OnChanged();
			}
		}

		/// <summary>
		/// Line used to indicate the path from the text to the object being labeled. 
		/// This can be null to indicate that no line will be rendered.
		/// </summary>
		public BaseLineStyle CalloutLine
		{
			get {return _lineStyle;}
			set
			{
				if (_lineStyle != null)
					_lineStyle.Changed -= new EventHandler(this.OnChildChanged);
				_lineStyle = value;
				if (_lineStyle != null)
					_lineStyle.Changed += new EventHandler(this.OnChildChanged);
				OnChanged();
			}
		}

		/// <summary>
		/// Creates a TextStyle object that is a exact memberwise copy of the current TextStyle object.
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			TextStyle textStyle = null;
			// A null callout line stays null in the clone, since the two-argument constructor
			// rejects null.
			if (_lineStyle == null)
				textStyle = new TextStyle((Font) Font.Clone());
			else
				textStyle = new TextStyle(
					(Font) Font.Clone(),
					(BaseLineStyle) CalloutLine.Clone());
			textStyle.StyleName = (System.String) StyleName.Clone();
			return textStyle;
		}

		/// <summary>
		/// Returns a string representation of the TextStyle object
		/// </summary>
		/// <returns></returns>
		public override System.String ToString() 
		{
			return base.ToString() + ": " +
				(_lineStyle == null ?
				Font.ToString() :
				Font.ToString() + " " + 
				CalloutLine.ToString());
		}
		
		/// <summary>
		/// Returns a string representation of the TextStyle object determined by the StyleStringType enumeration.
		/// </summary>
		/// <param name="stringType"></param>
		/// <returns></returns>
		public override System.String ToString(StyleStringType stringType) 
		{
			if (stringType == StyleStringType.Verbose)
				return base.ToString() + "\n" + (_lineStyle == null ?
					Font.ToString(stringType) :
					Font.ToString(stringType) + CalloutLine.ToString(stringType));
			else
				return "";						
		}
		
		/// <summary>
		/// Determines if a TextStyle is a different TextStyle, but with the same values.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override System.Boolean Equals(System.Object obj) 
		{
			TextStyle textStyle = obj as TextStyle;
			if (textStyle == null)
				return false;
			// The branches split on whether a callout line is present before the callout lines are
			// compared with ==.
			if (CalloutLine == null)
			{
				if (base.Equals(obj) && (textStyle.CalloutLine == null))
					return (Font == textStyle.Font);
				else
					return false;
			}
			else
			{
				if (base.Equals(obj) && (CalloutLine == textStyle.CalloutLine))
					return (Font == textStyle.Font);
				else
					return false;
			}
		}
		
		/// <summary>
		/// Provides a hash code for a TextStyle object
		/// </summary>
		/// <returns></returns>
		public override System.Int32 GetHashCode() 
		{
			return CalloutLine == null ?
				base.GetHashCode() ^ Font.GetHashCode() :
				base.GetHashCode() ^ CalloutLine.GetHashCode() ^ Font.GetHashCode();
		}

		/// <summary>
		/// Sets the text style to exactly match the given text style.
        /// Only applies attributes specified in the given text style.
		/// </summary>        		
		public bool ApplyStyle(TextStyle style)
		{
			if (style == null)
				throw new System.ArgumentNullException("style");	

			bool lstChanged = false;
			bool bChanged = false;		

			// Events are blocked while the parts are changed, so at most one Changed event fires
			// at the end with the earlier block state restored.
			bool bBlockEvents = blockEvents;
			blockEvents = true;
			
			// A callout line whose attributes apply nothing does not create or change this style's
			// callout line.
			if ((style.CalloutLine != null) && !style.CalloutLine.IsApplyNone)
			{			
				if (CalloutLine == null)
				{
					CalloutLine = new SimpleLineStyle();
					CalloutLine.blockEvents = bBlockEvents;
				}
				lstChanged = CalloutLine.ApplyStyle(style.CalloutLine);
			}

			bChanged = this.Font.ApplyStyle(style.Font);

			blockEvents = bBlockEvents;

			if (lstChanged || bChanged)
				OnChanged();

			return (lstChanged || bChanged);
		}

		#region Serialization Support

		/// <summary>
		/// Serializes an instance of this object to an XmlElement.
		/// </summary>		
		protected override System.Xml.XmlElement StyleToXml()
		{
			return saver.SaveTextStyle(this);
		}

		/// <summary>
		/// Tag for for inner xml schema.
		/// </summary>
		protected override System.String SerializationTag
		{
			get 
			{
				return _tagTextStyleInnerXml;
			}
		}

		/// <summary>
		/// Type of deserializer used to deserialize this object.
		/// </summary>
		protected override System.Type Deserializer
		{
			get 
			{
				return typeof(TextStyleDeserializer);
			}
		}

		internal void GetSerialData(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context, string prefix)
		{
			// Every field is stored with the prefix so a containing object can store more than one
			// text style.
			info.AddValue(prefix + "_lineStyle", _lineStyle);
			info.AddValue(prefix + "FontAttributes", _font.Attributes);
			info.AddValue(prefix + "FontBackColor", _font.BackColor);
			info.AddValue(prefix + "FontDblSpace", _font.DblSpace);
			info.AddValue(prefix + "FontForeColor", _font.ForeColor);
			info.AddValue(prefix + "FontFaceStyle", _font.FontFaceStyle);
			info.AddValue(prefix + "FontWeight", _font.FontWeight);
			info.AddValue(prefix + "FontName", _font.Name);
			info.AddValue(prefix + "FontShadow", _font.Shadow);
			info.AddValue(prefix + "FontSize", _font.Size);
			info.AddValue(prefix + "FontTextCase", _font.TextCase);
			info.AddValue(prefix + "FontTextDecoration", _font.TextDecoration);
			info.AddValue(prefix + "FontTextEffect", _font.TextEffect);
		}

		internal void SetSerialData(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context, string prefix)
		{
			// This expects _font to exist already, since only its properties are set here and the
			// font object is not replaced.
			_lineStyle = (BaseLineStyle) info.GetValue(prefix + "_lineStyle", typeof(BaseLineStyle));
			
			_font.Attributes = (StyleAttributes.FontAttributes) info.GetValue(prefix + "FontAttributes", typeof(StyleAttributes.FontAttributes));
			_font.BackColor = (Color) info.GetValue(prefix + "FontBackColor", typeof(Color));
			_font.DblSpace = info.GetBoolean(prefix + "FontDblSpace");
			_font.FontFaceStyle = (FontFaceStyle) info.GetValue(prefix + "FontFaceStyle", typeof(FontFaceStyle));
			_font.FontWeight = (FontWeight) info.GetValue(prefix + "FontWeight", typeof(FontWeight));		
			_font.ForeColor = (Color) info.GetValue(prefix + "FontForeColor", typeof(Color));
			_font.Name = info.GetString(prefix + "FontName");
			_font.Shadow = info.GetBoolean(prefix + "FontShadow");
			_font.Size = info.GetDouble(prefix + "FontSize");
			_font.TextCase = (TextCase) info.GetValue(prefix + "FontTextCase", typeof(TextCase));
			_font.TextDecoration = (TextDecoration) info.GetValue(prefix + "FontTextDecoration", typeof(TextDecoration));
			_font.TextEffect = (TextEffect) info.GetValue(prefix + "FontTextEffect", typeof(TextEffect));
			
			OnChanged();
		}

		private const string _tagTextStyleInnerXml = "TextStyleInnerXml";
		#endregion
    }

	[Serializable()]	
	internal sealed class TextStyleDeserializer: StyleDeserializer
	{
		private TextStyleDeserializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, _tagTextStyleInnerXml)
		{			
			if (_elStyle != null)
			{
				_style = _loader.LoadTextStyle(_elStyle);
			}
			else
			{
				// With no stored XML a default style is made with all attributes cleared, so
				// applying it changes nothing.
				_style = new TextStyle();
			    ((TextStyle)_style).CalloutLine.Attributes = StyleAttributes.LineAttributes.None;
                ((TextStyle)_style).Font.Attributes = StyleAttributes.FontAttributes.None;
			}  
		}

		const string _tagTextStyleInnerXml = "TextStyleInnerXml";
	}

	/// ******** VECTOR SYMBOL STYLE CLASS ********
	
	/// <summary>
	/// Style class for a simple vector symbol style
 	/// </summary>
	/// <remarks>
	/// All members are always available on the simple vector symbol style, 
	/// however many members are mapbasic-type clauses 
	/// (use of the mapbasic clauses can cause an exception to be thrown under 
	/// certain circumstances).  Read the individual member and method documentation 
	/// for more information on this.
	/// </remarks>
 	[Serializable()]	
	public sealed class SimpleVectorPointStyle : BasePointStyle	
	{		
		private TeltaTro.StylesWrapper.mVectorSymbol _sym = null;
		
		internal TeltaTro.StylesWrapper.mVectorSymbol GetInternal()
		{
			return _sym;
		}

		/// <summary>
		/// Constructor functionality only (should not be used in the application).
		/// </summary>		
		public SimpleVectorPointStyle()
		{
			_sym = new TeltaTro.StylesWrapper.mVectorSymbol();
			if (_sym == null)
				throw new System.OutOfMemoryException();
			SetApplyAll();
		}
		
		/// <summary>
		/// Overload constructor for SimpleVectorPointStyle; all attributes are applied.
		/// </summary>
		/// <param name="code">Font character code</param>
		/// <param name="color">Font character color</param>
		/// <param name="pointSize">Font character size</param>
		public SimpleVectorPointStyle(short code, Color color, System.Double pointSize)		
		{
			// The code is checked first, then the size is converted to a short, so 12.4 becomes
			// 12; an overflowing size turns into Int16.MaxValue and then fails the range check.
			if (!IsValidRange( code, MinCode, MaxCode))
				throw new System.ArgumentOutOfRangeException("code", code, null);
            short size = ConvertDoubleToShort(pointSize);
            if (!IsValidRange(size, MinPointSize, MaxPointSize))
                throw new System.ArgumentOutOfRangeException("pointSize", pointSize, null);

			_sym = new TeltaTro.StylesWrapper.mVectorSymbol(code,color,size,0);
			if (_sym == null)
				throw new System.OutOfMemoryException();
			SetApplyAll();
		}

		/// <summary>
		/// Overload constructor for SimpleVectorPointStyle, uses a black
		/// font point color and a font character pointsize of 12.
		/// </summary>
		/// <param name="code">The font character code for SimpleVectorPointStyle</param>
		public SimpleVectorPointStyle(short code) : this(code, Color.Black, 12)
		{}
		
		/// <summary>
		/// The wrapper symbol is used as given, without a copy, and all attributes are set to
		/// apply.
		/// </summary>
		internal SimpleVectorPointStyle(TeltaTro.StylesWrapper.mVectorSymbol sym)
		{			
			_sym = sym;
			SetApplyAll();
		}

		/// <summary>
		/// Color of the SimpleVectorPointStyle.
		/// </summary>
		/// <example>
		/// <code>
		/// SimpleVectorPointStyle sym = new SimpleVectorPointStyle();
		/// sym.Color = Color.Blue;
		/// </code>
		/// </example>
		public override Color Color
		{
			get { return _sym.Color();}
			set 
			{
				_sym.Color(value);
				OnChanged();
			}
		}

		/// <summary>
		/// PointSize of the SimpleVectorPointStyle.  
		/// </summary>
		/// <example>
		/// <code>
		/// SimpleVectorPointStyle sym = new SimpleVectorPointStyle();
		/// sym.PointSize = 14;
		/// </code>
		/// </example>
		public override System.Double PointSize
		{
			get { return _sym.PointSize();}
			set 
			{ 
				short size = ConvertDoubleToShort(value);				
                if (!IsValidRange(size, MinPointSize, MaxPointSize))
                    throw new System.ArgumentOutOfRangeException("PointSize", value, null);

				_sym.PointSize(size);
				OnChanged();
			}
		}

		/// <summary>
        /// SimpleVectorPointStyle attributes
		/// </summary>
		public override StyleAttributes.PointAttributes Attributes
		{
			get { return (base.Attributes); }
			set 
			{ 
				// Any bit outside SimpleVectorAll, or a negative value, is rejected.
				if ((int)value < 0 || ((int)value & ~(int)StyleAttributes.PointAttributes.SimpleVectorAll) > 0)
					throw new System.ArgumentOutOfRangeException("PointAttributes", value, null);
				base.Attributes = value;
			}
		}   

        /// <summary>
        /// Method to test a style attribute specific to a simple vector symbol
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="status"></param>
		public override bool CheckAttributes (StyleAttributes.PointAttributes attributes, bool status)
		{
			if ((int)attributes < 0 || ((int)attributes & ~(int)StyleAttributes.PointAttributes.SimpleVectorAll) > 0)
				throw new System.ArgumentOutOfRangeException("PointAttributes", attributes, null);
			// With status true, every given bit must be set; with false, none of them may be set.
			if (status)
				return (this.Attributes & attributes) == attributes;
			else
				return (this.Attributes & attributes) == 0;
		}    
		
		/// <summary>
		/// Character code for it's selected font.
		/// </summary>
		/// <example>
		/// <code>SimpleVectorPointStyle sym = new SimpleVectorPointStyle();
		///	sym.Code = 36; //Dollar sign from TeltaTro Miscellaneous
		/// </code>
		/// </example>
		public System.Int16 Code
		{
			get { return _sym.Code();}
			set 
			{	 
				if (!IsValidRange( value, MinCode, MaxCode))
					throw new System.ArgumentOutOfRangeException("Code", value, null);
				_sym.Code(value);
				OnChanged();
			}
		}

		/// <summary>
		/// Creates a SimpleVectorPointStyle object that memberwise copies of the current 
		/// SimpleVectorPointStyle object.
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			SimpleVectorPointStyle sym;
			sym = new SimpleVectorPointStyle(this.Code,this.Color,this.PointSize);
			
			sym.StyleName = (System.String)StyleName.Clone();
			// Attributes are copied after construction, since the constructor always sets them to
			// apply all.
			sym.Attributes = Attributes;
			return sym;			
		}
		
		/// <summary>
		/// Returns a string representation of the SimpleVectorPointStyle object.
		/// </summary>
		/// <returns></returns>
		public override System.String ToString() 
		{
			return base.ToString() + ": " + 
				String.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.SimpleVectorPointStyle.PointSize"), PointSize);
		}
		
		/// <summary>
		/// Returns a string representation of the SimpleVectorPointStyle object determined by the 
		/// StyleStringType enumeration.
		/// </summary>
		/// <param name="stringType">Indication on how the style is to be represented</param>
		/// <returns>String representation of the style</returns>
		public override System.String ToString(StyleStringType stringType) 
		{
			if (stringType == StyleStringType.MapBasic)
			{
                string global = "";
                _sym.SymbolToString(ref global);
			    return global.Trim();
			}
			else if (stringType == StyleStringType.Verbose)
			{   
				return  base.ToString() + "\n" + 
                        String.Format("Code: {0}\nColor: {1}\nPointSize: {2}\n"
                            ,Code,Color,PointSize);
			}
			else
			{
				return "";
			}
		}
		
		/// <summary>
		/// Determines if a SimpleVectorPointStyle is a different SimpleVectorPointStyle, 
		/// but with the same values.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override System.Boolean Equals(System.Object obj) 
		{			
			if (!( obj is SimpleVectorPointStyle))
				return false;
			if (base.Equals(obj))
			{
				// After base.Equals the wrapper symbols are compared with ==, whose meaning comes
				// from the wrapper type.
				return GetInternal() == ((SimpleVectorPointStyle)obj).GetInternal();
			}
			else
				return false;
		}
		
		/// <summary>
		/// Provides a hash code for a SimpleVectorPointStyle object
		/// </summary>
		/// <returns></returns>
		public override System.Int32 GetHashCode() 
		{
			return base.GetHashCode() ^ 
				Code.GetHashCode() ^ Color.GetHashCode() ^ PointSize.GetHashCode();
		}

        /// <summary>
        /// Method to apply specified attributes of a style to the current style.
        /// </summary>
        /// <param name="style"></param>
		public override bool ApplyStyle(BasePointStyle style)
		{			
			if (style == null)
				throw new System.ArgumentNullException("style");

			bool bChanged = false;

			bool bBlockEvents = blockEvents;
			blockEvents = true;

			// Only the attributes marked on the source style are copied; a source with no
			// attributes changes nothing.
			if (style.Attributes != 0)
			{
                if (style is SimpleVectorPointStyle)
				{
					SimpleVectorPointStyle sym = (SimpleVectorPointStyle) style;
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Color) > 0)
					{
						this.Color = sym.Color;
						bChanged = true;
					} 
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Size) > 0)
					{
						this.PointSize = sym.PointSize;
						bChanged = true;
					} 
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.VectorCode) > 0)
					{
						this.Code = sym.Code;
						bChanged = true;
					}					
				}
				else if (style is BitmapPointStyle)
				{
					BitmapPointStyle sym = (BitmapPointStyle) style;
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Color) > 0)
					{
						this.Color = sym.Color;
						bChanged = true;
					} 
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Size) > 0)
					{
						this.PointSize = sym.PointSize;
						bChanged = true;
					} 
				}
				else if (style is FontPointStyle)
				{
					FontPointStyle sym = (FontPointStyle) style;
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Color) > 0)
					{
						this.Color = sym.Color;
						bChanged = true;
					} 
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.Size) > 0)
					{
						this.PointSize = sym.PointSize;
						bChanged = true;
					} 
					// From a font symbol the code is copied under the FontCode flag, not under
					// Code.
					if (((int)sym.Attributes & (int)StyleAttributes.PointAttributes.FontCode) > 0)
					{
						this.Code = sym.Code;
						bChanged = true;
					}					
				}
			}

			blockEvents = bBlockEvents;

			if (bChanged)
				OnChanged();

			return bChanged;
		}

        public override bool IsApplyAll
        {
            get
            {
                return (this.Attributes == StyleAttributes.PointAttributes.SimpleVectorAll);
            }
        }

        public override bool IsApplyNone
        {
            get
            {
                return (this.Attributes == StyleAttributes.PointAttributes.None);
            }
        }

		#region Serialization Support

		public override void SetApplyAll()
		{
			this.Attributes = StyleAttributes.PointAttributes.SimpleVectorAll;
		}

	    public override void SetApplyNone()
		{
			Attributes = StyleAttributes.PointAttributes.None;
		}

		/// <summary>
		/// Serializes an instance of this object to an XmlElement.
		/// </summary>		
		protected override System.Xml.XmlElement StyleToXml()
		{
			return saver.SavePointStyle(this);
		}

		/// <summary>
		/// Tag for for inner xml schema.
		/// </summary>
		protected override System.String SerializationTag
		{
			get 
			{
				return _tagVectorSymbolInnerXml;
			}
		}

		/// <summary>
		/// Type of deserializer used to deserialize this object.
		/// </summary>
		protected override System.Type Deserializer
		{
			get 
			{
				return typeof(VectorSymbolDeserializer);
			}
		}	

		private const string _tagVectorSymbolInnerXml = "VectorPointStyleInnerXml";
		#endregion
    }

	[Serializable()]	
	internal sealed class VectorSymbolDeserializer: StyleDeserializer
	{	     
		private VectorSymbolDeserializer(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context): base(info, _tagVectorSymbolInnerXml)
		{
			if (_elStyle != null)
			{
				_style = _loader.LoadPointStyle(_elStyle);
			}
			else
			{
				// With no stored XML a default symbol is made with no attributes, so applying it
				// changes nothing.
				_style = new SimpleVectorPointStyle();
			    ((SimpleVectorPointStyle)_style).Attributes = StyleAttributes.PointAttributes.None;
			}  

		}

		private const string _tagVectorSymbolInnerXml = "VectorPointStyleInnerXml";		
	}
}
