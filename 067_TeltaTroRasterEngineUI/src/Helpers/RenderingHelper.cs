using System.Collections.Generic;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// The colour tables the colour dialogs offer.
    /// </summary>
    public static class RenderingHelper
    {
        /// <summary>
        /// The built-in pseudo colour table (ColorHelper's default "Pseudocolor.lut"): blue, cyan,
        /// green, yellow and red spread evenly.
        /// </summary>
        public static ColorLookup BuildColourTable()
        {
            var stops = new GradientStopCollection
            {
                new GradientStop(Colors.Blue, 0.0),
                new GradientStop(Colors.Cyan, 0.25),
                new GradientStop(Colors.Lime, 0.5),
                new GradientStop(Colors.Yellow, 0.75),
                new GradientStop(Colors.Red, 1.0)
            };
            return new ColorLookup("Pseudocolor.lut", stops);
        }

        /// <summary>
        /// The colour tables to choose from; only the built-in one ships here.
        /// </summary>
        public static List<ColorLookup> LoadColorLookupTables()
        {
            return new List<ColorLookup> { BuildColourTable() };
        }
    }
}
