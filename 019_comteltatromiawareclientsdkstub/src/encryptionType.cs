/*
 * Encoding choices serialized as the three-letter codes ASC, B64 or CRP.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum encryptionType
    {
        
        ASC,
        
        B64,
        
        CRP,
    }
}
