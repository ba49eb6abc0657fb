using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class EllipseType : AbstractGeometricPrimitiveType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pos", Namespace="http://www.opengis.net/gml")]
        public DirectPositionType pos;
        
        /// <remarks/>
        public LengthType majorAxis;
        
        /// <remarks/>
        public LengthType minorAxis;
        
        /// <remarks/>
        public AngleType1 rotation;
    }
}
