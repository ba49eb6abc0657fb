/*
 * Extended request header in the teltatro namespace. It adds language, encoding, reference-system,
 * timeout and isocc attributes. Its base lives in opengis, so an instance placed in a header field
 * is marked with a teltatro xsi:type.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class RequestHeaderTypeEx : RequestHeaderType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestLanguage;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string responseLanguage;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string responseEncoding;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestSRSName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string responseSRSName;
        
        /// <summary>
        /// Written only together with timeOutSpecified. For example, timeOut 30 with the flag false
        /// writes no timeOut attribute at all, and on read the flag turns true only when the
        /// attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal timeOut;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeOutSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isocc;
    }
}

#pragma warning restore 1591
