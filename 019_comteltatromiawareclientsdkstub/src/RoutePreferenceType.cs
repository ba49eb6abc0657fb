/*
 * Route cost preferences serialized by name; unlike the nearest-criterion enum it has no Easiest
 * member.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum RoutePreferenceType
    {
        
        Fastest,
        
        Shortest,
        
        Pedestrian,
    }
}
