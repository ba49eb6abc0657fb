/*
 * Junction kinds serialized by member name, so renaming OTHER, SIMPLE or UNKNOWN changes the XML
 * text.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum JunctionType
    {
        
        OTHER,
        
        SIMPLE,
        
        UNKNOWN,
    }
}
