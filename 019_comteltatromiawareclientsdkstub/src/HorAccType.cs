using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class HorAccType {
        
        /// <remarks/>
        public DistanceType Distance;
        
        /// <remarks/>
        public AngleType Angle;
    }
}
