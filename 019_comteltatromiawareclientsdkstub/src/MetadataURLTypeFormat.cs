/*
 * Formats a metadata URL can point to, written to XML as XML, SGML or TXT.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public enum MetadataURLTypeFormat
    {
        
        XML,
        
        SGML,
        
        TXT,
    }
}
