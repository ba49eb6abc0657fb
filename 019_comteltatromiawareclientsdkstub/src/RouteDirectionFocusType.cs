/*
 * Focus choice for route directions, NONE, START or END, serialized by member name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RouteDirectionFocusType
    {
        
        NONE,
        
        START,
        
        END,
    }
}
