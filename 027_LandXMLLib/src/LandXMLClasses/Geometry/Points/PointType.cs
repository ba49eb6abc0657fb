using System;
using LandXmlLib.LandXMLClasses.Enums;

namespace LandXmlLib.LandXMLClasses.Geometry.Points
{
    /// <summary>
    /// A point element: its attributes, and the north, east and optional elevation given as its
    /// text.
    /// </summary>
    public class PointType
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public StateType State { get; set; }
        public string PointNameRef { get; set; }
        public string FeatureRef { get; set; }
        public PointGeometryType PointGeometry { get; set; }
        public DTMAttributeType DTMAttribute { get; set; }
        public DateTime TimeStamp { get; set; }
        public SurveyRoleType Role { get; set; }
        public DateTime DeterminedTimeStamp { get; set; }
        public double EllipsoidHeight { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Zone { get; set; }
        public double NorthingStdError { get; set; }
        public double EastingStdError { get; set; }
        public double ElevationStdError { get; set; }

        public double? North { get; set; }
        public double? East { get; set; }
        public double? Elevation { get; set; }
    }

    /// <summary>
    /// The Center of a structure or pipe.
    /// </summary>
    public class Center : PointType
    {
    }
}
