/*
 * Adds viaPointsOrdered, which starts as false and, lacking a Specified flag, is always written.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class WayPointListTypeEx : WayPointListType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool viaPointsOrdered = false;        
    }
}

#pragma warning restore 1591
