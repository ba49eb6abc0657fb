using System;
using System.Drawing;
using System.Text;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{    
	/// <summary>
    /// The RasterStyle class encompasses styling options available to Raster Images.
    /// </summary>
    [Serializable]
    public class RasterStyle : Style, IApplyStyle
    {
        private bool _greyscale;
        private bool _transparent;
        private Color _transparentcolor;
        private int _alpha;
        private int _contrast;
        private int _brightness;
        const string _tagRasterStyleInnerXml = "RasterStyleInnerXml";

        /// <summary>
        /// Constructs a RasterStyle with default values.
        /// </summary>
        public RasterStyle()
            : this(false, false, Color.FromArgb(255, 0, 0, 0), 255, 50, 50)
        {
        }

        /// <summary>
        /// Sparse Attributes.
        /// </summary>
        protected StyleAttributes.ImageAttributes sparseAttributes = StyleAttributes.ImageAttributes.RasterAll;

        /// <summary>
        /// Constructs a RasterStyle
        /// </summary>
        /// <param name="grayscale">True for grayscale, false otherwise.</param>
        /// <param name="transparent">True for transparency</param>
        /// <param name="transparentcolor">Color to represent transparency</param>
        /// <param name="alpha">The level of transparency, ranges from 255 to 0</param>
        /// <param name="contrast">The amount of contrast</param>
        /// <param name="brightness">The amount of brightness</param>
        public RasterStyle(bool grayscale, bool transparent, Color transparentcolor, int alpha, int contrast, int brightness)
        {
            // Each assignment goes through its setter, so alpha, contrast and brightness are
            // range-checked and OnChanged fires six times. No handler can be attached yet during
            // construction.
            Grayscale = grayscale;
            Transparent = transparent;
            TransparentColor = transparentcolor;
            Alpha = alpha;
            Contrast = contrast;
            Brightness = brightness;
        }

        /// <summary>
        /// Copies the wrapper's values through the setters; an out-of-range value from the wrapper
        /// throws here.
        /// </summary>
        internal RasterStyle(mRasterStyle rasterStyle)
        {
            Grayscale = rasterStyle.GreyScale();
            Transparent = rasterStyle.Transparent();
            TransparentColor = rasterStyle.TransparentColor();
            Alpha = rasterStyle.Alpha();
            Contrast = rasterStyle.Contrast();
            Brightness = rasterStyle.Brightness();
        }
        
        /// <summary>
        /// Gets or sets whether the raster is displayed with colour or as a grayscale image.
        /// </summary>
        public bool Grayscale
        {
            get
            {
                return _greyscale;
            }
            set
            {
                _greyscale = value;
                OnChanged();
            }

        }

        /// <summary>
        /// Gets or sets whether transparency is enabled.
        /// </summary>
        public bool Transparent
        {
            get
            {
                return _transparent;
            }
            set
            {
                _transparent = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the transparency color.
        /// </summary>
        public Color TransparentColor
        {
            get
            {
                return _transparentcolor;
            }
            set
            {
                _transparentcolor = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the alpha value.
        /// </summary>
        public int Alpha
        {
            get 
            {
                return _alpha;
            }
            set
            {
                // Alpha must lie in 0 to 255 inclusive; the field is unchanged when the check
                // fails.
                if (value < 0 || value > 255) throw new ArgumentOutOfRangeException("Alpha", value, null);
                _alpha = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the contrast value.
        /// </summary>
        public int Contrast
        {
            get 
            {
                return _contrast;
            }
            set
            {
                // Contrast and Brightness share the range 0 to 100 inclusive.
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Contrast", value, null);
                _contrast = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the brightness value.
        /// </summary>
        public int Brightness
        {
            get 
            {
                return _brightness;
            }
            set
            {
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Brightness", value, null);
                _brightness = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Defines image attribute information.
        /// </summary>
        public virtual StyleAttributes.ImageAttributes Attributes
        {
            get { return sparseAttributes; }
            set
            {
                // Only RasterAll bits (0x3F) are allowed; grid-only bits such as Hillshade (0x100)
                // are rejected here.
                if ((value < 0) || ((value & ~StyleAttributes.ImageAttributes.RasterAll) > 0))
                {
                    throw new ArgumentOutOfRangeException("ImageAttributes", value, null);
                }
                sparseAttributes = value;
            }
        }

        /// <summary>
        /// Tests if the selected attributes in an application is turned on or off.
        /// </summary>
        /// <overloads>
        /// Tests the attributes of this <B>RasterStyle</B>.
        /// </overloads>
        /// <param name="attributes">Selected attributes to test</param>
        /// <returns>true if all of the selected attributes are enabled, false otherwise.</returns>
        public virtual bool CheckAttributes(StyleAttributes.ImageAttributes attributes)
        {
            return CheckAttributes(attributes, true);
        }

        /// <overloads>
        /// Tests the attributes of this <B>RasterStyle</B>.
        /// </overloads>
        /// <param name="attributes">Selected attributes to test</param>
        /// <param name="status">whether or not to test if the selected attribute is turned on or off.</param>
        /// <returns>true if <B>status</B> is set to true, tests if all of the selected attributes are 
        /// enabled, otherwise, if status is false, test if all the selected attributes are disabled</returns>
        public virtual bool CheckAttributes(StyleAttributes.ImageAttributes attributes, bool status)
        {
            if ((attributes < 0) || ((attributes & ~StyleAttributes.ImageAttributes.RasterAll) > 0))
            {
                throw new ArgumentOutOfRangeException("ImageAttributes", attributes, null);
            }
            if (status)
            {
                return ((Attributes & attributes) == attributes);
            }
            return ((Attributes & attributes) == 0);
        }

        /// <summary>
        /// Returns a deep copy of this style.
        /// </summary>
        /// <returns>A deep copy of this style.</returns>
        public override Object Clone()
        {
            var style = new RasterStyle(Grayscale, Transparent, TransparentColor, Alpha, Contrast, Brightness);
            style.StyleName = (string)StyleName.Clone();
            style.Attributes = Attributes;
            return style;
        }

        /// <summary>
        /// Returns the hash code for this Style.
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Alpha, contrast and brightness are XORed in directly, so distinct value sets can
            // collide; with equal contrast and brightness those two cancel.
            return base.GetHashCode() ^ _greyscale.GetHashCode() ^ _transparent.GetHashCode() ^ _transparentcolor.GetHashCode() ^ _alpha ^ _contrast ^ _brightness;
        }

        /// <overloads>
        /// Returns an indication as to the equality of this Style and the Object specified.
        /// </overloads>
        /// <summary>
        /// Returns an indication as to the equality of this <see cref="RasterStyle"/> and the Object specified.
        /// </summary>
        /// <param name="obj">Object that is to be tested for equality against this <see cref="RasterStyle"/>.</param>
        /// <returns>true if obj is an instance of Style and has the same applied values as this <see cref="RasterStyle"/>, otherwise false</returns>
        public override Boolean Equals(Object obj)
        {
            var style = obj as RasterStyle;
            if (style == null)
            {
                return false;
            }
            // The base check compares StyleName first, so equal settings under different names are
            // unequal.
            if (!base.Equals(style))
            {
                return false;
            }
            if ((Alpha != style.Alpha) || (Brightness != style.Brightness) || (Contrast != style.Contrast) ||
                (Grayscale != style.Grayscale) || (Transparent != style.Transparent) || (TransparentColor != style.TransparentColor))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a string that represents the current Object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var strMsg = new StringBuilder(base.ToString());
            if (Transparent == true)
            {
                strMsg.Append(": " + String.Format("TransparentColor = {0}", _transparentcolor));
            }
            else
            {
                // Looks up a localized resource from the current session, so it requires an active
                // session.
                strMsg.Append(": " + Session.Current.Resources.GetString("TeltaTro.Styles.Raster.NotTransparent"));
            }
            return strMsg.ToString();
        }

        /// <summary>
        /// String representation of this Style.
        /// </summary>
        /// <param name="stringType">Type of string representation.</param>
        /// <returns>string</returns>
        public override string ToString(StyleStringType stringType)
        {
            switch (stringType)
            {
                case StyleStringType.Verbose:
                    return base.ToString() + "\n" + String.Format("Brightness: {0}\nContrast: {1}\nGreyscale: {2}\nTransparent: {3}\nTransparentColor: {4}\nAlpha: {5}\n", _brightness, _contrast, _greyscale, _transparent, _transparentcolor, _alpha);
                default:
                    return "";
            }

        }

        /// <summary>
        /// Changes specified attributes in this <see cref="RasterStyle"/> to match the <see cref="RasterStyle"/> defined in the <paramref name="style"/> parameter.
        /// </summary>
        /// <param name="style">The <see cref="RasterStyle"/> from which to acquire all applyable attributes from. </param>
        /// <returns>true if any changes were made, false otherwise.</returns>
        public bool ApplyStyle(RasterStyle style)
        {
            // The cast adds nothing; this is a plain null check.
            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            var styleChange = false;
            var initialState = this.blockEvents;
            this.blockEvents = true;
            if (style.Attributes != StyleAttributes.ImageAttributes.None)
            {
                // A flag counts as a change even when the copied value is the same. The source's
                // flags select the properties, and each setter still range-checks.
                if ((style.Attributes & StyleAttributes.ImageAttributes.Grayscale) > 0)
                {
                    Grayscale = style.Grayscale;
                    styleChange = true;
                }

                if ((style.Attributes & StyleAttributes.ImageAttributes.Transparent) > 0)
                {
                    Transparent = style.Transparent;
                    styleChange = true;
                }

                if ((style.Attributes & StyleAttributes.ImageAttributes.TransparentColor) > 0)
                {
                    TransparentColor = style.TransparentColor;
                    styleChange = true;
                }

                if ((style.Attributes & StyleAttributes.ImageAttributes.Alpha) > 0)
                {
                    Alpha = style.Alpha;
                    styleChange = true;
                }

                if ((style.Attributes & StyleAttributes.ImageAttributes.Contrast) > 0)
                {
                    Contrast = style.Contrast;
                    styleChange = true;
                }

                if ((style.Attributes & StyleAttributes.ImageAttributes.Brightness) > 0)
                {
                    Brightness = style.Brightness;
                    styleChange = true;
                }
            }
            // Restores the caller's blocking state before raising one combined change event.
            this.blockEvents = initialState;
            if (styleChange)
            {
                OnChanged();
            }
            return styleChange;
        }

        /// <summary>
        /// Changes all applyable attributes to true.
        /// </summary>
        public virtual void SetApplyAll()
        {
            Attributes = StyleAttributes.ImageAttributes.RasterAll;
        }

        /// <summary>
        /// Changes all applyable attributes to false.
        /// </summary>
        public virtual void SetApplyNone()
        {
            Attributes = StyleAttributes.ImageAttributes.None;
        }

        /// <summary>
        /// Returns true when all applyable attributes are true.
        /// </summary>
        public virtual bool IsApplyAll
        {
            get { return Attributes == StyleAttributes.ImageAttributes.RasterAll; }
        }

        /// <summary>
        /// Returns true when all applyable attributes are false.
        /// </summary>
        public virtual bool IsApplyNone
        {
            get { return Attributes == StyleAttributes.ImageAttributes.None; }
        }

        /// <summary>
        /// Returns a XmlElement, an element in XmlDocument created by the WorkSpacePersistence.
        /// </summary>
        /// <returns></returns>
        protected override XmlElement StyleToXml()
        {
            return saver.SaveRasterStyle(this);
        }

        protected override string SerializationTag
        {
            get { return _tagRasterStyleInnerXml; }
        }

        protected override Type Deserializer
        {
            get { return typeof(RasterStyleDeserializer); }
        }
    }


    [Serializable]
    internal sealed class RasterStyleDeserializer : StyleDeserializer
    {
        const string _tagRasterStyleInnerXml = "RasterStyleInnerXml";

        private RasterStyleDeserializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, _tagRasterStyleInnerXml)
        {
            // With no stored element, a default raster style with all apply flags cleared is
            // produced.
            if (_elStyle != null)
            {
                _style = _loader.LoadRasterStyle(_elStyle);
            }
            else
            {
                _style = new RasterStyle();
                ((RasterStyle)_style).Attributes = StyleAttributes.ImageAttributes.None;
            }
        }
    }
}
