using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.Models
{
    /// <summary>
    /// Represents Color Transform settings
    /// </summary>
    public class RasterTransform : IEquatable<RasterTransform>
    {
        /// <summary>
        /// Version refers to Sqlite .GHX entry format 
        /// </summary>
        public int GhxColorVersion { get; set; }
        /// <summary>
        /// Flag truly represents whether data transform settings are defined by User
        /// </summary>
        public bool IsUserDefinedMapping { get; set; }
        /// <summary>
        /// Returns Transform method by which pixel values are transformed <see cref="DataTransformMethodType"/>
        /// </summary>
        public DataTransformMethodType DataTransformMethod { get; set; }
        /// <summary>
        /// Band Pass related members
        /// </summary>
        private bool _isClipLimitsEnabled;
        /// <summary>
        /// Returns whether Band Pass is enabled
        /// </summary>
        public bool IsClipLimitsEnabled
        {
            get { return _isClipLimitsEnabled; }
            // Setting the value, even to false, marks clip limits as assigned; the flag tells an
            // explicit false apart from the default.
            set { _isClipLimitsEnabled = value; IsBandPassNotNull = true; }
        }

        /// <summary>
        ///  Returns Band Pass type <see cref="BreakType"/>
        /// </summary>
        public BreakType ClipLimitsDefinedIn { get; set; }
        /// <summary>
        /// Band Pass first value starting limit
        /// </summary>
        public double BP1 { get; set; }
        /// <summary>
        /// Band Pass second value end limit.
        /// </summary>
        public double BP2 { get; set; }
        /// <summary>
        /// Color Pallet related definitions.
        /// </summary>
        private string _paletteName;
        /// <summary>
        /// Returns ColorPalette Name <see cref="ColorPalette"/>
        /// </summary>
        /// <remarks>
        /// Even though other pallet information are stored pallet name is enough to identify 
        /// pallet definitions for a unique name.
        /// </remarks>
        public string PaletteName
        {
            get {
                return _paletteName;
            }
            // Assigning null still sets IsPaletteNameNotNull, so the flag records that an
            // assignment was made, not that a name exists.
            set { _paletteName = value; IsPaletteNameNotNull = true; }
        }
        /// <summary>
        /// Returns Null color definition
        /// </summary>
        public NullColor NullClr { get; set; }

        /// <summary>
        /// Returns whether pallet colors are flipped.
        /// </summary>
        private bool _isReverse;
        public bool IsReverse
        {
            get
            {
                return _isReverse;
            }
            set
            {
                // Like the other *NotNull flags, this only becomes true once the setter has run
                // and never goes back to false.
                _isReverse = value; IsReverseNotNull = true;
            }
        }
        /// <summary>
        /// Returns whether Band Pass colors are transparent.
        /// </summary>
        private bool _areClipLimitsTransparent;
        public bool AreClipLimitsTransparent
        {
            get { return _areClipLimitsTransparent; }
            set { _areClipLimitsTransparent = value; AreClipLimitsTransparentNotNull = true; }
        }

        /// <summary>
        /// Represent User selected Colors for varied values
        /// </summary>
        public UserDefinedColorOptions UserDefinedBreaks { get; set; }
        /// <summary>
        /// Graphical Representation Settings
        /// </summary>
        public HillShade HillShadeOptions { get; set; }
        /// <summary>
        /// Default constructor
        /// </summary>
        public RasterTransform()
        {
        }
        /// <summary>
        /// Flag for whether Pallet Name in this object
        /// structure is not default at the time of creation
        /// still to be used.
        /// </summary>
        /// <remarks>Flag by which pallet name can be applied 
        /// to target raster.
        /// </remarks>
        public bool IsPaletteNameNotNull { get; private set; }
        /// <summary>
        /// The NotNull flags are left out of Equals, so two transforms can be equal while differing
        /// in which settings were assigned.
        /// </summary>
        public bool IsBandPassNotNull { get; private set; }

        public bool IsReverseNotNull { get; private set; }

        public bool AreClipLimitsTransparentNotNull { get; private set; }
        public bool Equals(RasterTransform other)
        {

            // other, PaletteName, NullClr, HillShadeOptions and UserDefinedBreaks must all be
            // non-null here, otherwise a NullReferenceException is thrown. The NotNull flags are
            // not part of the comparison.
            return (GhxColorVersion.Equals(other.GhxColorVersion) &&
             IsUserDefinedMapping.Equals(other.IsUserDefinedMapping) &&
             DataTransformMethod.Equals(other.DataTransformMethod) &&
             IsClipLimitsEnabled.Equals(other.IsClipLimitsEnabled) &&
             ClipLimitsDefinedIn.Equals(other.ClipLimitsDefinedIn) &&
             BP1.Equals(other.BP1) &&
             BP2.Equals(other.BP2) &&
             PaletteName.Equals(other.PaletteName) &&
             NullClr.Equals(other.NullClr) &&
             IsReverse.Equals(other.IsReverse) &&
             AreClipLimitsTransparent.Equals(other.AreClipLimitsTransparent) &&
             HillShadeOptions.Equals(other.HillShadeOptions) &&
             UserDefinedBreaks.Equals(other.UserDefinedBreaks));
        }
    }

    [Serializable]
    public class UserDefinedColorOptions
    {
        public bool CanInterpolate { get; set; }
        /// <summary>
        /// Returns whether colors set will be RGB or from a pallete definitions
        /// </summary>
        public bool CanRGB { get; set; }
        public BreakType UserDefinedBreakType { get; set; }
        public string BreakOptionType { get; set; }
        public uint NumIntervals { get; set; }
        public List<ColorTable> UserdefinedBreakDetails { get; set; }

        /// <summary>
        /// BreakOptionType and UserdefinedBreakDetails must be non-null on this instance for the
        /// comparison to run.
        /// </summary>
        public override bool Equals(object obj)
        {
            UserDefinedColorOptions other = obj as UserDefinedColorOptions;
            if (other == null) return false;

            else return (CanInterpolate.Equals(other.CanInterpolate) &&
                CanRGB.Equals(other.CanRGB) &&
                BreakOptionType.Equals(other.BreakOptionType) &&
                NumIntervals.Equals(other.NumIntervals) &&
                UserDefinedBreakType.Equals(other.UserDefinedBreakType) &&
                UserdefinedBreakDetails.Matches(other.UserdefinedBreakDetails)
                );
        }

        public override int GetHashCode()
        {
            // Equals is overridden but the hash stays reference-based, so equal instances can hash
            // differently; do not use these as dictionary or set keys.
            return base.GetHashCode();
        }
    }

    public class HillShade
    {
        public bool IsHillShadeEnabled { get; set; }

        public double Azimuth { get; set; }

        public double Inclination { get; set; }

        public double Intensity { get; set; }

        public double Saturation { get; set; }

        public double Shadow { get; set; }

        public Highlight HighlightInfo { get; set; }

        public override bool Equals(object obj)
        {
            HillShade other = obj as HillShade;
            if (other == null) return false;
            return (IsHillShadeEnabled == other.IsHillShadeEnabled &&
                Azimuth == other.Azimuth &&
                Inclination == other.Inclination &&
                Intensity == other.Intensity &&
                Saturation == other.Saturation &&
                Shadow == other.Shadow &&
                HighlightInfo.Equals(other.HighlightInfo)
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [Serializable]
    public class Highlight
    {
        public bool IsHighlightEnabled { get; set; }

        public double Azimuth { get; set; }

        public double Inclination { get; set; }

        public double Intensity { get; set; }

        public override bool Equals(object obj)
        {
            Highlight other = obj as Highlight;
            if (other == null) return false;

            return (IsHighlightEnabled == other.IsHighlightEnabled &&
                Azimuth == other.Azimuth &&
                Inclination == other.Inclination &&
                Intensity == other.Intensity
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class ColorTable
    {
        private Color _color;
        private string _breakXmlValue;
        [XmlIgnore]
        public Color ColorValue
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// XML form of BreakValue; it is written out and, when read back from XML, restores
        /// BreakValue using the same en-US formatting.
        /// </summary>
        [XmlAttribute("value")]
        public string BreakXmlValue
        {
            get { return _breakXmlValue; }
            set { _breakXmlValue = value; _breakValue = double.Parse(value, CultureInfo.GetCultureInfo("en-US")); }
        }
        private double _breakValue;
        [XmlIgnore]
        public double BreakValue
        {
            get
            {
                return _breakValue;
            }
            // Formatting with en-US always puts a '.' decimal separator in the XML value, whatever
            // the current culture; 1234.5 is written as "1234.5".
            set { _breakValue = value; _breakXmlValue = value.ToString(CultureInfo.GetCultureInfo("en-US")); }
        }

        [XmlAttribute("r")]
        public byte R
        {
            get { return _color.R; }
            // Color is a struct held in a field, so changing a channel here updates _color in
            // place and ColorValue shows it at once.
            set { _color.R = value; }
        }
        [XmlAttribute("g")]
        public byte G
        {
            get { return _color.G; }
            set { _color.G = value; }
        }
        [XmlAttribute("b")]
        public byte B
        {
            get { return _color.B; }
            set { _color.B = value; }
        }
        [XmlAttribute("a")]
        public byte A
        {
            get { return _color.A; }
            set { _color.A = value; }
        }
        public override bool Equals(object obj)
        {
            ColorTable other = obj as ColorTable;

            if (other == null) return false;

            // BreakValue is compared as a double; it is not compared through its XML string.
            return (BreakValue.Equals(other.BreakValue) &&
                    R.Equals(other.R) &&
                    G.Equals(other.G) &&
                    B.Equals(other.B) &&
                    A.Equals(other.A)
                    );
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class AttributeEnvelop<T>
    {
        [XmlAttribute("value")]
        public T Value { get; set; }
    }

    public class PalletteInfo
    {
        [XmlAttribute("id")]
        public string Value { get; set; }
    }

    public class NullColor
    {
        private Color _color;
        [XmlIgnore]
        public Color ColorValue
        {
            get { return _color; }
            set { _color = value; }
        }
        public bool IsNullColorVisible { get; set; }
        [XmlAttribute("r")]
        public byte R
        {
            get { return _color.R; }
            set { _color.R = value; }
        }
        [XmlAttribute("g")]
        public byte G
        {
            get { return _color.G; }
            set { _color.G = value; }
        }
        [XmlAttribute("b")]
        public byte B
        {
            get { return _color.B; }
            set { _color.B = value; }
        }
        [XmlAttribute("a")]
        public byte A
        {
            get { return _color.A; }
            set { _color.A = value; }
        }
        public override bool Equals(object obj)
        {

            NullColor other = obj as NullColor;
            if (other == null) return false;

            else return (ColorValue.Equals(other.ColorValue)
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }


    public class Interpolate
    {
        [XmlAttribute("value")]
        public bool CanInterpolate { get; set; }
        [XmlAttribute("RGB")]
        public bool IsRgbSetting { get; set; }
    }
}
