/*
 * Whether something applies to a feature or a label, or is unspecified, written by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public enum UseType
    {
        
        feature,
        
        label,
        
        unspecified,
    }
}
