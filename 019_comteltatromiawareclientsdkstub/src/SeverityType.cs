/*
 * Message severity, Warning or Error, serialized by member name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum SeverityType
    {
        
        Warning,
        
        Error,
    }
}
