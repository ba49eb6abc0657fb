/*
 * Maps a column alias to a new name; the C# @ escape is not part of the written attribute name,
 * which is alias.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class RequestInfoType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @alias;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string newName;
    }
}
