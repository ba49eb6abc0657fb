/*
 * Metadata standard identifiers; the XML text is exactly TC211 or FGDC, matching the member names.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public enum MetadataURLTypeType
    {
        
        TC211,
        
        FGDC,
    }
}
