/*
 * Range theme settings on top of the shared theme properties: range count, rounding, distribution
 * method and style variation.
 */
using TeltaTro.Wpf.Data;
using TeltaTro.Types.ColorPaletteUtilities;
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IRangeThemeProperties : IThemeProperties
    {
        int Ranges { get; set; }

        double RoundBy { get; set; }

        RangeDistributionMethod RangeDistributionMethodType { get; set; }

        bool ReplaceLayerStyle { get; set; }

        VaryStyleBy VaryStyle { get; set; }

        /// <summary>
        /// Read-only, unlike the other range settings here.
        /// </summary>
        ThemeStyle DefaultStyle { get; }

        void ApplyQuantile(string quantileExpr);

        void ApplyColorPalette(ColorPaletteColor[] colorPaletteColors);


    }
}
