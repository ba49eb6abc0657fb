/*
 * Names one directory through the directoryName attribute, as used in directory listing responses.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
    }
}
