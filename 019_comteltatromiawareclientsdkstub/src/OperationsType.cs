/*
 * Data operations serialized by name, Insert through Lock, numbered 0 to 4 in declaration order.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public enum OperationsType
    {
        
        Insert,
        
        Update,
        
        Delete,
        
        Query,
        
        Lock,
    }
}
