/*
 * Segment geometry scope written as ALL or END by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum SegmentGeometryType
    {
        
        ALL,
        
        END,
    }
}
