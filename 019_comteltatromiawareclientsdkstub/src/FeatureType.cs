/*
 * Concrete feature holding repeated AttributeValue, GeometryAttributeValue and StyleAttributeValue
 * elements. They are written in that order, after the inherited gml boundedBy element.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class FeatureType : AbstractFeatureType
    {
        [System.Xml.Serialization.XmlElementAttribute("AttributeValue")]
        public AttributeValueType[] AttributeValue;

        [System.Xml.Serialization.XmlElementAttribute("GeometryAttributeValue")]
        public GeometryAttributeValueType[] GeometryAttributeValue;

        [System.Xml.Serialization.XmlElementAttribute("StyleAttributeValue")]
        public StyleAttributeValueType[] StyleAttributeValue;
    }
}
