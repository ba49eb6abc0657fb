/*
 * Fields results can be sorted by, written to XML as Name, Type or Distance.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum SortCriteriaType
    {
        
        Name,
        
        Type,
        
        Distance,
    }
}
