/*
 * Groups a template filter and an MXP filter under an optional logical operator.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class FilterQueryType {
        
        public LogicalOperatorType @operator;
        
        /// <summary>
        /// Controls whether the operator element is written at all; reading sets it when the
        /// element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operatorSpecified;
        
        public AbstractTemplateFilterType TemplateFilter;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
    }
}
