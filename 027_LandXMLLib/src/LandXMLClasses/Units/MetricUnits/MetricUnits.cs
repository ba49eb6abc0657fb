using LandXmlLib.LandXMLClasses.Units.MetricUnits.MetricEnum;
using LandXmlLib.LandXMLClasses.Units.Types;

namespace LandXmlLib.LandXMLClasses.Units.MetricUnits
{
    /// <summary>
    /// The Metric element of Units: the unit of each kind of value in the file.
    /// </summary>
    public class MetricUnits
    {
        public MetricArea AreaUnit { get; set; }
        public MetricLinear LinearUnit { get; set; }
        public MetricVolume VolumeUnit { get; set; }
        public MetricTemperature TemperatureUnit { get; set; }
        public MetricPressure PressureUnit { get; set; }
        public MetricDiameter DiameterUnit { get; set; }
        public MetricWidth WidthUnit { get; set; }
        public MetricHeight HeightUnit { get; set; }
        public MetricVelocity VelocityUnit { get; set; }
        public MetricFlow FlowUnit { get; set; }
        public AngularType AngularUnit { get; set; }
        public AngularType DirectionUnit { get; set; }
        public LatLongAngularType LatLongAngularUnit { get; set; }
        public ElevationType ElevationUnit { get; set; }
    }
}
