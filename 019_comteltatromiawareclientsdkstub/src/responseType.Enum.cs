/*
 * Response modes PERSISTENT or PUSH, written to XML by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum responseType
    {
        
        PERSISTENT,
        
        PUSH,
    }
}
