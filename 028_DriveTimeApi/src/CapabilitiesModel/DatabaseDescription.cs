using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace DriveTimeApi.CapabilitiesModel
{
    [DataContract]
    public partial class DataBaseRoot
    {
        /// <summary>
        /// Wrapper for the databases describe response. Only the first entry of Databases is ever
        /// read, so any further entries are ignored.
        /// </summary>
        [DataMember(Name = "databases", EmitDefaultValue = false)]
        public List<Database> Databases { get; set; }
    }

    [DataContract]
    public partial class DataSetRoot
    {
        /// <summary>
        /// Wrapper for the datasets describe response. As with DataBaseRoot, only the first entry
        /// of DataSets is read.
        /// </summary>
        [DataMember(Name = "dataSets", EmitDefaultValue = false)]
        public List<DataSet> DataSets { get; set; }
    }

    [DataContract]
    public partial class Database
    {
        /// <summary>
        /// Gets or Sets DataSets
        /// </summary>
        [DataMember(Name = "dataSets", EmitDefaultValue = false)]
        public List<object> DataSets { get; set; }
    }

    [DataContract]
    public partial class DataSet
    {
        /// <summary>
        /// Gets or Sets DataSetMetadatas
        /// </summary>
        [DataMember(Name = "dataSetMetadatas", EmitDefaultValue = false)]
        public DataSetMetadatas DataSetMetadatas { get; set; }
    }

    /// <summary>
    /// Flags and option lists reported for one dataset. Every member uses EmitDefaultValue = false,
    /// so a false flag or a null list is left out when serializing. On reading, a missing flag
    /// stays false, so "reported false" and "not reported" look the same. The List&lt;object&gt;
    /// members keep whatever element objects the deserializer produces and are not converted to
    /// typed values.
    /// </summary>
    [DataContract]
    public class DataSetMetadatas
    {
        /// <summary>
        /// Gets or Sets StreetLevel
        /// </summary>
        [DataMember(Name = "streetLevel", EmitDefaultValue = false)]
        public bool StreetLevel { get; set; }

        /// <summary>
        /// Gets or Sets UserGeneratedContent
        /// </summary>
        [DataMember(Name = "userGeneratedContent", EmitDefaultValue = false)]
        public bool UserGeneratedContent { get; set; }

        /// <summary>
        /// Gets or Sets DetailedPolitical
        /// </summary>
        [DataMember(Name = "detailedPolitical", EmitDefaultValue = false)]
        public bool DetailedPolitical { get; set; }

        /// <summary>
        /// Gets or Sets ByRoute
        /// </summary>
        [DataMember(Name = "byRoute", EmitDefaultValue = false)]
        public bool ByRoute { get; set; }

        /// <summary>
        /// Gets or Sets Points
        /// </summary>
        [DataMember(Name = "points", EmitDefaultValue = false)]
        public bool Points { get; set; }

        /// <summary>
        /// Gets or Sets Soq
        /// </summary>
        [DataMember(Name = "soq", EmitDefaultValue = false)]
        public bool Soq { get; set; }

        /// <summary>
        /// Gets or Sets Satellite
        /// </summary>
        [DataMember(Name = "satellite", EmitDefaultValue = false)]
        public bool Satellite { get; set; }

        /// <summary>
        /// Gets or Sets ZipWithinCounty
        /// </summary>
        [DataMember(Name = "zipWithinCounty", EmitDefaultValue = false)]
        public bool ZipWithinCounty { get; set; }

        /// <summary>
        /// Gets or Sets Navigation
        /// </summary>
        [DataMember(Name = "navigation", EmitDefaultValue = false)]
        public bool Navigation { get; set; }

        /// <summary>
        /// Gets or Sets ExpandedRouting
        /// </summary>
        [DataMember(Name = "expandedRouting", EmitDefaultValue = false)]
        public bool ExpandedRouting { get; set; }

        /// <summary>
        /// Gets or Sets PostOfficeBox
        /// </summary>
        [DataMember(Name = "postOfficeBox", EmitDefaultValue = false)]
        public bool PostOfficeBox { get; set; }

        /// <summary>
        /// Gets or Sets Birdkeye
        /// </summary>
        [DataMember(Name = "birdkeye", EmitDefaultValue = false)]
        public bool Birdkeye { get; set; }

        /// <summary>
        /// Gets or Sets Hybrid
        /// </summary>
        [DataMember(Name = "hybrid", EmitDefaultValue = false)]
        public bool Hybrid { get; set; }

        /// <summary>
        /// Gets or Sets StreetHighNumbers
        /// </summary>
        [DataMember(Name = "streetHighNumbers", EmitDefaultValue = false)]
        public bool StreetHighNumbers { get; set; }

        /// <summary>
        /// Gets or Sets Spanning
        /// </summary>
        [DataMember(Name = "spanning", EmitDefaultValue = false)]
        public bool Spanning { get; set; }

        /// <summary>
        /// Gets or Sets SoqFill
        /// </summary>
        [DataMember(Name = "soqFill", EmitDefaultValue = false)]
        public bool SoqFill { get; set; }

        /// <summary>
        /// Gets or Sets CompleteRulingClass
        /// </summary>
        [DataMember(Name = "completeRulingClass", EmitDefaultValue = false)]
        public bool CompleteRulingClass { get; set; }

        /// <summary>
        /// Gets or Sets NotVerified
        /// </summary>
        [DataMember(Name = "notVerified", EmitDefaultValue = false)]
        public bool NotVerified { get; set; }

        /// <summary>
        /// Gets or Sets NotNavigable
        /// </summary>
        [DataMember(Name = "notNavigable", EmitDefaultValue = false)]
        public bool NotNavigable { get; set; }

        /// <summary>
        /// Gets or Sets Speedprofile
        /// </summary>
        [DataMember(Name = "speedprofile", EmitDefaultValue = false)]
        public bool Speedprofile { get; set; }

        /// <summary>
        /// Gets or Sets Emc2
        /// </summary>
        [DataMember(Name = "emc2", EmitDefaultValue = false)]
        public bool Emc2 { get; set; }

        /// <summary>
        /// Gets or Sets Traffic
        /// </summary>
        [DataMember(Name = "traffic", EmitDefaultValue = false)]
        public bool Traffic { get; set; }

        /// <summary>
        /// Gets or Sets LocalRouteOptimization
        /// </summary>
        [DataMember(Name = "localRouteOptimization", EmitDefaultValue = false)]
        public List<object> LocalRouteOptimization { get; set; }

        /// <summary>
        /// Gets or Sets GeocodeType
        /// </summary>
        [DataMember(Name = "geocodeType", EmitDefaultValue = false)]
        public List<object> GeocodeType { get; set; }

        /// <summary>
        /// Gets or Sets LocationSpanningType
        /// </summary>
        [DataMember(Name = "locationSpanningType", EmitDefaultValue = false)]
        public List<object> LocationSpanningType { get; set; }

        /// <summary>
        /// Gets or Sets TrafficHistoricTimebuckets
        /// </summary>
        [DataMember(Name = "trafficHistoricTimebuckets", EmitDefaultValue = false)]
        public List<object> TrafficHistoricTimebuckets { get; set; }

        /// <summary>
        /// Gets or Sets AddressFields
        /// </summary>
        [DataMember(Name = "addressFields", EmitDefaultValue = false)]
        public List<object> AddressFields { get; set; }

        /// <summary>
        /// Gets or Sets SpeedUnits
        /// </summary>
        [DataMember(Name = "speedUnits", EmitDefaultValue = false)]
        public List<object> SpeedUnits { get; set; }

        /// <summary>
        /// Gets or Sets TimeUnits
        /// </summary>
        [DataMember(Name = "timeUnits", EmitDefaultValue = false)]
        public List<object> TimeUnits { get; set; }

        /// <summary>
        /// Gets or Sets CostFunctions
        /// </summary>
        [DataMember(Name = "costFunctions", EmitDefaultValue = false)]
        public List<object> CostFunctions { get; set; }

        /// <summary>
        /// Gets or Sets ReturnFormats
        /// </summary>
        [DataMember(Name = "returnFormats", EmitDefaultValue = false)]
        public List<object> ReturnFormats { get; set; }

        /// <summary>
        /// Gets or Sets BandingStyles
        /// </summary>
        [DataMember(Name = "bandingStyles", EmitDefaultValue = false)]
        public List<object> BandingStyles { get; set; }

        /// <summary>
        /// Gets or Sets DistanceUnits
        /// </summary>
        [DataMember(Name = "distanceUnits", EmitDefaultValue = false)]
        public List<object> DistanceUnits { get; set; }

        /// <summary>
        /// Gets or Sets CommuteModes
        /// </summary>
        [DataMember(Name = "commuteModes", EmitDefaultValue = false)]
        public List<object> CommuteModes { get; set; }

        /// <summary>
        /// Gets or Sets TimeBreakdownSupport
        /// </summary>
        [DataMember(Name = "timeBreakdownSupport", EmitDefaultValue = false)]
        public bool TimeBreakdownSupport { get; set; }

        /// <summary>
        /// Gets or Sets OffroadCostingSupport
        /// </summary>
        [DataMember(Name = "offroadCostingSupport", EmitDefaultValue = false)]
        public bool OffroadCostingSupport { get; set; }

        /// <summary>
        /// Gets or Sets Snapping
        /// </summary>
        [DataMember(Name = "snapping", EmitDefaultValue = false)]
        public bool Snapping { get; set; }

        /// <summary>
        /// Gets or Sets SpatialFilter
        /// </summary>
        [DataMember(Name = "spatialFilter", EmitDefaultValue = false)]
        public bool SpatialFilter { get; set; }

        /// <summary>
        /// Gets or Sets AltRoutes
        /// </summary>
        [DataMember(Name = "altRoutes", EmitDefaultValue = false)]
        public bool AltRoutes { get; set; }

        /// <summary>
        /// Gets or Sets SearchTopN
        /// </summary>
        [DataMember(Name = "topN", EmitDefaultValue = false)]
        public bool SearchTopN { get; set; }

        /// <summary>
        /// Gets or Sets Time
        /// </summary>
        [DataMember(Name = "time", EmitDefaultValue = false)]
        public List<List<string>> Time { get; set; }

        /// <summary>
        /// Gets or Sets Distance
        /// </summary>
        [DataMember(Name = "distance", EmitDefaultValue = false)]
        public List<List<string>> Distance { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        [DataMember(Name = "version", EmitDefaultValue = false)]
        public string Version { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line debug dump with one "name: value" line per member, in
            // declaration order. Booleans print as True or False. A null string or list appends
            // nothing, leaving the label with an empty value.
            var sb = new StringBuilder();
            sb.Append("class DataSetMetadatas {\n");
            sb.Append("  streetLevel: ").Append(StreetLevel).Append("\n");
            sb.Append("  userGeneratedContent: ").Append(UserGeneratedContent).Append("\n");
            sb.Append("  detailedPolitical: ").Append(DetailedPolitical).Append("\n");
            sb.Append("  byRoute: ").Append(ByRoute).Append("\n");
            sb.Append("  points: ").Append(Points).Append("\n");
            sb.Append("  soq: ").Append(Soq).Append("\n");
            sb.Append("  satellite: ").Append(Satellite).Append("\n");
            sb.Append("  zipWithinCounty: ").Append(ZipWithinCounty).Append("\n");
            sb.Append("  navigation: ").Append(Navigation).Append("\n");
            sb.Append("  expandedRouting: ").Append(ExpandedRouting).Append("\n");
            sb.Append("  postOfficeBox: ").Append(PostOfficeBox).Append("\n");
            sb.Append("  birdkeye: ").Append(Birdkeye).Append("\n");
            sb.Append("  hybrid: ").Append(Hybrid).Append("\n");
            sb.Append("  streetHighNumbers: ").Append(StreetHighNumbers).Append("\n");
            sb.Append("  spanning: ").Append(Spanning).Append("\n");
            sb.Append("  soqFill: ").Append(SoqFill).Append("\n");
            sb.Append("  completeRulingClass: ").Append(CompleteRulingClass).Append("\n");
            sb.Append("  notVerified: ").Append(NotVerified).Append("\n");
            sb.Append("  notNavigable: ").Append(NotNavigable).Append("\n");
            sb.Append("  speedprofile: ").Append(Speedprofile).Append("\n");
            sb.Append("  emc2: ").Append(Emc2).Append("\n");
            sb.Append("  traffic: ").Append(Traffic).Append("\n");
            // StringBuilder.Append(object) calls the list's ToString, which gives the list's type
            // name rather than its elements. The list lines from here down therefore show no
            // contents.
            sb.Append("  localRouteOptimization: ").Append(LocalRouteOptimization).Append("\n");
            sb.Append("  geocodeType: ").Append(GeocodeType).Append("\n");
            sb.Append("  locationSpanningType: ").Append(LocationSpanningType).Append("\n");
            sb.Append("  trafficHistoricTimebuckets: ").Append(TrafficHistoricTimebuckets).Append("\n");
            sb.Append("  addressFields: ").Append(AddressFields).Append("\n");
            sb.Append("  speedUnits: ").Append(SpeedUnits).Append("\n");
            sb.Append("  timeUnits: ").Append(TimeUnits).Append("\n");
            sb.Append("  costFunctions: ").Append(CostFunctions).Append("\n");
            sb.Append("  returnFormats: ").Append(ReturnFormats).Append("\n");
            sb.Append("  bandingStyles: ").Append(BandingStyles).Append("\n");
            sb.Append("  distanceUnits: ").Append(DistanceUnits).Append("\n");
            sb.Append("  commuteModes: ").Append(CommuteModes).Append("\n");
            sb.Append("  timeBreakdownSupport: ").Append(TimeBreakdownSupport).Append("\n");
            sb.Append("  offroadCostingSupport: ").Append(OffroadCostingSupport).Append("\n");
            sb.Append("  snapping: ").Append(Snapping).Append("\n");
            sb.Append("  spatialFilter: ").Append(SpatialFilter).Append("\n");
            sb.Append("  altRoutes: ").Append(AltRoutes).Append("\n");
            // The label uses the property name searchTopN, while the serialized name is "topN".
            // Anyone matching this dump against raw JSON must map between the two.
            sb.Append("  searchTopN: ").Append(SearchTopN).Append("\n");
            // Time and Distance are lists of lists, so they print a type name too, not their
            // values.
            sb.Append("  time: ").Append(Time).Append("\n");
            sb.Append("  distance: ").Append(Distance).Append("\n");
            sb.Append("  name: ").Append(Name).Append("\n");
            sb.Append("  description: ").Append(Description).Append("\n");
            sb.Append("  type: ").Append(Type).Append("\n");
            sb.Append("  version: ").Append(Version).Append("\n");
            // The closing line ends with a newline, like every field line.
            sb.Append("}\n");
            return sb.ToString();
        }        
    }
}
