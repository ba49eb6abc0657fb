/*
 * Pairs an attributeRef attribute with a value carried as the element's text content, for example
 * an AttributeValue element whose text is the value.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/mxp")]
    public class AttributeValueType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRef;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
