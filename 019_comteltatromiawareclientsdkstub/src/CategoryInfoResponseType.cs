/*
 * Details returned for one category: its attribute columns, filters, direct query templates and
 * runtime parameters. Each list sits inside a wrapper element named after its field.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CategoryInfoResponseType {
        
        /// <summary>
        /// Because IsNullable is false, a null entry is skipped; a null array writes no
        /// AttributeList wrapper at all.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public AttributeType[] AttributeList;
        
        /// <summary>
        /// Items are written as _Filter elements, with xsi:type naming the concrete class from
        /// AbstractFilterType's XmlInclude list.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("_Filter", IsNullable=false)]
        public AbstractFilterType[] FilterList;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DirectQueryTemplate", IsNullable=false)]
        public DirectQueryDefType[] DirectQueryList;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeParameter", IsNullable=false)]
        public RuntimeParameterType[] RuntimeParameterList;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname;
    }
}
