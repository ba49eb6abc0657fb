/*
 * Geometry kinds for a legend, serialized by name; NoValue appears in XML as that literal text.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum LegendGeometryType
    {
        
        Point,
        
        Line,
        
        Region,
        
        NoValue,
    }
}
