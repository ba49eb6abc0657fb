/*
 * A set of filter parameter values under an ID, optionally joined by a logical operator.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class FilterCriteriaType {
        
        [System.Xml.Serialization.XmlElementAttribute("FilterParameter")]
        public FilterParameterType[] FilterParameter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LogicalOperatorType LogicalOperator;
        
        /// <summary>
        /// The LogicalOperator attribute is written only when this is true; reading sets it when
        /// the attribute appears.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogicalOperatorSpecified;
    }
}
