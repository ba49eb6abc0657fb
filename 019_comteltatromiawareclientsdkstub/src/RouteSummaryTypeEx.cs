/*
 * Summary extension with optional start and end times, a directions text and start and end
 * waypoints.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    /// <summary>
    /// Adds timing, directions and endpoints in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class RouteSummaryTypeEx : RouteSummaryType {
        
        /// <summary>
        /// Each DateTime element appears only when its Specified flag is true; when the flag is
        /// false the element is left out, whatever the DateTime holds.
        /// </summary>
        public System.DateTime startTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified;
        
        public System.DateTime endTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified;
        
        public string directions;
        
        /// <summary>
        /// These two waypoints are opengis elements inside a teltatro type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public WayPointType StartPoint;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public WayPointType EndPoint;
    }
}

#pragma warning restore 1591
