/*
 * Asks for the listing under one directory type and path.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryListRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname;
        
        /// <summary>
        /// The full flag is always written, as false by default, because it has no DefaultValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool full = false;
    }
}
