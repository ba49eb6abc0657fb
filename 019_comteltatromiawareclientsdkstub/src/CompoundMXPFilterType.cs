/*
 * Combines child filters under one operator. XmlType renames the schema type, and each array item
 * becomes a repeated _Filter element with no wrapper.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CompoundFilterType", Namespace="http://www.teltatro.com/mxp")]
    public class CompoundMXPFilterType : AbstractMXPFilterType {
        
        public string Operator;
        
        [System.Xml.Serialization.XmlElementAttribute("_Filter")]
        public AbstractMXPFilterType[] _Filter;
    }
}
