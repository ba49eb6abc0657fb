/*
 * Maps name/value properties, nested property sets and a bare geometry value. A property set
 * writes its properties first and then its child sets, both as unwrapped repeated elements, so
 * sets can nest to any depth. The property class is renamed to PropertyType in the schema.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PropertyType", Namespace="http://www.teltatro.com/mxp")]
    public class MXPPropertyType {
        
        /// <summary>
        /// Both name and value are attributes, so each property is an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class PropertySetType {
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public MXPPropertyType[] property;
        
        [System.Xml.Serialization.XmlElementAttribute("propertySet")]
        public PropertySetType[] propertySet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class SpatialValueType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
    }
}
