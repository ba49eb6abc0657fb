/*
 * Holds an X and a Y FractionNumber, built from zero, from two existing objects, from
 * numerator/denominator pairs or from doubles.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    public class FractionPoint
    {
        public FractionPoint()
        {
            this.X = new FractionNumber(0);
            this.Y = new FractionNumber(0);
        }

        /// <summary>
        /// Stores the given objects themselves, so later changes made to them show through this
        /// point.
        /// </summary>
        public FractionPoint(FractionNumber x, FractionNumber y)
        {
            this.X = x;
            this.Y = y;
        }

        public FractionPoint(long NumX, long DenX, long NumY, long DenY)
        {
            this.X = new FractionNumber(NumX, DenX);
            this.Y = new FractionNumber(NumY, DenY);
        }

        public FractionPoint(double x, double y)
        {
            this.X = new FractionNumber(x);
            this.Y = new FractionNumber(y);
        }

        /// <summary>
        /// Each coordinate displays as numerator/denominator text through FractionNumberConverter.
        /// </summary>
        [TypeConverter(typeof(FractionNumberConverter))]
        public FractionNumber X { get; set; }

        [TypeConverter(typeof(FractionNumberConverter))]
        public FractionNumber Y { get; set; }
    }
}
