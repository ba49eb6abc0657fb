/*
 * Extends the directory request with filter criteria, a filter query, alias renames and runtime
 * properties; these members are written after the inherited ones.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryRequestTypeEx : DirectoryRequestType {
        
        [System.Xml.Serialization.XmlElementAttribute("FilterCriteria")]
        public FilterCriteriaType[] FilterCriteria;
        
        public FilterQueryType FilterQuery;
        
        /// <summary>
        /// Written as a RequestInfoList wrapper holding RequestInfo items; a null entry is skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("RequestInfo", IsNullable=false)]
        public RequestInfoType[] RequestInfoList;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeProperty", IsNullable=false)]
        public RuntimePropertyType[] RuntimePropertyList;
    }
}
