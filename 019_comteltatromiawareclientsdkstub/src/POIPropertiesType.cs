using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class POIPropertiesType : AbstractPOISelectionCriteriaType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("_POIProperty")]
        public AbstractPOIPropertyType[] _POIProperty;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryType;
    }
}
