/*
 * A node in a category tree: each instance holds its path, description and a flag, and nests child
 * categories as repeated Category elements.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CategoryType {
        
        [System.Xml.Serialization.XmlElementAttribute("Category")]
        public CategoryType[] Category;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;
        
        /// <summary>
        /// hasSubCategory is stored separately from the Category array, so nothing here keeps the
        /// two in agreement.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasSubCategory;
    }
}
