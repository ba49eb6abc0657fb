/*
 * Translates between short unit codes and DistanceUnit values in both directions, using one static
 * Hashtable that the static constructor fills once. Strings and enum values share the table as
 * keys without colliding, because a string never equals a boxed DistanceUnit.
 */
namespace TeltaTro.Persistence;

using System.Collections;
using TeltaTro.Geometry;

internal class DistanceUnitMap
{
    private static Hashtable m_unitsMap;

    static DistanceUnitMap()
    {
        // Capacity 30 matches the entries added below: 16 code-to-unit pairs and 14 unit-to-code
        // pairs.
        m_unitsMap = new Hashtable(30);
        m_unitsMap.Add("in", DistanceUnit.Inch);
        m_unitsMap.Add("ft", DistanceUnit.Foot);
        m_unitsMap.Add("yd", DistanceUnit.Yard);
        m_unitsMap.Add("mi", DistanceUnit.Mile);
        m_unitsMap.Add("mm", DistanceUnit.Millimeter);
        m_unitsMap.Add("cm", DistanceUnit.Centimeter);
        m_unitsMap.Add("m", DistanceUnit.Meter);
        m_unitsMap.Add("km", DistanceUnit.Kilometer);
        m_unitsMap.Add("sft", DistanceUnit.SurveyFoot);
        // Aliases such as "survey ft" and "degree" resolve when reading, but the reverse entries
        // give only "sft" and "deg", so a read followed by a write turns "survey ft" into "sft".
        m_unitsMap.Add("survey ft", DistanceUnit.SurveyFoot);
        m_unitsMap.Add("nmi", DistanceUnit.NauticalMile);
        m_unitsMap.Add("li", DistanceUnit.Link);
        m_unitsMap.Add("ch", DistanceUnit.Chain);
        m_unitsMap.Add("rd", DistanceUnit.Rod);
        m_unitsMap.Add("deg", DistanceUnit.Degree);
        m_unitsMap.Add("degree", DistanceUnit.Degree);
        m_unitsMap.Add(DistanceUnit.Inch, "in");
        m_unitsMap.Add(DistanceUnit.Foot, "ft");
        m_unitsMap.Add(DistanceUnit.Yard, "yd");
        m_unitsMap.Add(DistanceUnit.Mile, "mi");
        m_unitsMap.Add(DistanceUnit.Millimeter, "mm");
        m_unitsMap.Add(DistanceUnit.Centimeter, "cm");
        m_unitsMap.Add(DistanceUnit.Meter, "m");
        m_unitsMap.Add(DistanceUnit.Kilometer, "km");
        m_unitsMap.Add(DistanceUnit.SurveyFoot, "sft");
        m_unitsMap.Add(DistanceUnit.NauticalMile, "nmi");
        m_unitsMap.Add(DistanceUnit.Link, "li");
        m_unitsMap.Add(DistanceUnit.Chain, "ch");
        m_unitsMap.Add(DistanceUnit.Rod, "rd");
        m_unitsMap.Add(DistanceUnit.Degree, "deg");
    }

    /// <summary>
    /// For a code not in the table the indexer yields null, and unboxing null to DistanceUnit
    /// throws NullReferenceException.
    /// </summary>
    internal static DistanceUnit GetDistanceUnit(string unitCode)
    {
        return (DistanceUnit)m_unitsMap[unitCode];
    }

    internal static string GetDistanceUnitCode(DistanceUnit du)
    {
        return (string)m_unitsMap[du];
    }
}
