/*
 * Holds any mix of shapes in arrays grouped by kind; each array is written as repeated elements
 * named after its shape, in the GML or xls namespace.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <summary>
    /// The XML type name is Geometry, not the C# class name, so schemas and xsi:type references use
    /// Geometry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Geometry", Namespace="http://www.teltatro.com/xls")]
    public class XLSGeometry {
        
        [System.Xml.Serialization.XmlElementAttribute("CircleByCenterPoint", Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType[] CircleByCenterPoint;
        
        [System.Xml.Serialization.XmlElementAttribute("CircularArc", Namespace="http://www.opengis.net/xls")]
        public CircularArcType[] CircularArc;
        
        [System.Xml.Serialization.XmlElementAttribute("Ellipse", Namespace="http://www.opengis.net/xls")]
        public EllipseType[] Ellipse;
        
        [System.Xml.Serialization.XmlElementAttribute("Envelope", Namespace="http://www.opengis.net/gml")]
        public EnvelopeType[] Envelope;
        
        [System.Xml.Serialization.XmlElementAttribute("LinearRing", Namespace="http://www.opengis.net/gml")]
        public LinearRingType[] LinearRing;
        
        [System.Xml.Serialization.XmlElementAttribute("LineString", Namespace="http://www.opengis.net/gml")]
        public LineStringType[] LineString;
        
        [System.Xml.Serialization.XmlElementAttribute("MultiPolygon", Namespace="http://www.opengis.net/gml")]
        public MultiPolygonType[] MultiPolygon;
        
        /// <summary>
        /// Shapes are written grouped in declaration order, so input that lists a Polygon before a
        /// Point comes back with the Point first; the interleaving of kinds is not kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Point", Namespace="http://www.opengis.net/gml")]
        public PointType[] Point;
        
        [System.Xml.Serialization.XmlElementAttribute("Polygon", Namespace="http://www.opengis.net/gml")]
        public PolygonType[] Polygon;
    }
}
