/*
 * Response header with an optional ErrorList element and a sessionID attribute.
 * ResponseHeaderTypeEx is included, so a header carrying that xsi:type reads back as the extended
 * class.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlInclude(typeof(ResponseHeaderTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public class ResponseHeaderType : AbstractHeaderType {
        
        public ErrorListType ErrorList;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sessionID;
    }
}

#pragma warning restore 1591
