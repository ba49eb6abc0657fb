/*
 * Extends the route response with advanced routing preferences and intersection geometry as child
 * elements, plus five route flags and units that XmlSerializer writes as attributes.
 */
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.stub {
    [XmlType(Namespace="http://www.teltatro.com/xls")]
    public class DetermineRouteResponseTypeEx : DetermineRouteResponseType {
        public RoutingPreferencesType AdvanceRoutePreferences;
        public RouteGeometryType IntersectionGeometry;
        /// <summary>
        /// No Specified flags accompany these attributes, so they are written every time; on
        /// reading, an absent attribute leaves its initializer in place.
        /// </summary>
        [XmlAttribute]
        public bool userPrefsOverridden = false;
        [XmlAttribute]
        public RoutePreferenceType routePreference = RoutePreferenceType.Fastest;
        [XmlAttribute]
        public TimeUnitType timeUnit = TimeUnitType.SEC;
        [XmlAttribute]
        public DistanceUnitType distanceUnit = DistanceUnitType.M;
        [XmlAttribute]
        public bool fellBackToMajorRoads = false;
    }
}
