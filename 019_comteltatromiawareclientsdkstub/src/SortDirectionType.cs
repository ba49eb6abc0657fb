/*
 * Sort direction serialized as Ascending or Descending; Ascending is the zero default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum SortDirectionType
    {
        
        Ascending,
        
        Descending,
    }
}
