/*
 * Maps two spatial filters and the expression they share. The within-distance filter pairs a
 * distance with a geometry, and the general filter pairs an operator with a geometry. Both test
 * the same attribute-or-expression element.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class FindWithinDistanceFilterType : AbstractMXPFilterType {
        
        public SpatialValueExpressionType SpatialValueExpression;
        
        public LengthType Distance;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class SpatialValueExpressionType {
        
        public string AttributeName;
        
        public TeltatroSpatialExpressionType TeltatroSpatialExpression;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class TeltatroSpatialExpressionType {
        
        /// <summary>
        /// The expression is the element's text, and an srsName attribute names its reference
        /// system.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class SpatialFilterType : AbstractMXPFilterType {
        
        public SpatialValueExpressionType SpatialValueExpression;
        
        public string Operator;
        
        /// <summary>
        /// The geometry is qualified in the GML namespace, while the rest of the filter stays in
        /// mxp.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
    }
}
