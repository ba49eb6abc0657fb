/*
 * Conversion records, each pairing a source unit with a target unit and a multiplier. Units are
 * written as comma-separated aliases. Length sources add a semicolon and the base unit of their
 * system, and that base matches the target's first alias: mm;m goes to m and in;ft goes to ft.
 * Length, area and volume rows stay within one system, ending in metres, square metres or cubic
 * metres for metric units and in feet, square feet or cubic feet for imperial ones. These are the
 * bases that UnitConverterKeys compares against. Pressure, speed, flow and angle rows follow.
 */
using System.Collections.Generic;

namespace LandXmlLib.Unit
{
    /// <summary>
    /// Unitコンバートレコード（ソース＝INFRAWORKS）
    /// </summary>
    public static partial class UnitConverterData
    {
        /// <summary>
        /// A source alias can occur in more than one record, so a record is told apart only by its
        /// source and target together. HPA, for example, appears once with target mmHG and once
        /// with inHG. The inch and mile rows target feet, while the ICM list pairs the same source
        /// strings with m.
        /// </summary>
        public static readonly IList<UnitRecord> XpxUnitRecords = new List<UnitRecord>
        {
            new UnitRecord("mm,millimetres,mm;m", "m,metres,m", 0.001),
            new UnitRecord("cm,centimetres,cm;m", "m,metres,m", 0.01),
            new UnitRecord("km,kilometres,km;m", "m,metres,m", 1000),
            new UnitRecord("in,inches,in;ft", "ft,feet,ft", 0.08333333333333333333333333333333),
            new UnitRecord("mi,miles,mi;ft", "ft,feet,ft", 5280),
            new UnitRecord("usft,USSurveyFeet,usft;ft", "ft,feet,ft", 1.000002),
            new UnitRecord("ha,hectares", "sq.m.,m^2", 10000),
            new UnitRecord("sq.mm,squareMillimeter", "sq.m.,m^2", 0.000001),
            new UnitRecord("sq.cm,squareCentimeter", "sq.m.,m^2", 0.0001),
            new UnitRecord("sc,acres", "sq.ft.,ft^2", 43560),
            new UnitRecord("sq.in,in^2", "sq.ft.,ft^2", 0.0069444444444444444444444444444444),
            new UnitRecord("sq.mi,mi^2", "sq.ft.,ft^2", 27878400),
            new UnitRecord("l,liters", "m^3,cu.m.", 0.001),
            new UnitRecord("hM,hectarMeter", "m^3,cu.m.", 10000),
            new UnitRecord("USgal", "ft^3,cu.ft.", 0.13368055555555555555555555555556),
            new UnitRecord("UKgal", "ft^3,cu.ft.", 0.160544),
            new UnitRecord("cu.in,in^3", "ft^3,cu.ft.", 0.000579),
            new UnitRecord("cu.yd,yd^3", "ft^3,cu.ft.", 27),
            new UnitRecord("ac.ft,acreFeet", "ft^3,cu.ft.", 43560),
            new UnitRecord("HPA", "mmHG", 0.750061561303),
            new UnitRecord("mB,milliBars", "mmHG", 0.750061561303),
            new UnitRecord("millimeterHG", "mmHG", 1),
            new UnitRecord("HPA", "inHG", 0.0295299830714),
            new UnitRecord("km/h,kph", "m/s,mps", 0.277777777777777777777777777778),
            new UnitRecord("mi/h,mph", "ft/s,ftps", 1.4666666666666666666666666666667),
            new UnitRecord("l/s,lps", "cu.mps,m^3/s", 0.001),
            new UnitRecord("l/min,lpm", "cu.mps,m^3/s", 0.000016666666666667),
            new UnitRecord("USgal/day", "cu.ftps,ft^3/s", 1.5472286522633745E-06),
            new UnitRecord("UKgal/day", "cu.ftps,ft^3/s", 0.0000018581481481481481481481481481481),
            new UnitRecord("ft^3/day", "cu.ftps,ft^3/s", 0.000011574074074074074074074074074074),
            new UnitRecord("USgal/min", "cu.ftps,ft^3/s", 0.0022280092592592592592592592592593),
            new UnitRecord("UKgal/min", "cu.ftps,ft^3/s", 0.0026757333333333333333333333333333),
            new UnitRecord("ac.ft/day", "cu.ftps,ft^3/s", 0.50416666666666666666666666666667),
            new UnitRecord("radians", "decimalDegrees", 57.2957795130823208767981548141),
            new UnitRecord("grads", "decimalDegrees", 0.9)
        };
    }
}
