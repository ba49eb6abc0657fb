using System.Drawing;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A colour stop of a raster's colour table: cells of Value are drawn in Color.
    /// </summary>
    public class InflectionPoint
    {
        public double Value { get; set; }
        public Color Color { get; set; }

        public InflectionPoint(double value, Color color)
        {
            Value = value;
            Color = color;
        }
    }
}
