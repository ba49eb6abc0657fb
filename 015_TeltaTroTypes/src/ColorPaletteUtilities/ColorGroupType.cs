using System;
using System.ComponentModel;

namespace TeltaTro.Types.ColorPaletteUtilities
{
    /// <summary>
    /// The kind of a color group
    /// </summary>
    public enum ColorGroupType
    {
        /// <summary>
        /// Sequential colors of a single hue
        /// </summary>
        [Description("Sequential-Single-Hue")]
        SequentialSingleHue = 0,

        /// <summary>
        /// Sequential colors of several hues
        /// </summary>
        [Description("Sequential-Multi-Hue")]
        SequentialMultiHue = 1,

        /// <summary>
        /// Diverging colors
        /// </summary>
        Diverging = 2,

        /// <summary>
        /// Qualitative colors
        /// </summary>
        Qualitative = 3
    }
}
