/*
 * Concrete opengis segment with no members of its own; it adds only the include of
 * RouteSegmentTypeEx.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteSegmentTypeEx))]
    public class RouteSegmentType : AbstractRouteSegmentType
    {
    }
}
