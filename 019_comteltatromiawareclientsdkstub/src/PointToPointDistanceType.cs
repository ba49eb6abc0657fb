/*
 * Input for the distance between a start point and an end point, with the calculation kind, unit
 * and dimension.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PointToPointDistanceType {
        
        public PointType startPoint;
        
        public PointType endPoint;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceCalculationType distanceType;
        
        /// <summary>
        /// distanceType is written only when this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceTypeSpecified;
        
        /// <summary>
        /// These are always written, so an untouched instance sends KM and Item2.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit = DistanceUnitType.KM;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DimensionType dimension = DimensionType.Item2;
    }
}
