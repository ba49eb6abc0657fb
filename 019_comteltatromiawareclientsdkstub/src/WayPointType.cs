/*
 * Concrete waypoint: a location of any AbstractLocationType subtype the serializer knows, its
 * geocode match code, and a stop attribute.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlInclude(typeof(WayPointTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public class WayPointType : AbstractWayPointType {
        
        public AbstractLocationType _Location;

        public GeocodingQOSType GeocodeMatchCode;

        /// <summary>
        /// stop starts as true and is always written, so a document without it reads back as true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool stop = true;
    }
}

#pragma warning restore 1591
