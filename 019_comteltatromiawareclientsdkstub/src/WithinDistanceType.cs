/*
 * Selects results between a minimum and a maximum distance from a location; WithinDistanceTypeEx
 * is accepted here through xsi:type.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WithinDistanceTypeEx))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class WithinDistanceType {
        
        public AbstractLocationType _Location;
        
        public DistanceType MinimumDistance;
        
        public DistanceType MaximumDistance;
    }
}
