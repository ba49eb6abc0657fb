using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using TeltaTro.Engine;
using MapWrap = TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// <summary>
	/// Specifies the parameters for a <see cref="Grid"/> rendering style object. This class cannot be inherited.
	/// </summary>
    /// <remarks>
    /// <para>Specifies how <see cref="Grid"/> tables should appear on a map. This style sets how to draw
    /// the cells of the grid based on the values of the grid and how to perform the color lookup for the 
    /// grid cells.  For a discussion of the possible color values for grid cells, see
    /// <see cref="Inflection"/>.</para>
    /// </remarks>
	[Serializable]
	public sealed class GridStyle : RasterStyle
	{
		/// <summary>
		/// Holds clones of the inflections supplied, never the caller's array or objects.
		/// </summary>
		private Inflection[] _inflections;
		private bool _nullistransparent;
		/// <summary>
		/// Mirrored into the raster style's transparent colour, so null cells and the raster
		/// transparency share one colour.
		/// </summary>
		private System.Drawing.Color _nullcolor;
		private bool _displayhillshade;

		#region Public Constructors (3)
		/// <summary>
		/// Constructor. Creates a new GridStyle with the Inflections member set to the specified value.
		/// </summary>
		/// <param name="inflections">A List of Inflection objects. 
		/// The array includes up to 255 inflection points.</param>
		/// <exception cref="ArgumentNullException">This exception is thrown if the parameter specified 
		/// is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown if the parameter specified 
		/// is out of range.</exception>
		/// <remarks>
		/// The color is drawn if the grid value falls on the inflection point.  If the grid value is between
		/// two inflection values, the color is interpolated.  If a grid value falls outside the 
		/// boundaries defined by the inflection array, the color selected is the value closest in value 
		/// to the endpoint.  For example, if you have the following inflection array: value: 0, color: blue and
		/// value: 13, color: green then: a grid value of 13 will be green; a grid value of 8 will be cyan; 
		/// a grid value of -10 will be blue (since -10 is below the minimum inflection value), and a grid value 
		/// of 156 will be yellow (since 156 is above the maximum inflection value). 
		/// </remarks>
		public GridStyle(Inflection[] inflections) :
			this(inflections, true, Color.FromArgb(0xFF, 0x00, 0x00, 0x00), true)
		{
		}
		
		/// <summary>
		/// Constructor. Creates a new GridStyle with specified inflection values.
		/// </summary>
		/// <param name="inflections">A List of Inflection objects. 
		/// The array includes up to 255 inflection points.</param>
		/// <param name="nullistransparent">A Boolean value specifying whether NULL values are to be displayed transparent or not.</param>
		/// <param name="nullcolor">A Color object specifying the color to be displayed for NULL grid values</param>
		/// <param name="displayhillshade">A Boolean value specifying whether Hillshade values are to be displayed or not. </param>
		/// <exception cref="ArgumentNullException">This exception is thrown if the parameter specified 
		/// is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">This exception is thrown if the parameter specified 
		/// is out of range.</exception>
		/// <remarks>
		/// The default value for the alpha is 255, the contrast is 50, and the brightness is 50.
		/// </remarks>
		public GridStyle(Inflection[] inflections, bool nullistransparent, System.Drawing.Color nullcolor, bool displayhillshade) :
			this(false, 0xff, 50, 50, inflections, nullistransparent, nullcolor, displayhillshade)
		{
		}

		/// <summary>
		/// Constructor. Creates a new GridStyle with the specified attribute values.
		/// </summary>
		/// <param name="grayscale">Whether to grayscale the color table</param>
		/// <param name="alpha">Alpha value for the table from 0 (completely transparent) 
		/// to 255 (completely opaque).</param>
		/// <param name="contrast">Contrast for the table from 0 (low contrast) to 
		/// 100 (high contrast)</param>
		/// <param name="brightness">Brightness from 0 (dark) to 100 (bright).</param>
		/// <param name="inflections">A List of Inflection objects. 
		/// The array includes up to 255 inflection points.</param>
		/// <param name="nullistransparent">A Boolean value specifying whether NULL values are to be displayed transparent or not.</param>
		/// <param name="nullcolor">A Color object specifying the color to be displayed for NULL grid values</param>
		/// <param name="displayhillshade">True if the hillshade is to be displayed. False if the hillshade is not to be displayed.</param>
		/// <exception cref="ArgumentNullException">This exception is thrown if the parameter specified 
		/// is null.</exception>
		/// <remarks>
		/// The color is drawn if the grid value falls on the inflection point.  If the grid value is between
		/// two inflection values, the color is interpolated.  If a grid value falls outside the 
		/// boundaries defined by the inflection array, the color selected is the value closest in value 
		/// to the endpoint.  For example, if you have the following inflection array: value: 0, color: blue and
		/// value: 13, color: green then: a grid value of 13 will be green; a grid value of 8 will be cyan; 
		/// a grid value of -10 will be blue (since -10 is below the minimum inflection value), and a grid value 
		/// of 156 will be yellow (since 156 is above the maximum inflection value). 
		/// </remarks>
		public GridStyle(bool grayscale, int alpha, int contrast, int brightness, Inflection[] inflections, bool 		nullistransparent , System.Drawing.Color nullcolor , bool displayhillshade):
			base(grayscale, nullistransparent , nullcolor, alpha, contrast, brightness)
		{
			// Inflections are set first; the null settings that follow also rewrite Transparent
			// and TransparentColor from the base constructor to the same values.
			Inflections = inflections;
			NullIsTransparent = nullistransparent ;
			NullColor = nullcolor;
			DisplayHillshade = displayhillshade;
			// Set last so the attribute mask is not left from earlier setters.
			SetApplyAll();
		}

		internal GridStyle(MapWrap.mGridStyle gridStyle, MapWrap.mRasterStyle rasterStyle)
		{
            Grayscale = rasterStyle.GreyScale();
            Transparent = rasterStyle.Transparent();
            // Round trip through a Win32 colour value drops the alpha part, so the stored
            // transparent colour is always fully opaque.
            int transparentColorValueConvert = System.Drawing.ColorTranslator.ToWin32(rasterStyle.TransparentColor());
            TransparentColor = System.Drawing.ColorTranslator.FromWin32(transparentColorValueConvert);
            Alpha = rasterStyle.Alpha();
            Contrast = rasterStyle.Contrast();
            Brightness = rasterStyle.Brightness();

            int numinflections = gridStyle.NumInflections();

            // Reads directly into the field without the 255 limit or change events applied by the
            // Inflections setter.
            _inflections = new Inflection[numinflections];

            for (int i = 0; i < numinflections; i++)
            {
                double inflValue;
                Color inflColor;

                inflValue = gridStyle.GetInflectionValue(i);
                inflColor = gridStyle.GetInflectionColor(i);
                _inflections[i] = new Inflection(inflValue, inflColor);
            }

            DisplayHillshade = gridStyle.DisplayHillshade();

            // Raster styles read from the engine always have null cells drawn transparent.
            NullIsTransparent = true; // NULL is always displayed as transparent from RasterStyle       
            // The null colour reuses the opaque transparent colour taken from the raster style.
            NullColor = System.Drawing.ColorTranslator.FromWin32(transparentColorValueConvert);
		}
		#endregion

        private void CopyInflections(Inflection[] inflections)
        {
            // Throws NullReferenceException on a null element, since each item is cloned.
            _inflections = new Inflection[inflections.Length];
            int iArrayIndex = 0;
            foreach (Inflection anInflection in inflections)
                _inflections[iArrayIndex++] = (Inflection)anInflection.Clone();
        }

		/// <summary>
		/// Gets or sets the set of inflection points used to define the color table for the Grid style object.
		/// </summary>
		/// <value>Inflection points. up to 255 inflections can be supplied.</value>
		/// <remarks>
		/// The color is drawn if the grid value falls on the inflection point.  If the grid value is between
		/// two inflection values, the color is interpolated.  If a grid value falls outside the 
		/// boundaries defined by the inflection array, the color selected is the value closest in value 
		/// to the endpoint.  For example, if you have the following inflection array: value: 0, color: blue and
		/// value: 13, color: green then: a grid value of 13 will be green; a grid value of 8 will be cyan; 
		/// a grid value of -10 will be blue (since -10 is below the minimum inflection value), and a grid value 
		/// of 156 will be yellow (since 156 is above the maximum inflection value). 
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is out of range.</exception>
		/// <exception cref="ArgumentNullException">This exception is thrown if the parameter specified 
		/// is null.</exception>
		public Inflection[] Inflections
		{
			get
			{
				return _inflections;
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException();
				// At most 255 inflections; an empty array is accepted.
				if (value.Length > 255)
					throw new ArgumentOutOfRangeException("Inflection", value.Length, TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.Grid.TooManyInflections"));
                // Copies the items so later edits to the caller's Inflection objects do not change
                // this style.
                CopyInflections(value);
				OnChanged();
			}
		}
		/// <summary>
		/// Gets or sets whether or not Hillshade is displayed for the Grid style object.
		/// </summary>
		/// <value>True displays the grid with hillshade enabled, False displays without hillshade. 
		/// Default is false.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if 
		/// the specified value is out of range.</exception>
		public bool DisplayHillshade
		{
			get
			{
				return _displayhillshade;
			}
			set
			{
				_displayhillshade = value;
				OnChanged();
			}

		}
		/// <summary>
		/// Gets or sets whether null values in the grid should be displayed transparent or not.
		/// </summary>
		/// <value>True displays grid null values transparent, False displays the null color. 
		/// Default is true.</value>
		public bool NullIsTransparent
		{
			get
			{
				return _nullistransparent;
			}
			set
			{
				_nullistransparent = value;
                // Null handling is kept in the base raster transparency; both setters push both
                // values so they never diverge.
                SetRasterStyleTransparency(_nullistransparent, _nullcolor);
                OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the display color associated with a Null value within the grid.
		/// </summary>
		/// <value>Null color. Read/Write.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if 
		/// the specified value is out of range.</exception>
		public System.Drawing.Color NullColor
		{
			get
			{
				return _nullcolor;
			}
			set
			{
				_nullcolor = value;
                SetRasterStyleTransparency(_nullistransparent, _nullcolor);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the combined style attributes to specify how this style is to apply to rasters.
		/// </summary>
		/// <value>Style attribute combination. Default is <see cref="StyleAttributes.ImageAttributes.GridAll"/>.</value>
		/// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
		/// is not valid for <see cref="StyleAttributes.ImageAttributes"/>.</exception>
		public override StyleAttributes.ImageAttributes Attributes
		{
			get
			{
				return this.sparseAttributes;
			}
			set
			{
                // Rejects negatives, and values with bits outside both the grid mask and the low
                // six raster bits; changing one mask needs the same change in CheckAttributes.
                if (((int)value < 0) || ((((int)value & -3898) > 0) && (((int)value & -64) > 0)))
					throw new ArgumentOutOfRangeException("ImageAttributes", value, null);
				sparseAttributes = value;
			}
		}

        /// <summary>
        /// Use to test whether a certain style setting is to be applied.
        /// </summary>
        /// <param name="attributes">One of the ApplyStyleAttributes enumeration to test.</param>
        /// <param name="status">true Checks whether the attribute is enabled. False otherwise.</param>
        /// <returns>true if the ApplyStyleAttributes are enabled. false otherwise.</returns>
        /// <exception cref="ArgumentOutOfRangeException">This exception will be thrown if the specified value 
        /// is not valid for <see cref="StyleAttributes.ImageAttributes"/>.</exception>
        public override bool CheckAttributes(StyleAttributes.ImageAttributes attributes, bool status)
        {
            if (((int)attributes < 0) || ((((int)attributes & -3898) > 0) && (((int)attributes & -64) > 0)))
                throw new ArgumentOutOfRangeException("ImageAttributes", attributes, null);

            // With status true every requested bit must be on; with status false every requested
            // bit must be off.
            if (status)
                return ((Attributes & attributes) == attributes);
            else
                return ((Attributes & attributes) == 0); //0 implies sparse attribute is off
        }

        private void SetRasterStyleTransparency(bool bTransparent, System.Drawing.Color nullcolor)
        {
            // The base setters are called with events blocked so a single Changed is raised by the
            // caller.
            bool bEvents = blockEvents;
			blockEvents = true;
            Transparent = bTransparent;
            TransparentColor = nullcolor;
			blockEvents = bEvents;
        }

		/// <summary>
		/// Returns a new style that is a copy of this style. 
		/// </summary>
		/// <returns>Copy of the GridStyle object</returns>
		public override object Clone()
		{
			// The constructor clones the inflections, so the copy does not share them.
			GridStyle newstyle = new GridStyle(
				this.Grayscale,
				this.Alpha,
				this.Contrast,
				this.Brightness,
				this.Inflections,
				this.NullIsTransparent,
				this.NullColor,
				this.DisplayHillshade);
			newstyle.StyleName = (string)this.StyleName.Clone();
			newstyle.Attributes = this.Attributes;
			// Copied after construction because the constructor sets Transparent from
			// NullIsTransparent, and the two can differ after later edits.
			newstyle.Transparent = this.Transparent;
			return newstyle;
		}

		/// <summary>
		/// Returns a hash value for a style based on the value of the style object.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^
				TeltaTro.Engine.Arrays.GetHashCode(Inflections) ^
				NullIsTransparent.GetHashCode() ^
				this.NullColor.GetHashCode() ^
				this.DisplayHillshade.GetHashCode();
		}

		///<summary>
		///Tests for equality between this and other objects.
		///</summary>
		///<param name="obj">The object to test for equality.</param>
		///<returns>True if the objects are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			GridStyle style = obj as GridStyle;
			if (style == null)
				return false;
			if (base.Equals(style) &&
				TeltaTro.Engine.Arrays.Equals(this.Inflections, style.Inflections) &&
				this.NullIsTransparent == style.NullIsTransparent &&
				this.NullColor == style.NullColor &&
				this.DisplayHillshade == style.DisplayHillshade)
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Returns the string representation of this style.
		/// </summary>
		/// <returns>String representation of this GridStyle.</returns>
		public override string ToString()
		{
			// The text is a resource format string, so a session must be current here.
			return GetType().FullName + ": " + String.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.Grid.InflectionCount", Inflections.Length));
		}

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <param name="stringType">The <see cref="StyleStringType"/> that represents the string returned. </param>
		/// <returns>A <c>string</c> representing this style.</returns>
		public override string ToString(StyleStringType stringType)
		{
			if (stringType == StyleStringType.Verbose)
			{
                StringBuilder buffer = new StringBuilder(base.ToString(stringType));
				buffer.Append(String.Format("Inflections:\n{0}NullIsTransparent: {1}\nNull Color: {2}\nDisplayHillshade: {3}\n",
					TeltaTro.Engine.Arrays.ToString(Inflections), _nullistransparent, _nullcolor, DisplayHillshade));
				return buffer.ToString();
			}
			return "";
		}


		/// <summary>
		/// Applies the specified grid style's sparse attributes to this object.
		/// </summary>
		/// <param name="style">The grid style whose sparse attributes are to be 
		/// applied to this object.</param>
		/// <returns>True if the grid style's sparse attribute values were applied to 
		/// this object; False if none of the attribute values from the 
		/// grid style were applied to this object.</returns>
		/// <exception cref="ArgumentNullException">This exception will be thrown if the 
		/// parameter specified is null.</exception>
		public bool ApplyStyle(GridStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");

			bool bChanged = false;
			bool bEvents = blockEvents;
			blockEvents = true;
			// An attribute set of None on the source applies nothing and returns false.
			if (style.Attributes != 0)
			{
				if ((style.Attributes & StyleAttributes.ImageAttributes.Grayscale) > 0)
				{
					this.Grayscale = style.Grayscale;
					bChanged = true;
				}
				// Transparent and TransparentColor are applied before the null settings, so when
				// both kinds are enabled the null settings overwrite them.
				if ((style.Attributes & StyleAttributes.ImageAttributes.Transparent) > 0)
				{
					this.Transparent = style.Transparent;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.TransparentColor) > 0)
				{
					this.TransparentColor = style.TransparentColor;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.Alpha) > 0)
				{
					this.Alpha = style.Alpha;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.Contrast) > 0)
				{
					this.Contrast = style.Contrast;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.Brightness) > 0)
				{
					this.Brightness = style.Brightness;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.Inflections) > 0)
				{
					// Goes through the setter, so the source's inflections are cloned, not shared.
					this.Inflections = style.Inflections;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.Hillshade) > 0)
				{
					this.DisplayHillshade = style.DisplayHillshade;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.NullIsTransparent) > 0)
				{
					this.NullIsTransparent = style.NullIsTransparent;
					bChanged = true;
				}
				if ((style.Attributes & StyleAttributes.ImageAttributes.NullColor) > 0)
				{
					this.NullColor = style.NullColor;
					bChanged = true;
				}
			}
			// Restored before the single Changed notification so it is not suppressed.
			blockEvents = bEvents;
			if (bChanged)
				OnChanged();
			return bChanged;
		}

		/// <summary>
		/// Sets the non-spare attribute indicators to all <see cref="StyleAttributes.ImageAttributes"/>.
		/// </summary>
		public override void SetApplyAll()
		{
			this.Attributes = StyleAttributes.ImageAttributes.GridAll;
		}

		/// <summary>
		/// Gets the <c>bool</c> value indicating
		/// whether the apply all style attributes are present.
		/// </summary>
		public override bool IsApplyAll
		{
			get
			{
				return (Attributes == StyleAttributes.ImageAttributes.GridAll);
			}
		}

		#region ISerializable

		/// <summary>
		/// Returns an XmlElement representation of this object.
		/// </summary>
		/// <returns>XmlElement of this GridStyle.</returns>
		protected override XmlElement StyleToXml()
		{
			return saver.SaveGridStyle(this);
		}

		/// <summary>
		/// The deserializer type must read the inner XML under this same tag.
		/// </summary>
		private const string _tagGridStyleInnerXml = "GridStyleInnerXml";

		/// <summary>
		/// Gets the serialization tag.
		/// </summary>
		protected override string SerializationTag
		{
			get { return _tagGridStyleInnerXml; }
		}    
        
        /// <summary>
		/// Gets the deserializer type.
		/// </summary>
		protected override System.Type Deserializer
		{
			get	{ return typeof(GridStyleDeserializer); }
		}
		#endregion
	}
}
