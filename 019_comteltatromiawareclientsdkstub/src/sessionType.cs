/*
 * Session kinds APN or DIAL, serialized by member name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum sessionType
    {
        
        APN,
        
        DIAL,
    }
}
