/*
 * Adds a reference point and a nearest criterion to the boundary search; Proximity is always
 * written because it has no DefaultValue.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class WithinBoundaryTypeEx : WithinBoundaryType {
        
        public PointType UserRefPt;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NearestCriterionTypeEx nearestCriterion = NearestCriterionTypeEx.Proximity;
    }
}
