/*
 * Identifier kinds serialized as the uppercase names given, such as MSISDN, IMSI, EME_MSID and
 * IPV6; MSISDN is value 0 and thus the default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum msIDType
    {
        
        MSISDN,
        
        MIN,
        
        IMSI,
        
        IMEI,
        
        MDN,
        
        EME_MSID,
        
        IPV4,
        
        IPV6,
        
        ASID,
        
        SESSID,
    }
}
