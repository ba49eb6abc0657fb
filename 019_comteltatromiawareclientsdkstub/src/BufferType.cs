/*
 * Input for a buffer calculation: a source geometry given through GML or xls shape fields, plus
 * the buffer distance, its unit and a resolution. Each shape field that is null is left out of the
 * written XML.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class BufferType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PointType Point;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public LineStringType LineString;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType CircleByCenterPoint;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public EllipseType Ellipse;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public CircularArcType CircularArc;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        /// <summary>
        /// distance has neither a default nor a Specified flag, so it is always written, as 0 when
        /// never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance;
        
        /// <summary>
        /// Without DefaultValue these initial values are always written, so an untouched instance
        /// sends distanceUnit M and resolution 4.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit = DistanceUnitType.M;
        
        /// <summary>
        /// The resolution is held as a string but typed xsd:integer in the XML, and it starts as
        /// the text 4.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string resolution = "4";
    }
}
