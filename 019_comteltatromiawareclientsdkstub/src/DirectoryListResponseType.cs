/*
 * Listing result for one directory type and path, holding subdirectories and categories as
 * repeated Directory and Category elements with no wrapper.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryListResponseType {
        
        [System.Xml.Serialization.XmlElementAttribute("Directory")]
        public DirectoryType[] Directory;
        
        /// <summary>
        /// Each CategoryType can nest further categories, so one listing may carry a whole subtree.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Category")]
        public CategoryType[] Category;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname;
    }
}
