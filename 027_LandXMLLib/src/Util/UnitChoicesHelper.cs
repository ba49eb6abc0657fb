/*
 * Returns the unit text chosen for linear or elevation values. The stored index picks an entry
 * from the metric or the imperial list, depending on IsMetric.
 */
using LandXmlLib.Models;

namespace LandXmlLib.Util
{
    public static class UnitChoicesHelper
    {
        public static string GetAsText(this IUnitChoices c, UnitChoicesParamUnit paramUnit)
        {
            if (paramUnit == UnitChoicesParamUnit.Linear)
            {
                int index = c.LinearUnit;
                return c.IsMetric ? c.MetricLinearUnit[index] : c.ImperialLinearUnit[index];
            }

            if (paramUnit == UnitChoicesParamUnit.Elevation)
            {
                int index = c.ElevationUnit;
                return c.IsMetric ? c.MetricElevationUnit[index] : c.ImperialElevationUnit[index];
            }

            // Any other paramUnit value yields an empty string.
            return "";
        }

        public enum UnitChoicesParamUnit
        {
            Linear = 1,
            Elevation = 2
        }
    }
}
