using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum ContentChangeEventType {
        
        /// <remarks/>
        update,
        
        /// <remarks/>
        insert,
        
        /// <remarks/>
        remove,
    }
}
