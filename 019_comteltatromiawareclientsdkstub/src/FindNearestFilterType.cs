/*
 * Maps a nearest-search filter. It holds an attribute or expression, a result cap kept as a string
 * that the serializer maps to xsd:integer, repeated MaxDistance elements, and a geometry qualified
 * in the GML namespace.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class FindNearestFilterType : AbstractMXPFilterType {
        
        public SpatialValueExpressionType SpatialValueExpression;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MaxResults;
        
        [System.Xml.Serialization.XmlElementAttribute("MaxDistance")]
        public LengthType[] MaxDistance;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
    }
}
