/*
 * Abstract base for route segments, holding distance, travel time, bounding box and a name
 * attribute. RouteSegmentType and RouteSegmentTypeEx inherit these opengis elements.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlInclude(typeof(RouteSegmentTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteSegmentType))]
    public abstract class AbstractRouteSegmentType
    {
        public DistanceType Distance;

        /// <summary>
        /// Stored as a plain string, so the serializer does not check its format.
        /// </summary>
        public string TravelTime;

        public EnvelopeType BoundingBox;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
}
