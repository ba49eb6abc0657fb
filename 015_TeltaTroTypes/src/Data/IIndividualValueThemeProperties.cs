using TeltaTro.Wpf.Data;
using TeltaTro.Types.ColorPaletteUtilities;
namespace TeltaTro.Types.Data
{
    /// <summary>
    /// The properties associated with an individual value thematic.
    /// </summary>
    [MapBasicExclude]
    public interface IIndividualValueThemeProperties : IThemeProperties
    {
        /// <summary>
        /// Gets or sets whether to replace the layer style with the theme style.
        /// </summary>
        bool ReplaceLayerStyle { get; set; }
        /// <summary>
        /// Gets or sets attributes to apply to objects.
        /// </summary>
        VaryStyleBy VaryStyle { get; set; }
        /// <summary>
        /// Gets the default theme style.
        /// </summary>
        ThemeStyle DefaultStyle { get; }

        /// <summary>
        /// Applies the given color palette to this theme.
        /// </summary>
        void ApplyColorPalette(ColorPaletteColor[] colorPaletteColors);
    }
}
