/*
 * Side of the street, LEFT, RIGHT or UNKNOWN, serialized by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum StreetSideType
    {
        
        LEFT,
        
        RIGHT,
        
        UNKNOWN,
    }
}
