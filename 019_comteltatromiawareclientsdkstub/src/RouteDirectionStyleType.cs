/*
 * Direction text styles serialized by name as NORMAL or TERSE.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RouteDirectionStyleType
    {
        
        NORMAL,
        
        TERSE,
    }
}
