using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public enum AccessRightType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Grant,
        
        /// <remarks/>
        Deny,
    }
}
