/*
 * Stops of a route: a start point, any number of ViaPoint elements in array order, and an end
 * point. WayPointListTypeEx is included to add an ordering flag.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlInclude(typeof(WayPointListTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public class WayPointListType {
        
        public WayPointType StartPoint;
        
        [System.Xml.Serialization.XmlElementAttribute("ViaPoint")]
        public WayPointType[] ViaPoint;
        
        public WayPointType EndPoint;
    }
}

#pragma warning restore 1591
