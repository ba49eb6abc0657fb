using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public enum DrawModeType {
        
        /// <remarks/>
        feature,
        
        /// <remarks/>
        group,
    }
}
