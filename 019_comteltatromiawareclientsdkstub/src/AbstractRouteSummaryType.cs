/*
 * Abstract summary shared by RouteSummaryType and its Ex subclass: total time as text, total
 * distance and bounding box. Each is a child element and is left out when null.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {

    [System.Xml.Serialization.XmlInclude(typeof(RouteSummaryType))]
    [System.Xml.Serialization.XmlInclude(typeof(RouteSummaryTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public abstract class AbstractRouteSummaryType : AbstractDataType {
        
        public string TotalTime;
        
        public DistanceType TotalDistance;
        
        public EnvelopeType BoundingBox;
    }
}

#pragma warning restore 1591
