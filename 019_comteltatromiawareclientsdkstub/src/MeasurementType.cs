/*
 * Input for a measurement calculation: a shape given by polygon, circle, arc or ellipse fields,
 * the kind of measurement, and the unit and dimension used.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class MeasurementType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType CircleByCenterPoint;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public CircularArcType CircularArc;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public EllipseType Ellipse;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MeasurementCalculationType measurementType;
        
        /// <summary>
        /// measurementType is written only when this is true; while it is false the XML carries no
        /// measurementType attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measurementTypeSpecified;
        
        /// <summary>
        /// There is no DefaultValue, so KM and Item2 are written on every request unless changed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit = DistanceUnitType.KM;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DimensionType dimension = DimensionType.Item2;
    }
}
