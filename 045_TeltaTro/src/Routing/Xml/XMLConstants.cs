/*
 * Holds, as compile-time string constants, the names and enumerated text values for the routing
 * XML layer, so each spelling is defined once. No member carries state or runs code: every entry
 * is a const field of one internal struct, read by name wherever a matching string is needed.
 * Groups follow the layout: request and response names, travel preferences, time and direction
 * settings, the Iso, matrix and multi-point names, updates, unit names and symbols, road type
 * labels, compass words, one-way states and boolean text. Several groups hold the same text under
 * different names, so a value alone does not say which group it came from.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Remoting.Messaging;
using System.Xml.Schema;
using System.Web;


namespace TeltaTro.Routing.Xml
{
	#region XML Constants

	/// <summary>
	/// The struct has only const fields, which C# treats as static, so no instance is ever needed
	/// and default(XMLConstants) holds no data. Internal access keeps these names inside this
	/// assembly. Const values are copied into each use when compiled, so any change to a value
	/// takes effect at every use once the assembly is rebuilt.
	/// </summary>
	internal struct XMLConstants
	{
		/// <summary>
		/// Values are compared as exact text. XML names are case-sensitive, so changing the case of
		/// any entry here (for example "RoutingRequestEnvelope" to "routingRequestEnvelope") makes
		/// it a different name.
		/// </summary>
		internal const string ROUTING_REQUEST_ENVELOPE = "RoutingRequestEnvelope";

		internal const string LOCALE = "Locale";

		internal const string ROUTE_POINT_LIST = "RoutePointList";
		internal const string START_POINT = "StartPoint";
		internal const string END_POINT = "EndPoint";

		internal const string SUCCESS_RESPONSE = "SuccessResponse";

		internal const string INCLUDE_ACTUAL_CONSTRAINTS = "IncludeActualConstraints";

		/// <summary>
		/// These three lower-case words are values rather than names. "none" and "end" appear again
		/// below as NONE and END, so a string switch cannot list SEGMENT_GEOMETRY_NONE and NONE as
		/// separate case labels, because the compiler rejects duplicate labels with the same
		/// constant.
		/// </summary>
		internal const string SEGMENT_GEOMETRY_ALL = "all";
		internal const string SEGMENT_GEOMETRY_NONE = "none";
		internal const string SEGMENT_GEOMETRY_END = "end";
		
		internal const string RETURN_STREET_DIRECTIONS = "ReturnStreetDirections";
		internal const string RETURN_SEGMENT_GEOMETRY = "ReturnSegmentGeometry";
		internal const string RETURN_SEGMENT_DATA = "ReturnSegmentData";
		internal const string USER_LOCALE = "UserLocale";

		internal const string STREET_LIST = "StreetList";
		internal const string STREET = "Street";
		internal const string STREET_DIRECTIONS = "StreetDirections";

		internal const string SEGMENT_LIST = "SegmentList";
		internal const string SEGMENT = "Segment";
		internal const string SEGMENT_DATA = "SegmentData";

		internal const string LINE_STRING = "LineString";

		internal const string SHORTEST_TIME = "ShortestTime";
		internal const string SHORTEST_DISTANCE = "ShortestDistance";

		internal const string TRAVEL_PREFERENCE_SET = "TravelPreferenceSet";
		internal const string TRAVEL_PREFERENCE = "TravelPreference";
		internal const string ROAD_TYPE_PREFERENCE = "RoadTypePreference";
		/// <summary>
		/// The four preference levels are lower-case text, unlike the PascalCase names around them.
		/// A case-sensitive comparison will not match "Avoid" against ROAD_TYPE_PREFERENCE_AVOID.
		/// </summary>
		internal const string ROAD_TYPE_PREFERENCE_AVOID = "avoid";
		internal const string ROAD_TYPE_PREFERENCE_LOW = "low";
		internal const string ROAD_TYPE_PREFERENCE_MEDIUM = "medium";
		internal const string ROAD_TYPE_PREFERENCE_HIGH = "high";
		internal const string ROAD_TYPE = "RoadType";

		internal const string ROUTING_FAULT_RESPONSE = "RoutingFaultResponse";

		internal const string TIME_OUT = "TimeOut";

		internal const string TIME_CONSTRAINTS = "TimeConstraints";

		internal const string STOP_THRESHOLD = "StopThreshold";

		internal const string START_TIME = "StartTime";
		internal const string END_TIME = "EndTime";
		internal const string START_DATE_TIME = "StartDateTime";
		internal const string END_DATE_TIME = "EndDateTime";
		/// <summary>
		/// DATE_TIME starts lower case, while START_DATE_TIME and END_DATE_TIME start upper case,
		/// so the two styles are distinct strings and must not be swapped.
		/// </summary>
		internal const string DATE_TIME = "dateTime";
		internal const string TIME_ZONE = "TimeZone";

		internal const string ALTERNATE_NAME_LIST = "AlternateNameList";
		internal const string ALTERNATE_NAME = "AlternateName";

		internal const string ONE_WAY_TYPE = "OneWayType";
		/// <summary>
		/// ONE_WAY is "Oneway" with a lower-case w, while ONE_WAY_TYPE is "OneWayType". The two
		/// differ in more than a suffix, so neither can be built from the other by appending text.
		/// </summary>
		internal const string ONE_WAY = "Oneway";
		internal const string TOLL_ROAD = "TollRoad";
		internal const string ROUNDABOUT = "Roundabout";
		internal const string START_JUNCTION_TYPE = "StartJunctionType";
		internal const string END_JUNCTION_TYPE = "EndJunctionType";

		internal const string PRIMARY_NAME = "PrimaryName";

		internal const string FELL_BACK_TO_MAJOR_ROADS = "FellBackToMajorRoads";

		internal const string MATRIX_ROUTE_REQUEST = "MatrixRouteRequest";
		internal const string MATRIX_ROUTE_POINTS = "MatrixRoutePoints";
		internal const string MATRIX_ROUTE_CONSTRAINTS = "MatrixRouteConstraints";
		internal const string MATRIX_ROUTE_RESPONSE_CONSTRAINTS = "MatrixRouteResponseConstraints";

		internal const string ROUTE_COST = "RouteCost";
		internal const string ROUTE_COST_FAULT = "RouteCostFault";
		internal const string ROUTE_COST_LIST = "RouteCostList";
		internal const string FAULT_MESSAGE = "FaultMessage";
		internal const string FAULT_CODE = "FaultCode";

		internal const string START_POINT_LIST = "StartPointList";
		internal const string END_POINT_LIST = "EndPointList";

		internal const string ISO_REQUEST = "IsoRequest";
		internal const string ISO_DEFINITION = "IsoDefinition";
		/// <summary>
		/// ISO_COST and ISO_COST_TAG hold the bare text "Cost" and "Tag" without the Iso prefix
		/// their constant names carry, so searching XML text for "Iso" will not find them.
		/// </summary>
		internal const string ISO_COST = "Cost";
		internal const string ISO_COST_TAG = "Tag";
		internal const string OVERRIDE_AMBIENT_SPEED = "OverrideAmbientSpeed";
		internal const string OVERRIDE_AMBIENT_SPEED_SET = "OverrideAmbientSpeedSet";
		internal const string DEFAULT_AMBIENT_SPEED = "DefaultAmbientSpeed";
		internal const string OVERRIDE_PROPAGATION_FACTOR = "OverridePropagationFactor";
		internal const string OVERRIDE_PROPAGATION_FACTOR_SET = "OverridePropagationFactorSet";
		internal const string DEFAULT_PROPAGATION_FACTOR = "DefaultPropagationFactor";
		internal const string PROPAGATION_FACTOR = "PropagationFactor";

		internal const string ISO_CONSTRAINTS = "IsoConstraints";
		internal const string ISO_RESPONSE_CONSTRAINTS = "IsoResponseConstraints";
		internal const string MAJOR_ROADS_ONLY = "MajorRoadsOnly";
		internal const string MAX_OFF_ROAD_DISTANCE = "MaxOffRoadDistance";
		/// <summary>
		/// From here the case style is mixed: "geometry" and "accessibleNodes" start lower case
		/// next to "ResultType" and "SimplificationFactor", so each entry must be copied exactly as
		/// written.
		/// </summary>
		internal const string GEOMETRY = "geometry";
		internal const string ACCESSIBLE_NODES = "accessibleNodes";
		internal const string RESULT_TYPE = "ResultType";
		internal const string SIMPLIFICATION_FACTOR = "SimplificationFactor";
		internal const string BANDING_STYLE = "BandingStyle";
		/// <summary>
		/// These two text values share the BANDING_STYLE_ prefix. No value list with a
		/// BOUNDARY_STYLE_ prefix is defined in this struct.
		/// </summary>
		internal const string BANDING_STYLE_DONUT = "donut";
		internal const string BANDING_STYLE_ENCOMPASSING = "encompassing";
		internal const string BOUNDARY_STYLE = "BoundaryStyle";
		internal const string INCLUDE_HOLES = "IncludeHoles";
		internal const string INCLUDE_ISLANDS = "IncludeIslands";
		internal const string ISO_RESULT = "IsoResult";
		internal const string MULTI_POLYGON = "MultiPolygon";
		internal const string MULTI_POINT = "MultiPoint";
		internal const string POLYGON_MEMBER = "polygonMember";
		internal const string POINT_MEMBER = "pointMember";
		internal const string INNER_BOUNDARY = "innerBoundaryIs";

		internal const string UPDATE_LIST = "UpdateList";
		internal const string UPDATE = "Update";
		internal const string POINT_UPDATE = "PointUpdate";
		internal const string SEGMENT_UPDATE = "SegmentUpdate";
		internal const string ROADTYPE_UPDATE = "RoadTypeUpdate";
		internal const string EXCLUDE = "Exclude";

		internal const string SPEED_UPDATE = "SpeedUpdate";
		internal const string SPEED_INCREASE = "SpeedIncrease";
		internal const string SPEED_DECREASE = "SpeedDecrease";

		internal const string ROUTING_SEGMENT_ID = "RoutingSegmentID";
		internal const string PERCENTAGE = "Percentage";

		internal const string MULTI_POINT_REQUEST = "MultiPointRequest";
		internal const string MULTI_POINT_LIST = "MultiPointList";
		internal const string INTERMEDIATE_POINT_LIST = "IntermediatePointList";
		internal const string INTERMEDIATE_POINT = "IntermediatePoint";
		internal const string MULTI_POINT_ROUTE_SECTION = "MultiPointRouteSection";
		internal const string MULTI_POINT_RESPONSE_CONSTRAINTS = "MultiPointResponseConstraints";
		internal const string MULTI_POINT_CONSTRAINTS = "MultiPointConstraints";
		internal const string OPTIMIZE_INTERMEDIATE_POINTS = "OptimizeIntermediatePoints";

		internal const string DIRECTION_CONSTRAINTS = "DirectionConstraints";
		internal const string DIRECTION_BREAK_TURN_ANGLE = "DirectionBreakTurnAngle";
		internal const string DIRECTIONS_GENERATOR_NAME = "DirectionsGeneratorName";
		internal const string DIRECTIONS_STYLE = "DirectionsStyle";
		internal const string FOCUS = "Focus";
		internal const string SHOW_DISTANCE = "ShowDistance";
		internal const string SHOW_TIME = "ShowTime";
		internal const string PRIMARY_NAME_ONLY = "PrimaryNameOnly";
		/// <summary>
		/// START, END and NONE repeat text already held by SEGMENT_GEOMETRY_END ("end") and
		/// SEGMENT_GEOMETRY_NONE ("none"). String.Equals returns true for either pair, so code that
		/// tells these settings apart must do it by context, not by the value.
		/// </summary>
		internal const string START = "start";
		internal const string END = "end";
		internal const string NONE = "none";
		internal const string NORMAL = "normal";
		internal const string TERSE = "terse";

		internal const string POINT = "Point";
		internal const string COORD = "coord";
		/// <summary>
		/// X, Y and Z each hold a single upper-case letter, the same as their names, while COORD
		/// just above is the lower-case "coord".
		/// </summary>
		internal const string X = "X";
		internal const string Y = "Y";
		internal const string Z = "Z";

		internal const string NAME_SET = "NameSet";
		internal const string NAME = "name";
		internal const string ABBREVIATION = "abbreviation";
		internal const string SECONDS_PER_UNIT = "secondsPerUnit";
		internal const string METRES_PER_UNIT = "metresPerUnit";
		internal const string TIME = "Time";
		internal const string TIME_UNIT = "TimeUnit";
		internal const string TIME_VALUE = "TimeValue";
		internal const string DISTANCE = "Distance";
		internal const string LINEAR_UNIT = "LinearUnit";
		internal const string ANGULAR_UNIT = "AngularUnit";
		internal const string LINEAR_VALUE = "LinearValue";
		internal const string VELOCITY = "Velocity";
		internal const string VELOCITY_UNIT = "VelocityUnit";
		internal const string VELOCITY_VALUE = "VelocityValue";

		/// <summary>
		/// Velocity unit symbols are lower-case abbreviations and must be matched exactly. Under an
		/// ordinal comparison, "MPH" is not equal to VELOCITY_UNIT_MPH.
		/// </summary>
		internal const string VELOCITY_UNIT_MPH = "mph";
		internal const string VELOCITY_UNIT_KPH = "kph";
		internal const string VELOCITY_UNIT_MTPS = "mtps";

		/// <summary>
		/// TIME_UNIT_SECOND and TIME_UNIT_MINUTE hold the same text as ANGLE_UNIT_SECOND and
		/// ANGLE_UNIT_MINUTE below. The words "second" and "minute" are therefore ambiguous unless
		/// the reader already knows whether it is reading a time unit or an angle unit.
		/// </summary>
		internal const string TIME_UNIT_SECOND = "second";
		internal const string TIME_UNIT_MINUTE = "minute";
		internal const string TIME_UNIT_HOUR = "hour";

		/// <summary>
		/// This group has six angle unit words. "second" and "minute" are shared with the time
		/// units above, while "radian", "grad", "gon" and "degree" occur only once in this struct.
		/// </summary>
		internal const string ANGLE_UNIT_SECOND = "second";
		internal const string ANGLE_UNIT_RADIAN = "radian";
		internal const string ANGLE_UNIT_MINUTE = "minute";
		internal const string ANGLE_UNIT_GRAD = "grad";
		internal const string ANGLE_UNIT_GON = "gon";
		internal const string ANGLE_UNIT_DEGREE = "degree";

		/// <summary>
		/// Road type labels contain spaces, which the XML standard does not allow in element or
		/// attribute names, so these strings can only appear as text or attribute values. Labels
		/// that differ only in spacing are different strings.
		/// </summary>
		internal const string ACCESS_WAY = "access way";
		internal const string BACK_ROAD = "back road";
		internal const string CONNECTOR = "connector";
		internal const string FERRY = "ferry";
		internal const string FOOTPATH = "footpath";

		/// <summary>
		/// Each label from here joins a road class to one of four density words, listed as dense
		/// urban, rural, suburban and urban. The ramp group instead mixes density words with road
		/// classes, as in "ramp limited access".
		/// </summary>
		internal const string LIMITED_ACCESS_DENSE_URBAN = "limited access dense urban";
		internal const string LIMITED_ACCESS_RURAL = "limited access rural";
		internal const string LIMITED_ACCESS_SUBURBAN = "limited access suburban";
		internal const string LIMITED_ACCESS_URBAN = "limited access urban";
		internal const string LOCAL_ROAD_DENSE_URBAN = "local road dense urban";
		internal const string LOCAL_ROAD_RURAL = "local road rural";
		internal const string LOCAL_ROAD_SUBURBAN = "local road suburban";
		internal const string LOCAL_ROAD_URBAN = "local road urban";
		internal const string MAJOR_LOCAL_ROAD_DENSE_URBAN = "major local road dense urban";
		internal const string MAJOR_LOCAL_ROAD_RURAL = "major local road rural";
		internal const string MAJOR_LOCAL_ROAD_SUBURBAN = "major local road suburban";
		internal const string MAJOR_LOCAL_ROAD_URBAN = "major local road urban";
		internal const string MAJOR_ROAD_DENSE_URBAN = "major road dense urban";
		internal const string MAJOR_ROAD_RURAL = "major road rural";
		internal const string MAJOR_ROAD_SUBURBAN = "major road suburban";
		internal const string MAJOR_ROAD_URBAN = "major road urban";
		internal const string MINOR_LOCAL_ROAD_DENSE_URBAN = "minor local road dense urban";
		internal const string MINOR_LOCAL_ROAD_RURAL = "minor local road rural";
		internal const string MINOR_LOCAL_ROAD_SUBURBAN = "minor local road suburban";
		internal const string MINOR_LOCAL_ROAD_URBAN = "minor local road urban";
		internal const string NORMAL_ROAD_DENSE_URBAN = "normal road dense urban";
		internal const string NORMAL_ROAD_RURAL = "normal road rural";
		internal const string NORMAL_ROAD_SUBURBAN = "normal road suburban";
		internal const string NORMAL_ROAD_URBAN = "normal road urban";
		internal const string PRIMARY_HIGHWAY_DENSE_URBAN = "primary highway dense urban";
		internal const string PRIMARY_HIGHWAY_RURAL = "primary highway rural";
		internal const string PRIMARY_HIGHWAY_SUBURBAN = "primary highway suburban";
		internal const string PRIMARY_HIGHWAY_URBAN = "primary highway urban";
		internal const string RAMP_DENSE_URBAN = "ramp dense urban";
		internal const string RAMP_LIMITED_ACCESS = "ramp limited access";
		internal const string RAMP_MAJOR_ROAD = "ramp major road";
		internal const string RAMP_PRIMARY_HIGHWAY = "ramp primary highway";
		internal const string RAMP_RURAL = "ramp rural";
		internal const string RAMP_SECONDARY_HIGHWAY = "ramp secondary highway";
		internal const string RAMP_SUBURBAN = "ramp suburban";
		internal const string RAMP_URBAN = "ramp urban";
		internal const string SECONDARY_HIGHWAY_DENSE_URBAN = "secondary highway dense urban";
		internal const string SECONDARY_HIGHWAY_RURAL = "secondary highway rural";
		internal const string SECONDARY_HIGHWAY_SUBURBAN = "secondary highway suburban";
		internal const string SECONDARY_HIGHWAY_URBAN = "secondary highway urban";

		/// <summary>
		/// The compass values are full PascalCase words, such as "NorthEast" rather than
		/// "Northeast", so the short constant names differ from the text they hold.
		/// </summary>
		internal const string N = "North";
		internal const string NE = "NorthEast";
		internal const string E = "East";
		internal const string SE = "SouthEast";
		internal const string S = "South";
		internal const string SW = "SouthWest";
		internal const string W = "West";
		internal const string NW = "NorthWest";

		/// <summary>
		/// One-way states are lower case with underscores, so "from to" or "FromTo" would not match
		/// FROM_TO.
		/// </summary>
		internal const string FROM_TO = "from_to";
		internal const string TO_FROM = "to_from";
		internal const string NON_TRAVERSABLE = "non_traversable";
		internal const string BIDIRECTIONAL = "bidirectional";
		
		/// <summary>
		/// SIMPLE, OTHER and UNKNOWN are lower-case text. Nothing in this struct maps "unknown" to
		/// any other value.
		/// </summary>
		internal const string SIMPLE = "simple";
		internal const string OTHER = "other";
		internal const string UNKNOWN = "unknown";
		
		/// <summary>
		/// TRUE and FALSE are lower-case text. In .NET, bool.ToString() yields "True" and "False",
		/// so writing a bool directly does not produce these values, while
		/// XmlConvert.ToString(bool) yields "true" and "false".
		/// </summary>
		internal const string TRUE = "true";
		internal const string FALSE = "false";
	}

#endregion
}
