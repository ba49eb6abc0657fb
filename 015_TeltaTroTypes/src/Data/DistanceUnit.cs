/*
 * Lists linear distance units as integer codes with short Description abbreviations.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the distance unit
    /// </summary>
    [MapBasicExclude]
    public enum DistanceUnit
    {
        /// <summary>
        /// The zero member has empty text. Codes 1 to 13 follow the alphabetical order of the
        /// abbreviations, from "ch" to "yd".
        /// </summary>
        [Description("")]
        none = 0,
        [Description("ch")]
        Chains = 1,
        [Description("cm")]
        Centimeters = 2,
        [Description("ft")]
        Feet = 3,
        [Description("in")]
        Inch = 4,
        [Description("km")]
        Kilometers = 5,
        [Description("li")]
        Links = 6,
        [Description("m")]
        Meters = 7,
        [Description("mi")]
        Miles = 8,
        [Description("mm")]
        Millimeters = 9,
        /// <summary>
        /// Nauticalmiles has no square counterpart in AreaUnit, which otherwise puts "sq " in front
        /// of each of these texts.
        /// </summary>
        [Description("nmi")]
        Nauticalmiles = 10,
        [Description("rd")]
        Rods = 11,
        [Description("survey ft")]
        SurveyFeet = 12,
        [Description("yd")]
        Yards = 13,
    }
}
