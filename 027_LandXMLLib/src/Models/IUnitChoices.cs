/*
 * Lists the unit options as strings (metric or imperial, and linear and elevation units for each
 * system) and holds the current choice as a flag and two integers.
 */
using LandXmlLib.Callbacks;
using System.Collections.Generic;

namespace LandXmlLib.Models
{
    public interface IUnitChoices
    {
        IList<string> MetricImperial { get; set; }
        IList<string> MetricLinearUnit { get; set; }
        IList<string> MetricElevationUnit { get; set; }
        IList<string> ImperialLinearUnit { get; set; }
        IList<string> ImperialElevationUnit { get; set; }

        bool IsMetric { get; set; }
        int LinearUnit { get; set; }
        int ElevationUnit { get; set; }
    }
}
