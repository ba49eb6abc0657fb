using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class XLSType {
        
        /// <remarks/>
        public AbstractHeaderType _Header;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("_Body")]
        public AbstractBodyType[] _Body;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal version;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang;
    }
}
