using System;
using TeltaTro.Engine;
using TeltaTro.StylesWrapper;
using System.Xml;

namespace TeltaTro.Styles
{
    /// <summary>
    ///	The Style base class defines properties common to all styles.
    /// </summary>
    /// <remarks>
    ///	<p>A <i>Style</i> is a collection of attributes that control the appearance 
    ///	of map objects.</p>
    ///</remarks>
    ///	<seealso cref="BaseLineStyle">LineStyle</seealso>
    ///	<seealso cref="SimpleInterior">SimpleInterior</seealso>
    ///	<seealso cref="Font">Font</seealso>
    public abstract class Style : ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// While true, OnChanged raises nothing. ApplyStyle sets it to batch several property
        /// changes into one event.
        /// </summary>
        internal bool blockEvents;        

        private string _styleName = "TeltaTro Style object";
        private event EventHandler _changedEvent;
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Created lazily in GetObjectData. Derived StyleToXml implementations call it, so it must
        /// be set before StyleToXml runs.
        /// </summary>
        protected TeltaTro.Persistence.WorkSpacePersistence saver;

        private string _tagStyleParent = "StyleParent";
        private string _tagNamedStyleRef = "NamedStyleRef";

        protected internal string StyleName
        {
            get { return _styleName; }
            set { _styleName = value; }
        }
        protected abstract XmlElement StyleToXml();

        protected abstract string SerializationTag
        {
            get;
        }

        protected abstract Type Deserializer
        {
            get;
        }

        /// <summary>
        /// Provides notification of a change in a style.
        /// </summary>
        /// <seealso cref="StyleOverride.Changed">StyleOverride.Changed</seealso>
        /// <seealso cref="Theme.Changed">Theme.Changed</seealso>
        public event EventHandler Changed
        {
            add
            {
                _changedEvent += value;
            }
            remove 
            {
                _changedEvent -= value;
            }
        }

        internal void OnChildChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        internal void OnChanged()
        {
            // Events are dropped while blocked, not queued.
            if (blockEvents) return;
#pragma warning disable  618, 612
            if (_changedEvent != null)
            {
                EventArgs e = new EventArgs();
                _changedEvent(this, e);
            }
#pragma warning restore
        }

        /// <summary>
        /// Returns a deep copy of this style.
        /// </summary>
        public virtual Object Clone()
        {
            // Base implementation returns null; derived styles override it to produce a copy.
            return null;
        }

        /// <summary>
        /// Returns true if both instances reference the same Style object, false otherwise.
        /// </summary>
        /// <param name="lhs">Left hand side</param>
        /// <param name="rhs">Right hand side</param>
        /// <overloads>
        /// Static equality test.
        /// </overloads>
        public static bool operator ==(Style lhs, Style rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            // Dispatches to the virtual Equals, so derived comparisons apply even through a
            // Style-typed reference.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Returns true if both instances reference different object, false otherwise.
        /// </summary>
        /// <param name="lhs">Left hand side</param>
        /// <param name="rhs">Right hand side</param>
        public static bool operator !=(Style lhs, Style rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Returns true if <i>this</i> and <i>obj</i> refer to the same object.
        /// </summary>
        /// <param name="obj">Object being compared.</param>
        /// <overloads>
        /// Instance equality test.
        /// </overloads>
        public override Boolean Equals(Object obj)
        {
            // Compares the name only, so any two styles of different types with the same StyleName
            // are equal at this level.
            var style = obj as Style;
            if(style == null ) return false;
            // We only want to check the primary key (StyleName) for equality
            return (this._styleName == style._styleName);
        }

        /// <summary>
        /// Returns the hashcode for this Style.
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            // Throws if StyleName was set to null.
            return _styleName.GetHashCode();
        }

        /// <summary>
        /// Returns string representation of this style
        /// </summary>
        /// <param name="stringType">Enum describing style string type</param>
        /// <returns>string verbose representation of the style</returns>
        public virtual string ToString(StyleStringType stringType)
        {
            return base.ToString();
        }

        /// <summary>
        /// Accepts the bounds in either order and swaps them when reversed; both ends are
        /// inclusive.
        /// </summary>
        protected internal bool IsValidRange(long lVal, long lMinVal, long lMaxVal)
        {
            if (lMinVal > lMaxVal)
            {
                long t = lMinVal;
                lMinVal = lMaxVal;
                lMaxVal = t;
            }
            if ((lVal >= lMinVal) & (lVal <= lMaxVal))
                return true;

            return false;
        }

        #region ISerializable Members
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The saver must write into the same document that creates the parent element below,
            // or AppendChild would fail across documents.
            if (_xmlDoc == null)
                _xmlDoc = new XmlDocument();
            if (saver == null)
            {
                // The saver and document are reused on later calls, so elements accumulate in the
                // same document.
                saver = new TeltaTro.Persistence.WorkSpacePersistence(true);

                //Initialize the WorkSpacePersistence with a new xmlDocument to insure that WorkSpacePersistence.WorkSpaceDoc.xmlDocument will never null.
                saver.WorkSpaceDoc = _xmlDoc;
            }
            XmlElement xmlStyle = StyleToXml();

            XmlElement styleParent = _xmlDoc.CreateElement(_tagStyleParent);
            if (xmlStyle != null)
            {
                // A named-style reference cannot be serialized on its own, so this throws rather
                // than storing a reference that could not be resolved later.
                if (xmlStyle.LocalName.Equals(_tagNamedStyleRef))
                    throw new InvalidOperationException("NamedResource found in Serialization");
                styleParent.AppendChild(xmlStyle);
            }
            // Only the inner XML is stored, under a type-specific tag; a null style element stores
            // an empty string, which the deserializer turns into a default style.
            info.AddValue(SerializationTag, styleParent.InnerXml);
            // Redirects deserialization to the matching deserializer type, whose GetRealObject
            // returns the rebuilt style.
            info.SetType(Deserializer);
        }
        #endregion
    }

    internal abstract class StyleDeserializer: System.Runtime.Serialization.IObjectReference, System.Runtime.Serialization.ISerializable
    {
        private string _tagStyleParent = "StyleParent";
        protected TeltaTro.Persistence.WorkSpaceLoader _loader;
        protected XmlElement _elStyle;
        protected Style _style;

        /// <summary>
        /// Reads the style XML stored under the given tag.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="serializationTag">String used to identify the object type</param>
        public StyleDeserializer(
              System.Runtime.Serialization.SerializationInfo info, string serializationTag)
        {
            // The tag must match the one Style.GetObjectData wrote for the same type, or GetValue
            // throws.
            string styleInnerXml = (string)info.GetValue(serializationTag, typeof(string));
            if (_loader == null)
                _loader = new TeltaTro.Persistence.WorkSpaceLoader();
            // The wrapper is created in the loader's workspace namespace so that the inner XML
            // parses against it.
            System.Xml.XmlElement parent = _loader.WorkSpaceDoc.CreateElement(_tagStyleParent, TeltaTro.Persistence.WorkSpaceTags.nsMXPString);
            parent.InnerXml = styleInnerXml;
            // The first child is null for empty inner XML; derived constructors then fall back to
            // defaults. A leading non-element node would make this cast throw.
            _elStyle = (System.Xml.XmlElement)parent.FirstChild;
        }

        /// <summary>
        /// Deserialization substitutes the rebuilt style for this object.
        /// </summary>
        public object GetRealObject(System.Runtime.Serialization.StreamingContext context)
        {
            return _style;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
    }
		
    public class StyleAttributes
    {
        public StyleAttributes()
        {
        }
        /// <summary>
        /// Defines the font attribute information.
        /// </summary>
        /// <example>
        /// This example makes a font attribute set with only the foreground and background settings turned on.
        /// <code>
        /// StyleAttributes.FontAttributes fontAttr = StyleAttributes.FontAttributes.ForeColor | StyleAttributes.FontAttributes.BackColor;
        /// </code>
        /// </example>
        [FlagsAttribute]
        public enum FontAttributes
        {
            /// <summary>
            /// No font info.
            ///</summary>
            None = 0,
            /// <summary>
            /// Bold, normal, light.
            /// </summary>
            FontWeight = 0x01,
            /// <summary>
            /// Italic, Condensed, Expanded.
            /// </summary>
            FontFaceStyle = 0x02,
            /// <summary>
            /// Underline, strikethru.
            /// </summary>
            TextDecoration = 0x04,
            /// <summary>
            /// Shadow
            /// </summary>
            Shadow = 0x20,
            /// <summary>
            /// Text effect.
            /// </summary>
            TextEffect = 0x100,
            /// <summary>
            /// Smallcaps, UC, LC.
            /// </summary>
            TextCase = 0x200,
            /// <summary>
            /// Double/single spacing.
            /// </summary>
            DblSpace = 0x400,
            /// <summary>
            /// Fonts size.
            /// </summary>
            Size = 0x800,
            /// <summary>
            /// Text Color.
            /// </summary>
            ForeColor = 0x1000,
            /// <summary>
            /// Background color (text).
            /// </summary>
            BackColor = 0x2000,
            /// <summary>
            /// AlienEncoding, CharacterSet, PitchandFamily.
            /// </summary>
            Name = 0x20000,
            /// <summary>
            /// Select all font attributes.
            /// </summary>
            All = 0x23F27,
            // Names the desktop controls (006) use.
            Color = ForeColor,
            Apply = All,
        }

        /// <summary>
        /// Defines info for the image attributes.
        /// </summary>
        [FlagsAttribute]
        public enum ImageAttributes
        {
            /// <summary>
            /// No image attribute settings.
            /// </summary>
            None = 0,
            /// <summary>
            /// BW or color?
            /// </summary>
            Grayscale = 0x01,
            /// <summary>
            /// Does the image have a transparent color set?
            /// </summary>
            Transparent = 0x02,
            /// <summary>
            /// RGB value used for transparent color if "Transparent" attribute is set.
            /// </summary>
            TransparentColor = 0x04,
            /// <summary>
            /// Transparency.
            /// </summary>
            Alpha = 0x08,
            /// <summary>
            /// Contrast of the image.
            /// </summary>
            Contrast = 0x10,
            /// <summary>
            /// Lightness or darkeness of the image.
            /// </summary>
            Brightness = 0x20,
            /// <summary>
            /// Select all raster attributes.
            /// </summary>
            RasterAll = 0x3F,
            /// <summary>
            /// Does the grid use shading?
            /// </summary>
            Hillshade = 0x100,
            /// <summary>
            /// Determines if the grid is using linear or stepped coloring.
            /// </summary>
            Inflections = 0x200,
            /// <summary>
            /// Does the grid have NULL pixels set to transparent?
            /// </summary>
            NullIsTransparent = 0x400,
            /// <summary>
            /// RGB value of the color used if "Transparent" attribute is set.
            /// </summary>
            NullColor = 0x800,
            /// <summary>
            /// Select all the grid attributes.
            /// </summary>
            GridAll = 0xF39,
        }

        /// <summary>
        /// Defines the interior attribute information.
        /// </summary>
        [FlagsAttribute]
        public enum InteriorAttributes
        {
            /// <summary>
            /// No fill attributes.
            /// </summary>
            None = 0,
            /// <summary>
            /// Fill pattern.
            /// </summary>
            Pattern = 0x01,
            /// <summary>
            /// Pattern foreground color.
            /// </summary>
            ForeColor = 0x02,
            /// <summary>
            /// Background area color.
            /// </summary>
            BackColor = 0x04,
            /// <summary>
            /// Is it transparent?
            /// </summary>
            Transparent = 0x08,
            /// <summary>
            /// Select all the fill attributes.
            /// </summary>
            SimpleInteriorAll = 0x0F,
            // Names the desktop controls (006) use.
            Color = ForeColor,
            ValidMask = SimpleInteriorAll,
        }

        /// <summary>
        /// Defines the line attribute information.
        /// </summary>
        [FlagsAttribute]
        public enum LineAttributes
        {
            /// <summary>
            /// No line attributes.
            /// </summary>
            None = 0,
            /// <summary>
            /// Line width.
            /// </summary>
            Width = 0x01,
            /// <summary>
            /// Line color.
            /// </summary>
            Color = 0x02,
            /// <summary>
            /// Line pattern.
            /// </summary>
            Pattern = 0x04,
            /// <summary>
            /// Line interleave?
            /// </summary>
            Interleaved = 0x08,
            /// <summary>
            /// Select all the line attributes.
            /// </summary>
            SimpleLineAll = 0x0F,
            // Names the desktop controls (006) use.
            All = SimpleLineAll,
            ValidMask = SimpleLineAll,
            // Names the script engine (061) uses.
            InterleavedPattern = Interleaved,
        }

        /// <summary>
        /// Defines the point attribute information.
        /// </summary>
        [Flags]
        public enum PointAttributes
        {
            /// <summary>
            /// No point attributes.
            /// </summary>
            None = 0,

            /// <summary>
            /// Point color.
            /// </summary>
            Color = 0x01,
            /// <summary>
            /// Point size.
            /// </summary>
            Size = 0x02,
            /// <summary>
            /// All point attributes.
            /// </summary>
            BaseAll = 0x03,

            /// <summary>
            /// Point vector code.
            /// </summary>
            VectorCode = 0x20,
            /// <summary>
            /// Select all for SimpleVector styles.
            /// </summary>
            SimpleVectorAll = 0x23,

            /// <summary>
            /// Name of the Bitmap.
            /// </summary>
            BitmapName = 0x100,
            /// <summary>
            /// Whether the white backgrounds are shown or has whitespace been turned transparent.
            /// </summary>
            BitmapShowWhiteBackground = 0x400,
            /// <summary>
            /// Whether to use the color settings item when drawing a bitmap.
            /// </summary>
            BitmapApplyColor = 0x800,
            /// <summary>
            /// Whether to use the Bitmaps native size or the defined size.
            /// </summary>
            BitmapNativeSize = 0x200,
            /// <summary>
            /// Select all for bitmap styles.
            /// </summary>
            BitmapAll = 0xF03,

            /// <summary>
            /// The Font item.
            /// </summary>
            Font = 0x1000,
            /// <summary>
            /// Rotation of the font.
            /// </summary>
            FontAngle = 0x2000,
            /// <summary>
            /// Font Character code.
            /// </summary>
            FontCode = 0x8000,
            /// <summary>
            /// Select all for font styles.
            /// </summary>
            FontAll = 0xB003,
            // Names the desktop controls (006) use.
            ApplyColor = Color,
            ApplySize = Size,
            // Names the script engine (061) uses.
            Type = VectorCode,
            CustomSymbol = BitmapName,
            CustomStyle = BitmapShowWhiteBackground | BitmapApplyColor | BitmapNativeSize,
            FontStyle = Font,
        }
    }
}
