using System;
using System.Drawing;
using System.Security.Permissions;
using System.Xml;

using TeltaTro.Engine;

namespace TeltaTro.Styles
{
	/// <summary>
	/// Point style drawn from a named bitmap symbol; the values live in the wrapped engine symbol
	/// object.
	/// </summary>
	[Serializable]
	public sealed class BitmapPointStyle : BasePointStyle
	{
        const string _tagBitmapSymbolInnerXml = "BitmapPointStyleInnerXml";

        private TeltaTro.StylesWrapper.mEffSymbol _sym;
		
		/// <summary>
		/// Some internal method just to fulfii the assignmnet from wrapper to the object
		/// </summary>
		/// <returns></returns>
		internal TeltaTro.StylesWrapper.mEffSymbol GetInternal()
		{
			return _sym;
		}	
	
		/// <summary>
		/// create a new object to store this style
		/// </summary>
		/// 
		public BitmapPointStyle()
		{
			_sym = new TeltaTro.StylesWrapper.mEffSymbol();
			
			if( _sym == null ) throw new OutOfMemoryException();
			SetApplyAll();
		}

		/// <summary>
		/// create a new point with the specified values. 
		/// The name is the necessary parameter. 
		/// </summary>
		public BitmapPointStyle( string strName, BitmapStyles style, System.Drawing.Color color, double pointSize )
		{
			// A null name throws NullReferenceException inside the check rather than
			// ArgumentNullException.
			if (!IsValidBitmapSymbolName( strName ) ) throw new ArgumentOutOfRangeException( "strName", strName, Session.Current.Resources.GetString( "TeltaTro.Styles.BitmapSymbol.EmptyName" ) );
			// The size is rounded to a short first and checked afterward, so for example 0.4
			// rounds to 0 and is rejected, while 240.4 rounds to 240 and is accepted.
			short sSize = ConvertDoubleToShort(pointSize);
			if( !IsValidRange( sSize, 1, 240 ) ) throw new ArgumentOutOfRangeException( "pointSize", pointSize, null );
			
			// Only the low three bits may be set, so the valid values are 0 to 7.
			if( !IsValidBitmapSymbolStyle( style ) )	throw new ArgumentOutOfRangeException( "style", style, null );
			
			_sym = new TeltaTro.StylesWrapper.mEffSymbol ( strName, (uint)style, color, sSize );
			if( _sym == null ) throw new OutOfMemoryException();
			SetApplyAll();
		}

		/// <summary>
		/// create a new point with the specified values. 
		/// The name is the necessary parameter. 
		/// The Style defaults to BitmapStyles.None
		/// Color defaults to Black
		/// Size defaults to 12
		/// </summary>
		public BitmapPointStyle( string strName ): this( strName, BitmapStyles.None, Color.Black, 12.0 )
		{
		}

		/// <summary>
		/// Checks whether the supplied string is valid BitmapPoint Style name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		bool IsValidBitmapSymbolName( string name )
		{
			if( name.Length > 0 ) return true;
			return false;
		}

		/// <summary>
		/// Checks whether the BitmapSymbol style is valid
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		bool IsValidBitmapSymbolStyle( BitmapStyles style )
		{
			if( (int)style < 0 )return false;
			// Rejects any bit above 7; for example 8 & ~7 = 8, which is greater than 0 and so
			// invalid.
			if( ( (int)style & ~7)  > 0 )return false;

			return true;
		}

		/// <summary>
		/// Internal constructor for creation of the object from the wrapped class
		/// </summary>
		/// <param name="sym"></param>
		internal BitmapPointStyle( TeltaTro.StylesWrapper.mEffSymbol sym )
		{
			// Wraps the given engine symbol without copying it, so changes are shared with whoever
			// else holds that object.
			_sym = sym;
			SetApplyAll();
		}

		/// <summary>
		/// Point color
		/// </summary>
		public override System.Drawing.Color Color
		{
			
			get { return _sym.Color(); }
			set  { _sym.Color( value ); OnChanged(); }
		}

		/// <summary>
		/// Point size
		/// </summary>
		public override double PointSize
		{
			get{ return _sym.PointSize(); }
			set
			{
				short sSize = ConvertDoubleToShort(value);
				// The setter applies the same 1 to 240 range check after rounding as the
				// constructor does.
				if( !IsValidRange( sSize, 1, 240 ) ) throw new ArgumentOutOfRangeException("PointSize", value, null );

				_sym.PointSize( sSize ); OnChanged();
			}
		}

		/// <summary>
		/// Returns which attributes are supplied with this Point style so that 
		/// they will only be applied to styles via ApplyStyle method.
		/// </summary>
		public override StyleAttributes.PointAttributes Attributes
		{
			get { return base.Attributes;}
			set
			{
				// Only the six bitmap-relevant flags are accepted; any other point flag, or a
				// negative value, throws.
				if( (int) value < 0 || ((int)value & ~(int)(StyleAttributes.PointAttributes.Color |
                                                       StyleAttributes.PointAttributes.Size |
                                                       StyleAttributes.PointAttributes.BitmapName |
                                                       StyleAttributes.PointAttributes.BitmapNativeSize |
                                                       StyleAttributes.PointAttributes.BitmapShowWhiteBackground |
                                                       StyleAttributes.PointAttributes.BitmapApplyColor)) > 0 )
					throw new ArgumentOutOfRangeException( "PointAttributes", value, null ) ;
				else
					base.Attributes = value;
			}
		}
		
		/// <summary>
		/// Check whether the specified attributes are supplied with the style.
		/// </summary>
		/// <param name="attributes"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public override bool CheckAttributes( StyleAttributes.PointAttributes attributes, bool status )
		{
			if( (int) attributes < 0 || ((int)attributes &
				~(int)(StyleAttributes.PointAttributes.Color |
                                                       StyleAttributes.PointAttributes.Size |
                                                       StyleAttributes.PointAttributes.BitmapName |
                                                       StyleAttributes.PointAttributes.BitmapNativeSize |
                                                       StyleAttributes.PointAttributes.BitmapShowWhiteBackground |
                                                       StyleAttributes.PointAttributes.BitmapApplyColor)) > 0 )
				throw new ArgumentOutOfRangeException( "PointAttributes", attributes, null ) ;
			

			// With status true, reports whether all the given flags are set; with false, whether
			// none of them are. An empty mask returns true in both cases.
			if( status == true )
				return ( (this.Attributes & attributes) == attributes );
			else 
				return ( ( this.Attributes & attributes) == 0 );
		}

		/// <summary>
		/// Name of the Point
		/// </summary>
		public string Name
		{
			get
			{
				string str = "";
				_sym.GetName( ref str );
				return str;
			}
			set{ _sym.SetName( value ); OnChanged(); }
		}

		/// <summary>
		/// Style of the Point
		/// </summary>
		private BitmapStyles Style
		{
			get{ return (BitmapStyles)_sym.Style(); }
		}

		/// <summary>
		/// Whether a point have to have a white background in it when drawing. When it is set to true white bkg is drawn
		/// </summary>
		public bool ShowWhiteBackground
		{
			get { return _sym.ShowBackground() ; }
			set { _sym.ShowBackground( value ); OnChanged();}
		}

		/// <summary>
		/// whether the color is to be applied to the point or leave it as it is
		/// </summary>
		public bool ApplyColor
		{
			get{ return _sym.ApplyColor() ; }
			set { _sym.ApplyColor( value ); OnChanged(); }
		}

		/// <summary>
		/// Whether to draw the point in its natural size or to apply the size to the point
		/// </summary>
		public bool NativeSize
		{
			get{ return _sym.NativeSize() ; }
			set { _sym.NativeSize( value ); OnChanged(); }
		}

		/// <summary>
		/// Make a copy of the current object and return it
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// The copy is built through the public constructor, so it revalidates the name, style
			// and size. NativeSize, ShowWhiteBackground and ApplyColor are copied afterward.
			return new BitmapPointStyle( this.Name, this.Style, this.Color, this.PointSize ) { StyleName = (string)this.StyleName.Clone(), Attributes = this.Attributes, NativeSize = this.NativeSize, ShowWhiteBackground = this.ShowWhiteBackground, ApplyColor = this.ApplyColor};
		}

		/// <summary>
		/// Returns string representation of the object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return base.ToString() + ": " + this.Name;
		}

		/// <summary>
		/// Returns string representation of object given a style string type.
		/// </summary>
		/// <param name="stringType"></param>
		/// <returns></returns>
		public override string ToString( StyleStringType stringType )
		{
			if( stringType == StyleStringType.MapBasic )
			{
				string str = "";
				_sym.SymbolToString(ref str);
				return str.Trim();
			}
			else if( stringType == StyleStringType.Verbose )
			{
				return base.ToString() + "\n"  +
					       string.Format("Name: {0}\nStyle: {1}\nColor: {2}\nPointSize: {3}\n",
					       this.Name, this.Style, this.Color, this.PointSize );
			}
			else
				return "";
		}

		/// <summary>
		/// Determines if the object is equal to this object.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if( !( obj is BitmapPointStyle ) ) return false;

			// Compares the wrapped symbol objects with ==, so the result depends on how the
			// wrapper type defines that operator.
			if( base.Equals( obj ) && this.GetInternal() == ((BitmapPointStyle)obj).GetInternal() )
					return true;

			return false;
		}

		/// <summary>
		/// Returns the hash code.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode()  ^ this.Color.GetHashCode() ^ this.Name.GetHashCode() ^ this.PointSize.GetHashCode() ^ this.Style.GetHashCode();
		}
		
		/// <summary>
		/// Apply properties applicabe between two point styles and left rest unchanged
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public override bool ApplyStyle( BasePointStyle style )
		{
			if ( style == null )throw new ArgumentNullException( "style" );

            bool bDone = false;

            bool oldBlockEvents = blockEvents;
            blockEvents = true;

            // A source whose Attributes is None changes nothing and returns false.
            if (style.Attributes != 0)
            {    
                // From another bitmap style all six flagged properties can be copied; from vector
                // and font point styles only color and size can be taken.
                if (style is BitmapPointStyle)
                {
                    BitmapPointStyle bsty = style as BitmapPointStyle;

                    if ((bsty.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = bsty.Color;
                        bDone = true;
                    }
                    if ((bsty.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        // Goes through the validating setter, so a source size that rounds outside
                        // 1 to 240 throws partway through, leaving blockEvents set to true.
                        this.PointSize = bsty.PointSize;
                        bDone = true;
                    }
                    if ((bsty.Attributes & StyleAttributes.PointAttributes.BitmapApplyColor) > 0)
                    {
                        this.ApplyColor = bsty.ApplyColor;
                        bDone = true;
                    }
                    if ((bsty.Attributes & StyleAttributes.PointAttributes.BitmapName) > 0)
                    {
                        this.Name = bsty.Name;
                        bDone = true;
                    }
                    if ((bsty.Attributes & StyleAttributes.PointAttributes.BitmapShowWhiteBackground) > 0)
                    {
                        this.ShowWhiteBackground = bsty.ShowWhiteBackground;
                        bDone = true;
                    }
                    if ((bsty.Attributes & StyleAttributes.PointAttributes.BitmapNativeSize) > 0)
                    {
                        this.NativeSize = bsty.NativeSize;
                        bDone = true;
                    }
                }
                else if (style is SimpleVectorPointStyle)
                {
                    SimpleVectorPointStyle vsty = style as SimpleVectorPointStyle;
                    if ((vsty.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = vsty.Color;
                        bDone = true;
                    }
                    if ((vsty.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        this.PointSize = vsty.PointSize;
                        bDone = true;
                    }
                }
                else if (style is FontPointStyle)
                {
                    FontPointStyle fsty = style as FontPointStyle;
                    if ((fsty.Attributes & StyleAttributes.PointAttributes.Color) > 0)
                    {
                        this.Color = fsty.Color;
                        bDone = true;
                    }
                    if ((fsty.Attributes & StyleAttributes.PointAttributes.Size) > 0)
                    {
                        this.PointSize = fsty.PointSize;
                        bDone = true;
                    }
                }
            }

			// Restore the caller's event state, then raise a single Changed only if something was
			// actually copied.
			blockEvents = oldBlockEvents;
			if( bDone )
				OnChanged();

			return bDone;
		}

        /// <summary>
		/// apply any possible attributes from this style to another
		/// </summary>
		public override void SetApplyAll()
		{
			// BitmapAll must stay within the mask checked by the Attributes setter, or this call
			// throws.
			this.Attributes = StyleAttributes.PointAttributes.BitmapAll;
		}

		/// <summary>
		/// Do not apply properties supplied with this style to any other style
		/// </summary>
		public override void SetApplyNone()
		{
			this.Attributes = StyleAttributes.PointAttributes.None;
		}

		/// <summary>
		/// check if this style applies all attributes
		/// </summary>
		/// <returns></returns>
		public override bool IsApplyAll
		{
			get
			{
				return this.Attributes == StyleAttributes.PointAttributes.BitmapAll;
			}
		}

		/// <summary>
		/// Checks if this stel applies any attributes to any other style
		/// </summary>
		/// <returns></returns>
		public override bool IsApplyNone
		{
			get
			{
				return this.Attributes == StyleAttributes.PointAttributes.None;
			}
		}
        protected override XmlElement StyleToXml()
        {
            return saver.SavePointStyle(this);
        }

        /// <summary>
        /// Tag under which the style is serialized
        /// </summary>
        protected override string SerializationTag
        {
            get
            {
                return _tagBitmapSymbolInnerXml;
            }
        }

        protected override Type Deserializer
        {
            get
            {
                return typeof(BitmapSymbolDeserializer);
            }
        }
    }
}
