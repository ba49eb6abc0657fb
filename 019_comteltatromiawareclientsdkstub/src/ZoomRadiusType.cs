/*
 * Zoom radius modes, Inner or Cross, serialized by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum ZoomRadiusType
    {
        
        Inner,
        
        Cross,
    }
}
