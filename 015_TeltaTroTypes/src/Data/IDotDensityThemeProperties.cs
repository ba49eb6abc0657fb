using TeltaTro.Wpf.Data;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An interface containing dot density thematic.
    /// </summary>
    [MapBasicExclude]
    public interface IDotDensityThemeProperties : IThemeProperties
    {
        /// <summary>
        /// Gets or sets the dot density method.
        /// </summary>
        ThemeDotDensityMethod Method { get; set; }
        /// <summary>
        /// Gets or sets RGB color value. If brushClause is specified thenthis value is ignored.
        /// </summary>
        int ColorRGB { get; set; }
        /// <summary>
        /// Gets or sets the dot size.
        /// </summary>
        short Size { get; set; }
        /// <summary>
        /// Gets or sets the parameter to divide expression values by to determine the number of dots asociated with each object.
        /// </summary>
        double Density { get; set; }
    }
}
