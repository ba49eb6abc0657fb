/*
 * Carries a query text as the single query attribute, omitted when the string is null.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PassThroughQueryType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string query;
    }
}
