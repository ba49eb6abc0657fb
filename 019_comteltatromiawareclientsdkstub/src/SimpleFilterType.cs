/*
 * A single filter condition on one column, given by operator, column type, value and parameter
 * name, all as attributes.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class SimpleFilterType : AbstractFilterType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
        
        /// <summary>
        /// type has no Specified flag, so it is always written, as the enum's zero value when never
        /// set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterDefinitionType type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string columnName;
        
        /// <summary>
        /// Unlike CompoundFilterType, the operator here is a free string attribute rather than a
        /// LogicalOperatorType element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @operator;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string columnType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parameterName;
    }
}
