using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class StreetNameType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directionalPrefix;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typePrefix;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string officialName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeSuffix;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directionalSuffix;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CompassPointEnumeration muniOctant;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool muniOctantSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string preAddress;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string postAddress;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
