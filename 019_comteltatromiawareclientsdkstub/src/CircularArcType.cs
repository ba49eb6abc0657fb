using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class CircularArcType : AbstractGeometricPrimitiveType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pos", Namespace="http://www.opengis.net/gml")]
        public DirectPositionType pos;
        
        /// <remarks/>
        public LengthType innerRadius;
        
        /// <remarks/>
        public LengthType outerRadius;
        
        /// <remarks/>
        public AngleType1 startAngle;
        
        /// <remarks/>
        public AngleType1 endAngle;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interpolationSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurveInterpolationType interpolation = CurveInterpolationType.circularArcCenterPointWithRadius;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("1")]
        public string numArc = "1";
    }
}
