/*
 * Refers to a filter by filterName and supplies its parameter values as repeated FilterParameter
 * elements; it is one of the two concrete template filters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class SimpleTemplateFilterType : AbstractTemplateFilterType {
        
        [System.Xml.Serialization.XmlElementAttribute("FilterParameter")]
        public FilterParameterType[] FilterParameter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filterName;
    }
}
