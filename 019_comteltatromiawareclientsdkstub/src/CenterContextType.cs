using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class CenterContextType {
        
        /// <remarks/>
        public PointType CenterPoint;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DisplayScale;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DPI;
        
        /// <remarks/>
        public RadiusType Radius;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string azimuth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SRS;
    }
}
