/*
 * Lists area units as integer codes, each with its short display text in a ComponentModel
 * Description attribute.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the area unit
    /// </summary>
    [MapBasicExclude]
    public enum AreaUnit
    {
        /// <summary>
        /// The zero member has an empty description, so it shows no unit text.
        /// </summary>
        [Description("")]
        none = 0,
        [Description("acre")]
        Acres = 1,
        [Description("hectare")]
        Hectares = 2,
        [Description("perch")]
        Perches = 3,
        [Description("rood")]
        Roods = 4,
        /// <summary>
        /// The square units put "sq " in front of DistanceUnit's abbreviations, for example "ch"
        /// becomes "sq ch". Codes 1 to 16 follow the alphabetical order of all these texts.
        /// </summary>
        [Description("sq ch")]
        SquareChains = 5,
        [Description("sq cm")]
        SquareCentimeters = 6,
        [Description("sq ft")]
        SquareFeet = 7,
        [Description("sq in")]
        SquareInch = 8,
        [Description("sq km")]
        SquareKilometers = 9,
        [Description("sq li")]
        SquareLink = 10,
        [Description("sq m")]
        SquareMeters = 11,
        [Description("sq mi")]
        SquareMiles = 12,
        [Description("sq mm")]
        SquareMillimeters = 13,
        [Description("sq rd")]
        SquareRods = 14,
        [Description("sq survey ft")]
        SquareSurveyFeet = 15,
        [Description("sq yd")]
        SquareYards = 16,
    }
}
