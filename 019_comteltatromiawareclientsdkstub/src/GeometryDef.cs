/*
 * Defines the XML shapes for a feature's geometry and for style references by attribute. The
 * geometry holder offers one field per shape kind, each an optional child element. Its subclass
 * adds an attributeRef attribute. The two style types share the same pair of fields: an untyped
 * style payload and an attributeRef attribute.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    /// <summary>
    /// This lets a field declared as the base type carry the subclass, which is written with an
    /// xsi:type attribute.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeometryAttributeValueType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class FeatureGeometryType {
        /// <summary>
        /// The shapes come from two namespaces: the ellipse and the circular arc are qualified in
        /// the opengis xls namespace, and every other shape is in GML. Each non-null field is
        /// written in declaration order, so several shapes can appear at once.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PointType Point;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public EllipseType Ellipse;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType CircleByCenterPoint;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public CircularArcType CircularArc;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiPolygonType MultiPolygon;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public LineStringType LineString;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiPointType MultiPoint;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiCurveType MultiCurve;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiSurfaceType MultiSurface;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiGeometryType MultiGeometry;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class GeometryAttributeValueType : FeatureGeometryType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRef;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StyleAttributeValueType {
        /// <summary>
        /// This is declared as object, so its runtime type must be one the serializer already
        /// knows, and it is written with an xsi:type attribute.
        /// </summary>
        public object _Style;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRef;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class GeometryAttributeDefaultStyleType {
        public object _Style;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRef;
    }

  
}
