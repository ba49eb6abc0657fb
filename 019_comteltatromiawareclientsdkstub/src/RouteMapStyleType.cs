/*
 * Route map styles, written to XML as Overview or Maneuver.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum RouteMapStyleType
    {
        
        Overview,
        
        Maneuver,
    }
}
