/*
 * Place code kinds serialized by name as FCode or IATA.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum PlaceCodeTypeName
    {
        
        FCode,
        
        IATA,
    }
}
