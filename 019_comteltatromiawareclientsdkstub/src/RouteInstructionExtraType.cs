/*
 * Extra data for one route instruction: distance, icon, geometry and the segments it covers as
 * elements, with name, time, time unit and turn-icon mode as attributes.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    /// <summary>
    /// Extra per-instruction data in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class RouteInstructionExtraType {
        
        public DistanceType distance;
        
        public string iconImage;
        
        public RouteGeometryType RouteInstructionGeometry;
        
        [System.Xml.Serialization.XmlElementAttribute("RouteSegment")]
        public RouteSegmentTypeEx[] RouteSegment;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double time;
        
        /// <summary>
        /// time is written only while this is true. For example, time 42.5 with this flag false
        /// leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeSpecified;
        
        /// <summary>
        /// Because of their initializers, timeUnit and returnTurnIcon are always written. They keep
        /// SEC and off when a document being read leaves them out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TimeUnitType timeUnit = TimeUnitType.SEC;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ReturnTurnIconType returnTurnIcon = ReturnTurnIconType.off;
    }
}

#pragma warning restore 1591
