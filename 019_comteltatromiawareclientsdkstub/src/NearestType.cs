using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <summary>
    /// The subtype in the teltatro namespace goes through this base type by using xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NearestTypeEx))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class NearestType {
        
        [System.Xml.Serialization.XmlElementAttribute("_Location")]
        public AbstractLocationType[] _Location;
        
        /// <summary>
        /// nearestCriterion is always written, and is proximity by default.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NearestCriterionType nearestCriterion = NearestCriterionType.Proximity;
    }
}
