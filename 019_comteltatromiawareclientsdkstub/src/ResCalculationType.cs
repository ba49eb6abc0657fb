/*
 * One calculation result, holding a distance, containment, measurement or buffer outcome, plus an
 * ID attribute.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class ResCalculationType {
        
        public DistanceType Distance;
        
        public ContainmentType Containment;
        
        /// <summary>
        /// Containment is written only when this is true; reading sets it when the element is
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContainmentSpecified;
        
        public MeasurementCalculationResultType Measurement;
        
        public BufferResultType Buffer;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
    }
}
