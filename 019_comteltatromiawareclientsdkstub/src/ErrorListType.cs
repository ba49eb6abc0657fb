using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class ErrorListType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Error")]
        public ErrorType[] Error;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SeverityType highestSeverity = SeverityType.Warning;
    }
}
