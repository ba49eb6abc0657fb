/*
 * Describes one color stretch setting so it can be stored as XML and compared with other stretches
 * or with a RasterTransform. Optional values are nullable, and each ShouldSerialize method lets
 * XmlSerializer leave out a member that is null or empty. Equality depends on the transform
 * method. Custom stretches are compared only by their break settings. The others are compared by
 * method and, when cutoffs are switched on, also by cutoff kind and bounds. The RasterTransform
 * overload first copies the transform into a temporary ColorStretchInfo and then runs the same
 * comparison.
 */
using System;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Represent an event of a users command to change a display band.
    /// This event is used to communicate between viewModels that both
    /// ITeltaTroViewModel's and, e.g. RasterColorChangeVM
    /// </summary>
    [Serializable()]
    public class ColorStretchInfo : IEquatable<ColorStretchInfo>, IEquatable<RasterTransform>
    {
        [XmlElement]
        public DataTransformMethodType DataTransformType { get; set; }
        [XmlElement(IsNullable = true)]
        public bool? IsApplyBandBass { get; set; }
        [XmlElement(IsNullable = true)]
        public BreakType? CutoffType { get; set; }
        [XmlElement(IsNullable = true)]
        public double? LowerValue { get; set; }
        [XmlElement(IsNullable = true)]
        public double? UpperValue { get; set; }
        [XmlElement(IsNullable = true)]
        public BreakType? UserDefinedBreakType { get; set; }
        /// <summary>
        /// Equals compares this against the literal "NaturalBreakN", which decides whether
        /// BreakInterval takes part in the comparison.
        /// </summary>
        public string UserDefinedBreakSubType { get; set; }
        [XmlElement(IsNullable = true)]
        public int? BreakInterval { get; set; }
        //It's used to define the current checked style in style preview menu
        public string IconPath { get; set; }
        public string DisplayText { get; set; }
        public string ToolTipText { get; set; }

        //Managing of interpolation for SRGB
        [XmlElement(IsNullable = true)]
        public bool? IsInterpolateColor { get; set; }

        /// <summary>
        /// XmlSerializer calls a public ShouldSerializeX method and skips member X when it returns
        /// false, so a null flag writes no element at all.
        /// </summary>
        public bool ShouldSerializeIsApplyBandBass()
        {
            return IsApplyBandBass != null;
        }

        public bool ShouldSerializeCutoffType()
        {
            return CutoffType != null;
        }

        public bool ShouldSerializeLowerValue()
        {
            return LowerValue != null;
        }

        public bool ShouldSerializeUpperValue()
        {
            return UpperValue != null;
        }

        public bool ShouldSerializeUserDefinedBreakType()
        {
            return UserDefinedBreakType != null;
        }

        /// <summary>
        /// Empty is skipped as well as null, so an empty sub type reads back as null after a save
        /// and load.
        /// </summary>
        public bool ShouldSerializeUserDefinedBreakSubType()
        {
            return (!string.IsNullOrEmpty(UserDefinedBreakSubType));
        }

        public bool ShouldSerializeIsInterpolateColor()
        {
            return (IsInterpolateColor != null);
        }

        /// <summary>
        /// Returns false for null; which branch runs depends only on this object's
        /// DataTransformType.
        /// </summary>
        public bool Equals(ColorStretchInfo other)
        {
            //For user defined break type, standard deviation is using different model with other break types
            if (other != null)
            {
                // This branch reads only the break fields of both objects: break type and sub
                // type, plus BreakInterval for the NaturalBreakN sub type.
                if(DataTransformType.Equals(DataTransformMethodType.Custom))
                {
                    // A null UserDefinedBreakSubType is compared like any other value.
                    if(!"NaturalBreakN".Equals(UserDefinedBreakSubType))
                    {
                        return UserDefinedBreakType.Equals(other.UserDefinedBreakType)
                            && string.Equals(UserDefinedBreakSubType, other.UserDefinedBreakSubType);
                    }
                    else
                    {
                        return UserDefinedBreakType.Equals(other.UserDefinedBreakType)
                            && string.Equals(UserDefinedBreakSubType, other.UserDefinedBreakSubType)
                            && BreakInterval.Equals(other.BreakInterval);
                    }
                }
                else
                {
                    //If this.IsApplyBandVass is null, that means cutoff value are not applied
                    if (!IsApplyBandBass.HasValue && !other.IsApplyBandBass.HasValue)
                    {
                        // Both flags null means cutoffs are off on each side, so Linear against
                        // Linear is equal whatever the bounds hold.
                        return (DataTransformType.Equals(other.DataTransformType));
                    }
                    else if (IsApplyBandBass.HasValue && other.IsApplyBandBass.HasValue && !IsApplyBandBass.Value && !other.IsApplyBandBass.Value)
                    {
                        // Both flags explicitly false is treated like both null, and the bounds
                        // are ignored.
                        return (DataTransformType.Equals(other.DataTransformType));
                    }
                    else if(IsApplyBandBass.HasValue && other.IsApplyBandBass.HasValue)
                    {
                        if(IsApplyBandBass.Value && other.IsApplyBandBass.Value)
                        {
                            // Both flags true: the method, cutoff kind and both bounds must all
                            // match. Nullable Equals treats two nulls as equal.
                            return (DataTransformType.Equals(other.DataTransformType)
                            && CutoffType.Equals(other.CutoffType) && LowerValue.Equals(other.LowerValue) && UpperValue.Equals(other.UpperValue)
                            && IsApplyBandBass.Equals(other.IsApplyBandBass));
                        }
                    }
                    // Reached when the flags differ, including one null and one false, so a null
                    // flag and a false flag never compare equal even with the same method.
                    return false;
                }
            }
            else
                return false;

        }

        /// <summary>
        /// A null transform leaves otherCSI null, which the overload above turns into false.
        /// </summary>
        public bool Equals(RasterTransform other)
        {
            ColorStretchInfo otherCSI = null;
            if (other != null)
            {
                otherCSI = new ColorStretchInfo();
                // Clip-limit settings and the BP1 and BP2 breakpoints map onto the cutoff flag and
                // the lower and upper bounds.
                otherCSI.DataTransformType = other.DataTransformMethod;
                otherCSI.IsApplyBandBass = other.IsClipLimitsEnabled;
                otherCSI.CutoffType = other.ClipLimitsDefinedIn;
                otherCSI.LowerValue = other.BP1;
                otherCSI.UpperValue = other.BP2;

                // For Custom, a fresh object discards the copied cutoff values and keeps only the
                // method and break fields. With no UserDefinedBreaks, every break field stays
                // null.
                if (otherCSI.DataTransformType == DataTransformMethodType.Custom)
                {
                    // This replaces the object, so the Custom type is set again on the new one.
                    otherCSI = new ColorStretchInfo();
                    otherCSI.DataTransformType = DataTransformMethodType.Custom;
                    if(other.UserDefinedBreaks != null)
                    {
                        otherCSI.UserDefinedBreakType = other.UserDefinedBreaks.UserDefinedBreakType;
                        otherCSI.UserDefinedBreakSubType = other.UserDefinedBreaks.BreakOptionType;
                        otherCSI.BreakInterval = (int)other.UserDefinedBreaks.NumIntervals;
                    }                   
                }
            }

            return Equals(otherCSI);
        }
    }
}
