using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum ErrorCodeType {
        
        /// <remarks/>
        RequestVersionMismatch,
        
        /// <remarks/>
        ResponseVersionMismatch,
        
        /// <remarks/>
        ValueNotRecognized,
        
        /// <remarks/>
        NotSupported,
        
        /// <remarks/>
        Inconsistent,
        
        /// <remarks/>
        OtherXml,
        
        /// <remarks/>
        DeliveryFailure,
        
        /// <remarks/>
        SecurityFailure,
        
        /// <remarks/>
        Unknown,
    }
}
