/*
 * Whether presentation content is given as URL or Data, written by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum presentationContentType
    {
        
        URL,
        
        Data,
    }
}
