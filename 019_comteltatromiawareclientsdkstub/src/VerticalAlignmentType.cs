/*
 * Vertical alignment choices serialized by name; Center is declared first and so is the default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum VerticalAlignmentType
    {
        
        Center,
        
        Baseline,
        
        Top,
        
        Bottom,
    }
}
