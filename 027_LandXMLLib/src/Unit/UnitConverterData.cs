/*
 * Maps LandXML unit enum values to short unit strings. Each string is the first alias of a source
 * or target unit in XpxUnitRecords. For example, hectare maps to ha from ha,hectares, acre maps to
 * sc from sc,acres, and squareMeter maps to sq.m. from the target sq.m.,m^2. UnitConverterHelper
 * indexes these maps with the units read from a file, so an enum value absent from a map makes
 * that lookup throw KeyNotFoundException. The imperial diameter, height and width maps hold three
 * entries each, foot, USSurveyFoot and inch, while their metric counterparts hold four. The
 * partial class also holds the ICM and XPX record lists.
 */
using System.Collections.Generic;
using LandXmlLib.LandXMLClasses.Units.ImperialUnits.ImperialEnum;
using LandXmlLib.LandXMLClasses.Units.MetricUnits.MetricEnum;

namespace LandXmlLib.Unit
{
    /// <summary>
    /// コンバート用データ一覧
    /// </summary>
    public static partial class UnitConverterData
    {
        /// <summary>
        /// Multiplier of the first ICM record, which converts ft to m. Other ICM multipliers are
        /// written out as literals instead.
        /// </summary>
        private const double FtToM = 0.3048000000012192;

        /// <summary>
        /// 単位：インペリアル
        /// 面積
        /// </summary>
        public static readonly IDictionary<ImperialArea, string> MapImperialArea =
            new Dictionary<ImperialArea, string>
            {
                { ImperialArea.squareFoot, "sq.ft." },
                { ImperialArea.acre, "sc" },
                { ImperialArea.squareInch, "sq.in" },
                { ImperialArea.squareMiles, "sq.mi" }
            };

        /// <summary>
        /// 単位：インペリアル
        /// 長さ
        /// </summary>
        public static readonly IDictionary<ImperialLinear, string> MapImperialLinear =
            new Dictionary<ImperialLinear, string>
            {
                { ImperialLinear.foot, "ft" },
                { ImperialLinear.USSurveyFoot, "usft" },
                { ImperialLinear.inch, "in" },
                { ImperialLinear.mile, "mi" }
            };


        /// <summary>
        /// 単位：インペリアル
        /// 直径
        /// </summary>
        public static readonly IDictionary<ImperialDiameter, string> MapImperialDiameter =
            new Dictionary<ImperialDiameter, string>
            {
                { ImperialDiameter.foot, "ft" },
                { ImperialDiameter.USSurveyFoot, "usft" },
                { ImperialDiameter.inch, "in" }
            };

        /// <summary>
        /// 単位：インペリアル
        /// 草丈
        /// </summary>
        public static readonly IDictionary<ImperialHeight, string> MapImperialHeight =
            new Dictionary<ImperialHeight, string>
            {
                { ImperialHeight.foot, "ft" },
                { ImperialHeight.USSurveyFoot, "usft" },
                { ImperialHeight.inch, "in" }
            };

        /// <summary>
        /// 単位：インペリアル
        /// 幅
        /// </summary>
        public static readonly IDictionary<ImperialWidth, string> MapImperialWidth =
            new Dictionary<ImperialWidth, string>
            {
                { ImperialWidth.foot, "ft" },
                { ImperialWidth.USSurveyFoot, "usft" },
                { ImperialWidth.inch, "in" }
            };

        ////////////// Metric

        /// <summary>
        /// 単位：メトリック
        /// 面積
        /// </summary>
        public static readonly IDictionary<MetricArea, string> MapMetricArea =
            new Dictionary<MetricArea, string>
            {
                { MetricArea.squareMeter, "sq.m." },
                { MetricArea.hectare, "ha" },
                { MetricArea.squareMillimeter, "sq.mm" },
                { MetricArea.squareCentimeter, "sq.cm" }
            };

        /// <summary>
        /// 単位：メトリック
        /// 長さ
        /// </summary>
        public static readonly IDictionary<MetricLinear, string> MapMetricLinear =
            new Dictionary<MetricLinear, string>
            {
                { MetricLinear.meter, "m" },
                { MetricLinear.centimeter, "cm" },
                { MetricLinear.kilometer, "km" },
                { MetricLinear.millimeter, "mm" }
            };


        /// <summary>
        /// 単位：メトリック
        /// 直径
        /// </summary>
        public static readonly IDictionary<MetricDiameter, string> MapMetricDiameter =
            new Dictionary<MetricDiameter, string>
            {
                { MetricDiameter.meter, "m" },
                { MetricDiameter.centimeter, "cm" },
                { MetricDiameter.kilometer, "km" },
                { MetricDiameter.millimeter, "mm" }
            };

        /// <summary>
        /// 単位：メトリック
        /// 草丈
        /// </summary>
        public static readonly IDictionary<MetricHeight, string> MapMetricHeight =
            new Dictionary<MetricHeight, string>
            {
                { MetricHeight.meter, "m" },
                { MetricHeight.centimeter, "cm" },
                { MetricHeight.kilometer, "km" },
                { MetricHeight.millimeter, "mm" }
            };

        /// <summary>
        /// 単位：メトリック
        /// 幅
        /// </summary>
        public static readonly IDictionary<MetricWidth, string> MapMetricWidth =
            new Dictionary<MetricWidth, string>
            {
                { MetricWidth.meter, "m" },
                { MetricWidth.centimeter, "cm" },
                { MetricWidth.kilometer, "km" },
                { MetricWidth.millimeter, "mm" }
            };
    }
}
