/*
 * Generic name-value pair: name is an attribute and Value is the text content. It serves the
 * AdditionalField and LocalGeocodePreference lists.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class PropertyType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
