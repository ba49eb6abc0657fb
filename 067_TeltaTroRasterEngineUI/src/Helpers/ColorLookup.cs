using System.Windows;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// A named colour table: its colours as gradient stops from 0 to 1, and a horizontal brush
    /// drawing them.
    /// </summary>
    public class ColorLookup
    {
        public ColorLookup(string displayName, GradientStopCollection gradientStops)
        {
            DisplayName = displayName;
            GradientStops = gradientStops;
        }

        public string DisplayName { get; private set; }

        public GradientStopCollection GradientStops { get; private set; }

        public LinearGradientBrush GradientBrush
        {
            get { return new LinearGradientBrush(GradientStops, new Point(0, 0), new Point(1, 0)); }
        }
    }
}
