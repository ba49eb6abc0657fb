/*
 * Kind of result requested, GEOMETRY or ACCESSIBLE_NODES, serialized as those exact names.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum PreferredResultType
    {
        
        GEOMETRY,
        
        ACCESSIBLE_NODES,
    }
}
