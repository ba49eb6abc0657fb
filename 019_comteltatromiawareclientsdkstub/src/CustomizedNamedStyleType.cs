/*
 * A named style that also carries an inline Style element next to its inherited identifier.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class CustomizedNamedStyleType : NamedStyleType
    {
        public StyleType1 Style;
    }
}
