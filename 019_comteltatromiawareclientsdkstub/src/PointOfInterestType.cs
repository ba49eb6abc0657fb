using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class PointOfInterestType : AbstractPOIType {
        
        /// <remarks/>
        public POIAttributeListType POIAttributeList;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Point", Namespace="http://www.opengis.net/gml")]
        public PointType Point;
        
        /// <remarks/>
        public AddressType Address;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string POIName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phoneNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;
    }
}
