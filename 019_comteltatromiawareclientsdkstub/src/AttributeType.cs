/*
 * Describes one column of a category: its alias, column name, type and whether it is part of the
 * primary key.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class AttributeType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @alias;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string columnName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// This is a plain bool without DefaultValue, so primaryKey is written on every
        /// serialization, false included.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool primaryKey;
    }
}
