using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class RequestType : AbstractBodyType {
        
        /// <remarks/>
        public AbstractRequestParametersType _RequestParameters;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string methodName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string maximumResponses;
    }
}
