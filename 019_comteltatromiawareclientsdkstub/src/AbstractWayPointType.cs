/*
 * Empty abstract base for waypoints. Its includes let a member typed as this class hold
 * WayPointType or WayPointTypeEx, written with xsi:type.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    [System.Xml.Serialization.XmlInclude(typeof(WayPointTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WayPointType))]
    public abstract class AbstractWayPointType {
    }
}

#pragma warning restore 1591
