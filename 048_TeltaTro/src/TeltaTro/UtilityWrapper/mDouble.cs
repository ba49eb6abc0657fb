/*
 * Static helpers for comparing and rounding doubles through the native engine, using a
 * significant-digit precision. The class cannot be instantiated.
 */
using TeltaTro.Geometry;
using Ixbemex;
using System.Security.Permissions;

namespace TeltaTro.UtilityWrapper
{
    internal sealed partial class mDouble
    {
        /// <summary>
        /// SDn has the value n - 1. The aliases reuse those values, for example eLOW and
        /// FLOAT_EPSILON_SMALL both equal SD6 (5).
        /// </summary>
        public enum Precision : int
        {
            SD1 = 0,
            SD2 = 1,
            SD3 = 2,
            SD4 = 3,
            SD5 = 4,
            SD6 = 5,
            SD7 = 6,
            SD8 = 7,
            SD9 = 8,
            SD10 = 9,
            SD11 = 10,
            SD12 = 11,
            SD13 = 12,
            SD14 = 13,
            SD15 = 14,
            // Names by which the engine API and other parts call these values (aliases).
            eLOW = SD6,
            Medium = SD10,
            eDouble = SD15,
            DBL_TOLERANCE_SINGLE = SD7,
            FLOAT_EPSILON_SMALL = SD6,
            miDOUBLE_PRECISION_DEFAULT = SD15,
        }

        public static int Compare(double d1, double d2, Precision p)
        {
            // Equal within the chosen precision gives 0 before any ordering test. Otherwise d1 >
            // d2 gives 1 and anything else gives -1, including comparisons where d1 > d2 is false
            // for NaN.
            if (Module1.miDoubleEqual(d1, d2, (SIGNIFICANTDIGITS)p))
                return 0;
            else if (d1 > d2)
                return 1;
            return -1;

        }

        public static double RoundNearest(double dValue, double dRoundTo)
        {
            return Module1.miDoubleRound(dValue, dRoundTo);
        }

        // Don't let anybody create one of me.
        private mDouble()
        {
        }
    }
}
