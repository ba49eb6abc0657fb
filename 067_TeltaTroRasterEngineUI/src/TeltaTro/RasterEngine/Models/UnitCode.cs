/*
 * Unit codes: Miles through NauticalMiles take 0 to 9 in order, while Links, Chains, Rods and
 * Degree have explicit values, leaving gaps.
 */
namespace TeltaTro.RasterEngine.Models
{
    public enum UnitCode
    {
        Miles,
        Kilometers,
        Inches,
        Feet,
        Yards,
        Millimeters,
        Centimeters,
        Meters,
        SurveyFeet,
        NauticalMiles,
        Links = 30,
        Chains = 31,
        Rods = 32,
        Degree = 999
    }
}
