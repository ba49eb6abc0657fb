/*
 * Adds a nearest criterion to the distance search, always written and starting at Proximity.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class WithinDistanceTypeEx : WithinDistanceType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NearestCriterionTypeEx nearestCriterion = NearestCriterionTypeEx.Proximity;
    }
}
