/*
 * Multiline label modes written to XML by name; NoValue is an ordinary member, serialized as the
 * literal text NoValue.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum LabelMultilineModeType
    {
        
        On,
        
        Off,
        
        Compute,
        
        NoValue,
    }
}
