/*
 * Theme kinds reported by IThemeLayer.ThemeType, numbered 0 to 6, with RangesFrom set apart at 99.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum ThemeType
    {
        Ranges = 0,
        Bars = 1,
        Pies = 2,
        Graduated = 3,
        DotDensity = 4,
        Unique = 5,
        Grid = 6,
        RangesFrom = 99

    }
}
