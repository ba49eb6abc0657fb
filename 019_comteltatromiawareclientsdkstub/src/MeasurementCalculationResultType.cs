/*
 * Result of a measurement, with perimeter, area and volume elements; any that are null are left
 * out.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class MeasurementCalculationResultType {
        
        public DistanceType Perimeter;
        
        public AreaType Area;
        
        public VolumeType Volume;
    }
}
