/*
 * Combines child filters with a logical operator and nests through the _Filter array, which may
 * hold simple or compound filters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CompoundFilterType", Namespace="http://www.teltatro.com/xls")]
    public class CompoundFilterType : AbstractFilterType {
        
        public LogicalOperatorType @operator;
        
        [System.Xml.Serialization.XmlElementAttribute("_Filter")]
        public AbstractFilterType[] _Filter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterDefinitionType type;
        
        /// <summary>
        /// This must be set true for the type attribute to be written; deserialization sets it true
        /// when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified;
    }
}
