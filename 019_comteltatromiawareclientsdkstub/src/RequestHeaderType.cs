/*
 * Request header whose client name, password, session, spatial reference and MSID are all
 * attributes. A null string leaves its attribute out. RequestHeaderTypeEx is included so it can
 * take this header's place.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RequestHeaderTypeEx))]
    public class RequestHeaderType : AbstractHeaderType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientPassword;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sessionID;
        
        /// <summary>
        /// DataType anyURI maps this string to xs:anyURI.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string srsName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MSID;
    }
}

#pragma warning restore 1591
