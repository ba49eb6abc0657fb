/*
 * Joins several template filters under one logical operator; children may themselves be combined
 * filters, so the structure nests to any depth.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CombineTemplateFilterType : AbstractTemplateFilterType {
        
        public LogicalOperatorType @operator;
        
        [System.Xml.Serialization.XmlElementAttribute("TemplateFilter")]
        public AbstractTemplateFilterType[] TemplateFilter;
    }
}
