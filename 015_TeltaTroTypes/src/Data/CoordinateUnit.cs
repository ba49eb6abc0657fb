/*
 * Lists coordinate units as explicit integer codes with short Description texts: degree plus the
 * linear units of DistanceUnit.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the coordinate unit
    /// </summary>
    [MapBasicExclude]
    public enum CoordinateUnit
    {
        [Description("")]
        none = 0,
        /// <summary>
        /// Degree takes code 1, so each linear unit here is one higher than in DistanceUnit. For
        /// example, Meters is 8 here and 7 there, so casting by number between the two enums mixes
        /// up units.
        /// </summary>
        [Description("degree")]
        Degree = 1,
        [Description("ch")]
        Chains = 2,
        [Description("cm")]
        Centimeters = 3,
        [Description("ft")]
        Feet = 4,
        [Description("in")]
        Inch = 5,
        [Description("km")]
        Kilometers = 6,
        [Description("li")]
        Links = 7,
        [Description("m")]
        Meters = 8,
        [Description("mi")]
        Miles = 9,
        [Description("mm")]
        Millimeters = 10,
        [Description("nmi")]
        Nauticalmiles = 11,
        [Description("rd")]
        Rods = 12,
        [Description("survey ft")]
        SurveyFeet = 13,
        [Description("yd")]
        Yards = 14
    }
}
