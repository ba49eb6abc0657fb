/*
 * Detailed segment data. Alternate names, endpoints, route points, turn angle, speed and turn text
 * are elements. Direction, junction types, road flags, names, road type and area type are
 * attributes. Optional enum and bool attributes each pair with a Specified flag.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// Extension segment; its extra elements belong to the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class RouteSegmentTypeEx : RouteSegmentType
    {
        /// <summary>
        /// AltNameLanguage and AltName are separate arrays, with each item written as its own
        /// element. The serializer does not pair them with each other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AltNameLanguage")]
        public string[] AltNameLanguage;

        [System.Xml.Serialization.XmlElementAttribute("AltName")]
        public string[] AltName;

        public PointType FirstPoint;

        public PointType LastPoint;

        [System.Xml.Serialization.XmlElementAttribute("RoutePoint")]
        public PointType[] RoutePoint;

        public AngleType TurnAngle;

        public SpeedType Speed;

        public string TurnString;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string altNameString;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RouteSegmentDirectionType compassDirection;

        /// <summary>
        /// compassDirection, both junction types, isRoundabout, isTollRoad and oneway appear only
        /// when their Specified flag is true. For example, setting isTollRoad true without
        /// isTollRoadSpecified writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compassDirectionSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public JunctionType startJunctionType;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startJunctionTypeSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public JunctionType endJunctionType;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endJunctionTypeSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isRoundabout;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isRoundaboutSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isTollRoad;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isTollRoadSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public OnewayType oneway;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onewaySpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string primaryName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string primaryNameLanguage;

        /// <summary>
        /// roadType has no Specified flag, so it is always written, as the zero value of its enum
        /// unless set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RoadTypeEx roadType;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;

        /// <summary>
        /// areaType starts as unknown and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AreaTypeEx areaType  = AreaTypeEx.unknown;
    }
}
