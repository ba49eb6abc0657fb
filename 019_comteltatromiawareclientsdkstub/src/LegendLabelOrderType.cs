/*
 * Sort order for legend labels, with NoValue as a third serializable choice beside Ascending and
 * Descending.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum LegendLabelOrderType
    {
        
        Ascending,
        
        Descending,
        
        NoValue,
    }
}
