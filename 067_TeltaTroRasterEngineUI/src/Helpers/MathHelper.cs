/*
 * Largest or smallest of any number of doubles; calling either with no arguments throws.
 */
using System.Linq;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    public static class MathHelper
    {
        public static double Max(params double[] values)
        {
            return values.Max();
        }

        public static double Min(params double[] values)
        {
            return values.Min();
        }
    }
}
