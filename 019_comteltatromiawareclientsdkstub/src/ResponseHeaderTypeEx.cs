/*
 * Adds a responseSRSName attribute to the response header, written only when it is not null.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    /// <summary>
    /// Extension header in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class ResponseHeaderTypeEx : ResponseHeaderType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string responseSRSName;
    }
}

#pragma warning restore 1591
