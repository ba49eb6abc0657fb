/*
 * Route request kinds in a routing namespace, serialized with their exact casing, such as
 * ISOChrone and ISODistance.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/route")]
    public enum RouteType
    {
        
        PointToPoint,
        
        MultiPoint,
        
        Matrix,
        
        ISOChrone,
        
        ISODistance,
        
        DataQuery,
    }
}
