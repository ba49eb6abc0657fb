/*
 * Which location to use, CURRENT, LAST or CURRENT_OR_LAST, serialized by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum locationType
    {
        
        CURRENT,
        
        LAST,
        
        CURRENT_OR_LAST,
    }
}
