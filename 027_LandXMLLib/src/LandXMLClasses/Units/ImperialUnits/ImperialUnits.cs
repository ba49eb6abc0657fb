using LandXmlLib.LandXMLClasses.Units.ImperialUnits.ImperialEnum;
using LandXmlLib.LandXMLClasses.Units.Types;

namespace LandXmlLib.LandXMLClasses.Units.ImperialUnits
{
    /// <summary>
    /// The Imperial element of Units: the unit of each kind of value in the file.
    /// </summary>
    public class ImperialUnits
    {
        public ImperialArea AreaUnit { get; set; }
        public ImperialLinear LinearUnit { get; set; }
        public ImperialVolume VolumeUnit { get; set; }
        public ImperialTemperature TemperatureUnit { get; set; }
        public ImperialPressure PressureUnit { get; set; }
        public ImperialDiameter DiameterUnit { get; set; }
        public ImperialWidth WidthUnit { get; set; }
        public ImperialHeight HeightUnit { get; set; }
        public ImperialVelocity VelocityUnit { get; set; }
        public ImperialFlow FlowUnit { get; set; }
        public AngularType AngularUnit { get; set; }
        public AngularType DirectionUnit { get; set; }
        public LatLongAngularType LatLongAngularUnit { get; set; }
        public ElevationType ElevationUnit { get; set; }
    }
}
