#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    /// <summary>
    /// Extension waypoint in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class WayPointTypeEx : WayPointType {
        
        /// <summary>
        /// Defaults to zero; an int attribute with no Specified flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stopTime = 0;
    }
}

#pragma warning restore 1591
