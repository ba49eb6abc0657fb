/*
 * Input for a point in geometry test: a point and a shape given by polygon, circle, arc or ellipse
 * fields, with an optional tolerance and unit.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PointInGeometryType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PointType Point;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType CircleByCenterPoint;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public CircularArcType CircularArc;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public EllipseType Ellipse;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance;
        
        /// <summary>
        /// tolerance is written only when this is true, so a tolerance of 0 can be sent on purpose
        /// or left out entirely.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toleranceSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit;
        
        /// <summary>
        /// Unlike the other calculation types, distanceUnit has no initial value here, so it stays
        /// unwritten until both it and this flag are set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceUnitSpecified;
        
        /// <summary>
        /// There is no DefaultValue, so the Item2 dimension is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DimensionType dimension = DimensionType.Item2;
    }
}
