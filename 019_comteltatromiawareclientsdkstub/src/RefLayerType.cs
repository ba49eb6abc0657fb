/*
 * Kinds of referenced map layer, serialized by name, with Unknown declared last as value 3.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RefLayerType
    {
        
        NamedLayer,
        
        DynamicLayer,
        
        BasemapLayer,
        
        Unknown,
    }
}
