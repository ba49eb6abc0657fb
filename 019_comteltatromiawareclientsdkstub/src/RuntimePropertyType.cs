/*
 * A single runtime setting given as name and value attributes, unlike PropertyType, which puts its
 * value in text content.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class RuntimePropertyType
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value;
    }
}

#pragma warning restore 1591
