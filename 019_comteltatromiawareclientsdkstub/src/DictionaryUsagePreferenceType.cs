using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum DictionaryUsagePreferenceType {
        
        /// <remarks/>
        AD_AND_UD,
        
        /// <remarks/>
        AD_ONLY,
        
        /// <remarks/>
        PREFER_AD,
        
        /// <remarks/>
        PREFER_UD,
        
        /// <remarks/>
        UD_ONLY,
        
        /// <remarks/>
        UNKNOWN,
    }
}
