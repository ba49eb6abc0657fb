/*
 * A style referenced only through its namedStyleIdentifier child element. CustomizedNamedStyleType
 * extends it.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomizedNamedStyleType))]
    public class NamedStyleType
    {
        public string namedStyleIdentifier;
    }
}
