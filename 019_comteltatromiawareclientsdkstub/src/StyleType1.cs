/*
 * Holds a single g element. Its XML type name is StyleType rather than the class name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(TypeName = "StyleType", Namespace = "http://www.teltatro.com/mxp")]
    public class StyleType1
    {
        public gType g;
    }
}
