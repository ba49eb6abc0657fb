/*
 * Turn icon return options serialized as the lowercase text off, url or base64.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum ReturnTurnIconType
    {
        
        off,
        
        url,
        
        base64,
    }
}
