/*
 * Asks for details of one category, named by directory type and path, with flags for extra
 * sections.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CategoryInfoRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname;
        
        /// <summary>
        /// Without DefaultValue both flags are always written, so the request states false
        /// explicitly unless they are set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool returnDirectQuery = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool returnRuntimeParameter = false;
    }
}
