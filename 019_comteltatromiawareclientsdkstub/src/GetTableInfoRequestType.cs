/*
 * Identifies one table by enterprise, domain, data source and table name, each a string attribute
 * that is left out when null.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class GetTableInfoRequestType : AbstractRequestParametersType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataSourceName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tableName;
    }
}
