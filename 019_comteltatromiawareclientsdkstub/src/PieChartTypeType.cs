/*
 * Pie chart shapes, Full or Half, with Unknown as a third value written by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum PieChartTypeType
    {
        
        Full,
        
        Half,
        
        Unknown,
    }
}
