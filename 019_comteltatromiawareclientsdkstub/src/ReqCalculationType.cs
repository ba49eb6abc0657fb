/*
 * One calculation in a request, holding distance, point in geometry, measurement or buffer input,
 * each written only when non-null, plus an ID attribute.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class ReqCalculationType {
        
        public PointToPointDistanceType PointToPointDistance;
        
        public PointInGeometryType PointInGeometry;
        
        public MeasurementType Measurement;
        
        public BufferType Buffer;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID;
    }
}
