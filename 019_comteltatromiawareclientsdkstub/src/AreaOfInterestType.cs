using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class AreaOfInterestType : AbstractDataType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CircleByCenterPoint", Namespace="http://www.opengis.net/gml")]
        public CircleByCenterPointType CircleByCenterPoint;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Polygon", Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Envelope", Namespace="http://www.opengis.net/gml")]
        public EnvelopeType Envelope;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MultiPolygon", Namespace="http://www.opengis.net/gml")]
        public MultiPolygonType MultiPolygon;
    }
}
