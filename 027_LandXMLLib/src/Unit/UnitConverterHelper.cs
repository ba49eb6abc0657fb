/*
 * Turns a LandXML file's Units element into unit strings for linear, diameter, width, height and
 * area values. It also reports which of those strings differ from the base unit of their system.
 * CreateUnitStringKeys picks the imperial or metric maps in UnitConverterData by the runtime type
 * of the Units item, then stores the mapped strings together with IsMetric. The Convert properties
 * compare each string with m or ft, or with sq.m. or sq.ft. for area. Those are the first aliases
 * of the target units in XpxUnitRecords.
 */
using LandXmlLib.LandXMLClasses.Units;
using LandXmlLib.LandXMLClasses.Units.ImperialUnits;
using LandXmlLib.LandXMLClasses.Units.MetricUnits;
using LandXMLLib;

namespace LandXmlLib.Unit
{
    /// <summary>
    /// 単位KEY
    /// </summary>
    public class UnitConverterKeys
    {
        /// <summary>
        /// Linear
        /// </summary>
        public string Linear { get; set; }

        /// <summary>
        /// Diameter
        /// </summary>
        public string Diameter { get; set; }

        /// <summary>
        /// Width
        /// </summary>
        public string Width { get; set; }

        /// <summary>
        /// Height
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// Area
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Metric = true
        /// </summary>
        public bool IsMetric { get; set; }

        /// <summary>
        /// True when the unit is not the base of its system. For example, metric with Diameter mm
        /// gives true, and metric with m gives false.
        /// </summary>
        public bool ConvertDiameter => Diameter != (IsMetric ? "m" : "ft");
        public bool ConvertLinear => Linear != (IsMetric ? "m" : "ft");

        public bool ConvertWidth => Width != (IsMetric ? "m" : "ft");

        public bool ConvertHeight => Height != (IsMetric ? "m" : "ft");

        /// <summary>
        /// Area is compared with the square base units, so a metric area of ha gives true.
        /// </summary>
        public bool ConvertArea => Area != (IsMetric ? "sq.m." : "sq.ft.");
    }

    /// <summary>
    /// 単位KEYの作成
    /// </summary>
    public static class UnitConverterHelper
    {
        /// <summary>
        /// 単位のキー（文字列）を作る
        /// </summary>
        /// <param name="landXml"></param>
        /// <returns></returns>
        public static UnitConverterKeys CreateUnitStringKeys(this LandXmlReader landXml)
        {
            var ret = new UnitConverterKeys();
            Units units = landXml.GetUnits();

            // If Item is of neither type, the keys keep null strings and IsMetric keeps its
            // default of false.
            switch (units.Item)
            {
                case ImperialUnits imperialUnits:
                    ret.IsMetric = false;
                    // Each value is fetched with the dictionary indexer, so a unit missing from
                    // the map throws KeyNotFoundException.
                    ret.Diameter = !imperialUnits.DiameterUnit.Equals(null)
                        ? UnitConverterData.MapImperialDiameter[imperialUnits.DiameterUnit]
                        : "ft";
                    ret.Width = !imperialUnits.WidthUnit.Equals(null)
                        ? UnitConverterData.MapImperialWidth[imperialUnits.WidthUnit]
                        : "ft";
                    ret.Height = !imperialUnits.HeightUnit.Equals(null)
                        ? UnitConverterData.MapImperialHeight[imperialUnits.HeightUnit]
                        : "ft";
                    ret.Linear = !imperialUnits.LinearUnit.Equals(null)
                        ? UnitConverterData.MapImperialLinear[imperialUnits.LinearUnit]
                        : "ft";
                    ret.Area = !imperialUnits.AreaUnit.Equals(null)
                        ? UnitConverterData.MapImperialArea[imperialUnits.AreaUnit]
                        : "sq.ft.";
                    break;

                case MetricUnits metricUnits:
                    // Same lookups against the metric maps. For example, a LinearUnit of
                    // millimeter gives Linear mm, which makes ConvertLinear true.
                    ret.IsMetric = true;
                    ret.Diameter = !metricUnits.DiameterUnit.Equals(null)
                        ? UnitConverterData.MapMetricDiameter[metricUnits.DiameterUnit]
                        : "m";
                    ret.Width = !metricUnits.WidthUnit.Equals(null)
                        ? UnitConverterData.MapMetricWidth[metricUnits.WidthUnit]
                        : "m";
                    ret.Height = !metricUnits.HeightUnit.Equals(null)
                        ? UnitConverterData.MapMetricHeight[metricUnits.HeightUnit]
                        : "m";
                    ret.Linear = !metricUnits.LinearUnit.Equals(null)
                        ? UnitConverterData.MapMetricLinear[metricUnits.LinearUnit]
                        : "m";
                    ret.Area = !metricUnits.AreaUnit.Equals(null)
                        ? UnitConverterData.MapMetricArea[metricUnits.AreaUnit]
                        : "sq.m.";
                    break;
            }

            return ret;
        }
    }
}
