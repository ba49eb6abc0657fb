/*
 * Whether listed layer types are included or excluded, written to XML as Include or Exclude.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum LayerTypeFilter
    {
        
        Include,
        
        Exclude,
    }
}
