/*
 * Query against a named category, carrying a direct query, a pass-through query or both, with a
 * reference point and sort options.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class QueryRequestType : AbstractRequestParametersType {
        
        public DirectQueryType DirectQuery;
        
        public PassThroughQueryType PassThroughQuery;
        
        public PointType UserRefPt;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string categoryName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sortCriteria;
        
        /// <summary>
        /// These three initial values have no DefaultValue, so Proximity, Ascending and M appear in
        /// every written request.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NearestCriterionTypeEx nearestCriterion = NearestCriterionTypeEx.Proximity;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SortDirectionType sortDirection = SortDirectionType.Ascending;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit = DistanceUnitType.M;
    }
}
