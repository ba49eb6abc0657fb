using System;
using System.Drawing;
using System.Security.Permissions;

using TeltaTro.Engine;

namespace TeltaTro.Styles
{
	/// <summary>
	/// Simple fill: a pattern number from 0 to 255, fore and back colors, and transparency, all
	/// held in a wrapped engine brush.
	/// </summary>
	[Serializable]
	public sealed class SimpleInterior : BaseInterior 
	{		
		/// <summary>
		/// Minimum bitmap pattern value
		/// </summary>
		public const int MinFillPattern = 0;
		/// <summary>
		/// Maximum bitmap pattern value
		/// </summary>
		public const int MaxFillPattern = 255;
		
		private TeltaTro.StylesWrapper.mBrush _brush;
		
		internal TeltaTro.StylesWrapper.mBrush GetInternal()
		{
			return _brush;
		}
		
		/// <summary>
		/// Replaces the brush without raising Changed and without a null check.
		/// </summary>
		internal void SetBrush( TeltaTro.StylesWrapper.mBrush brush )
		{
			_brush = brush;
		}

		
		/// <summary>
		/// New instances apply every attribute until they are narrowed down.
		/// </summary>
		private StyleAttributes.InteriorAttributes _sparseAttributes = StyleAttributes.InteriorAttributes.SimpleInteriorAll;

		/// <summary>
		/// Defines an instance with black fill
		/// </summary>
		public SimpleInterior()
		{
			_brush = new TeltaTro.StylesWrapper.mBrush();
			// Never true, since new either returns an object or throws.
			if( _brush == null ) throw new OutOfMemoryException();
		}

		/// <summary>
		/// Defines an instance with the specified pattern,fore and background colors
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		/// <param name="transparent"></param>
		public SimpleInterior( int pattern, Color foreColor, Color backColor, bool transparent )
		{
			if( !IsValidRange( pattern, MinFillPattern, MaxFillPattern ) )
				throw new ArgumentOutOfRangeException( "pattern", pattern, null );
			
			_brush = new TeltaTro.StylesWrapper.mBrush( pattern, foreColor, backColor, transparent );
			if( _brush == null ) throw new OutOfMemoryException();
		}

		/// <summary>
		/// Defines an instance with the specified pattern,fore and background colors
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		public SimpleInterior( int pattern, Color foreColor, Color backColor ) : this( pattern, foreColor, backColor, false )
		{
		}

		/// <summary>
		/// Defines an instance with the specified pattern,fore color and a wite background color
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="foreColor"></param>
		public SimpleInterior( int pattern, Color foreColor ) : this( pattern, foreColor, Color.White )
		{
		}

		/// <summary>
		/// Defines an instance with the specified pattern, a black fore color and adds
		/// a wite background color
		/// </summary>
		/// <param name="pattern"></param>
		public SimpleInterior( int pattern ) : this( pattern, Color.Black )
		{
		}

		/// <summary>
		/// For internal use
		/// </summary>
		/// <param name="brush"></param>
		internal SimpleInterior( TeltaTro.StylesWrapper.mBrush brush )
		{
			// Takes the engine brush by reference; a null brush is accepted here and fails on
			// first property access.
			_brush = brush;
		}

		/// <summary>
		/// Gets or sets fill pattern for this instance
		/// </summary>
		public int Pattern
		{
			get
			{
				return _brush.Pattern();
			}
			set
			{
				if( !IsValidRange( value, MinFillPattern, MaxFillPattern ) )
					throw new ArgumentOutOfRangeException( "Pattern", value, null );
				_brush.Pattern( value);
				OnChanged(); 
			}
		}

		/// <summary>
		/// Gets or sets fill foreground color for this instance
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return _brush.ForeColor();
			}
			set
            {
				_brush.ForeColor( value );
				OnChanged(); 
			}
		}
		/// <summary>
		/// Gets or sets fill background color for this instance
		/// </summary>
		public Color BackColor
		{
			get
			{
				return _brush.BackColor();
			}
			set
            {
				_brush.BackColor( value );
				OnChanged(); 
			}
		}

		/// <summary>
		/// Gets or sets transparency for this instance
		/// </summary>
		public bool Transparent
		{
			get
			{
				return _brush.Transparent();
			}
			set
            {
				_brush.Transparent( value );
				OnChanged(); 
			}
		}

		/// <summary>
		/// gets or sets applicable attributes
		/// </summary>
		public override StyleAttributes.InteriorAttributes Attributes
		{
			get{ return _sparseAttributes; }
			set
			{
				// Rejects negative values and any flag outside SimpleInteriorAll.
				if( (int)value < 0 || ((int)value & ~(int)StyleAttributes.InteriorAttributes.SimpleInteriorAll) > 0 )
					throw new ArgumentOutOfRangeException( "InteriorAttributes", value, null ) ;
				_sparseAttributes = value; 
			}
		}

		/// <summary>
		/// check if the supplied atttributes apply for this style
		/// </summary>
		/// <param name="attributes">atteibute to check</param>
		/// <param name="status">true or false</param>
		/// <returns> true if the attributes are currenlty set for the style</returns>
		public override bool CheckAttributes( StyleAttributes.InteriorAttributes attributes, bool status )
		{
			if( (int) attributes < 0 || ((int)attributes &~ (int)StyleAttributes.InteriorAttributes.SimpleInteriorAll) > 0 )
				throw new ArgumentOutOfRangeException( "InteriorAttributes", attributes, null ) ;

			if( status == true )
				return ( ( Attributes & attributes) == attributes );
			else 
				return ( ( Attributes & attributes) == 0 );
		}

		/// <summary>
		/// Create a copy of the this instnce
		/// </summary>
		/// <returns>copy of this instance</returns>
		public override object Clone()
		{
			// Attributes are copied as well, so the clone applies the same subset of properties as
			// the original.
			return new SimpleInterior( this.Pattern, this.ForeColor, this.BackColor, this.Transparent ) { StyleName=(string)this.StyleName.Clone(), Attributes = this.Attributes};
		}

		/// <summary>
		/// Create a string representation of this object
		/// </summary>
		/// <returns>string that represents this instance</returns>
		public override string ToString()
		{
			return base.ToString()  + ": "+
							string.Format("Pattern = {0}", this.Pattern);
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
				_brush.BrushToString( ref str );
				return str.Trim();
			}
			else if( stringType == StyleStringType.Verbose )
			{
				return base.ToString() + "\n"  +
					string.Format("Pattern: {0}\nForeColor: {1}\nBackColor: {2}\nTransparent: {3}\n",
					this.Pattern, this.ForeColor, this.BackColor, this.Transparent );
			}
			else
				return "";
		}

		/// <summary>
		/// Determines whether the object supplied and this object are identical in every respect
		/// </summary>
		/// <param name="obj">object to compare with</param>
		/// <returns>true is they are identical and false otherwise</returns>
		public override bool Equals(object obj)
		{
			if( !( obj is SimpleInterior ) ) return false;

			// Compares the wrapped brushes with ==; the result depends on how the wrapper type
			// defines that operator.
			if( base.Equals( obj ) && this.GetInternal() == ((SimpleInterior)obj).GetInternal() )
						return true;

			return false;
		}
        /// <summary>
		/// Returns a hashcode that can be used as key
		/// </summary>
		/// <returns>hash code that is supposed to be unique for all objects</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode()  ^ this.BackColor.GetHashCode() ^ this.ForeColor.GetHashCode()
				^ this.Pattern.GetHashCode() ^ this.Transparent.GetHashCode();
		}

		/// <summary>
		/// apply any possible style properties to this instance, ignoring not applicbale properties
		/// </summary>
		/// <param name="style">style to apply from</param>
		/// <returns>true if a property from the supplied style is accepted for application</returns>
		public override bool ApplyStyle( BaseInterior style )
		{
			if ( style == null )throw new ArgumentNullException( "style" );
			
			bool bDone = false;

			bool oldBlockEvents = blockEvents;
			blockEvents = true;

			// A non-simple source interior changes nothing and returns false.
			if( style is SimpleInterior )
			{
				SimpleInterior si = style as SimpleInterior;

				if( si.IsApplyNone == false ) // there are some styles to apply
				{
					if( ( (int)si.Attributes & (int)StyleAttributes.InteriorAttributes.BackColor ) > 0 )
					{
						this.BackColor = si.BackColor;
						bDone = true;
					}
					if( ( (int)si.Attributes & (int)StyleAttributes.InteriorAttributes.ForeColor ) > 0 )
					{
						this.ForeColor = si.ForeColor;
						bDone = true;
					}
					if( ( (int)si.Attributes & (int)StyleAttributes.InteriorAttributes.Pattern ) > 0 )
					{
						// The pattern setter revalidates the 0 to 255 range; if it throws,
						// blockEvents is left set to true.
						this.Pattern = si.Pattern;
						bDone = true;
					}
					if( ( (int)si.Attributes & (int)StyleAttributes.InteriorAttributes.Transparent ) > 0 )
					{
						this.Transparent = si.Transparent;
						bDone = true;
					}
				}
			}
			blockEvents = oldBlockEvents;
			if( bDone )
				OnChanged();

			return bDone;	
		}

		/// <summary>
		/// apply any possible attributes from this style to another
		/// </summary>
		public  override void SetApplyAll()
		{
			this.Attributes = StyleAttributes.InteriorAttributes.SimpleInteriorAll;
		}
		
		/// <summary>
		/// Do not apply the attributes of this style on anyother styles
		/// </summary>
		public override void SetApplyNone()
		{
			this.Attributes = StyleAttributes.InteriorAttributes.None;
		}
		
		/// <summary>
		/// check if this instance applies all the attributes to other instances
		/// </summary>
		/// <returns>true if all of the properties will be applied</returns>
		public override bool IsApplyAll
		{
			get
			{
				return this.Attributes == StyleAttributes.InteriorAttributes.SimpleInteriorAll;
			}
		}
		
		/// <summary>
		/// check if this instance applies no attributes to other instances
		/// </summary>
		/// <returns>true if none of the properties will be applied</returns>
		public override bool IsApplyNone
		{
			get
			{
				return this.Attributes == StyleAttributes.InteriorAttributes.None;
			}
		}
	}
}
