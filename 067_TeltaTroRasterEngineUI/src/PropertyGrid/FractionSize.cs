/*
 * Holds a Width and a Height FractionNumber, built from zero, from two existing objects, from
 * numerator/denominator pairs or from doubles.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    public class FractionSize
    {
        public FractionSize()
        {
            this.Width = new FractionNumber(0);
            this.Height = new FractionNumber(0);
        }

        /// <summary>
        /// Keeps the given objects themselves rather than new ones.
        /// </summary>
        public FractionSize(FractionNumber width, FractionNumber height)
        {
            this.Width = width;
            this.Height = height;
        }

        public FractionSize(long NumWidth, long DenWidth, long NumHeight, long DenHeight)
        {
            this.Width = new FractionNumber(NumWidth, DenWidth);
            this.Height = new FractionNumber(NumHeight, DenHeight);
        }

        /// <summary>
        /// Each double goes through the power-of-ten search, so 0.5 becomes 5/10.
        /// </summary>
        public FractionSize(double width, double height)
        {
            this.Width = new FractionNumber(width);
            this.Height = new FractionNumber(height);
        }

        /// <summary>
        /// Both sides display as numerator/denominator text through FractionNumberConverter.
        /// </summary>
        [TypeConverter(typeof(FractionNumberConverter))]
        public FractionNumber Height { get; set; }

        [TypeConverter(typeof(FractionNumberConverter))]
        public FractionNumber Width { get; set; }
    }
}
