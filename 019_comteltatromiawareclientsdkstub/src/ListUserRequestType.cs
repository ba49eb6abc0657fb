/*
 * Request to list users, scoped by enterprise and domain name attributes that are omitted when
 * null.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListUserRequestType : AbstractRequestParametersType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }
}
