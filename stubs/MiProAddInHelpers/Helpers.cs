// Stand-in for the add-in samples' helper library (not in the tree): a tolerant comparison of
// doubles and the two strings 018 reads from it.
using System;

namespace MiProAddInHelpers
{
    public static class CompareDoubles
    {
        /// <summary>
        /// Equal to within a millionth of the larger magnitude (or of 1 near zero).
        /// </summary>
        public static bool Compare(double a, double b)
        {
            return Math.Abs(a - b) <= 1e-6 * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b)));
        }
    }
}

namespace MiProAddInHelpers.Properties
{
    public static class Resources
    {
        public static string CartographicScaleString_Scale { get { return "Scale"; } }

        public static string ScaleBarDisplayUnits_Lightyears { get { return "light years"; } }
    }
}
