using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class RouteInstructionAdvanceType {
        
        /// <remarks/>
        public string Instruction;
        
        /// <remarks/>
        public DistanceType distance;
        
        /// <remarks/>
        public RouteGeometryType RouteInstructionGeometry;
        
        /// <remarks/>
        public EnvelopeType BoundingBox;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string duration;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sectionID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string viaPointID;
    }
}
