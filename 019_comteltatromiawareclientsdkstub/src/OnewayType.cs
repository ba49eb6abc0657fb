/*
 * Allowed travel directions written by member name, such as FROM_TO or NON_TRAVERSABLE, with
 * BIDIRECTIONAL as the zero default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum OnewayType
    {
        
        BIDIRECTIONAL,
        
        FROM_TO,
        
        TO_FROM,
        
        NON_TRAVERSABLE,
    }
}
