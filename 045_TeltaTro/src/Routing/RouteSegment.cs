using System;
using TeltaTro.Geometry;

#region Namespace Documentation
namespace TeltaTro.Routing
{
#endregion

	/// <summary>
	/// Represents a leg of a route.
	/// </summary>
	public class RouteSegment
	{
		/// <summary>
		/// The string fields start as empty strings and the name list as an empty array, so they
		/// are never null unless a setter passes null.
		/// </summary>
		string _segmentID = "";
		MultiCurve _geometry;
		DPoint[] _points;
		string _primaryName = "";
		string[] _alternateNameList = new string[0];
		string _turnAngleString = "";
		CompassDirection _compassDirection;
		string _compassStringValue = "";
		TimeSpan _time;
		Distance _distance;
		Angle _angle;
		Velocity _velocity;
		RoadType _roadType;
		bool _tollRoad;
		OneWayType _oneWayType;
		bool _roundabout;
		bool _roundaboutExit;
		JunctionType _startJunctionType;
		JunctionType _endJunctionType;

		internal RouteSegment()
		{
		}		
	
		/// <summary>
		/// Unique identifier for the route segment.
		/// </summary>
		public string SegmentID
		{
			get { return _segmentID; }
		}

		/// <summary>
		/// The geometry of the route segment.
		/// </summary>
		public MultiCurve Geometry
		{
			get { return _geometry; }
		}

		/// <summary>
		/// Kept internal, unlike Geometry, and not exposed on the public surface.
		/// </summary>
		internal DPoint[] Points
		{
			get { return _points; }
		}

		/// <summary>
		/// The primary name of the road.
		/// </summary>
		public string PrimaryName
		{
			get { return _primaryName; }
		}

		/// <summary>
		/// Alternate names of the road.
		/// </summary>
		public string[] AlternateNameList
		{
			get { return _alternateNameList; }
		}

		/// <summary>
		/// Turn angle string.
		/// </summary>
		public string TurnAngleString
		{
			get { return _turnAngleString; }
		}

		/// <summary>
		/// The compass direction.
		/// </summary>
		public CompassDirection CompassDirection
		{
			get { return _compassDirection; }
		}

		/// <summary>
		/// The compass direction string value.
		/// </summary>
		public string CompassStringValue
		{
			get { return _compassStringValue; }
		}

		/// <summary>
		/// Travel time for the road.
		/// </summary>
		public TimeSpan Time
		{
			get { return _time; }
		}

		/// <summary>
		/// Distance of the route segment.
		/// </summary>
		public Distance Distance
		{
			get { return _distance; }
		}

		/// <summary>
		/// Angle of the turn around this route segment.
		/// </summary>
		public Angle Angle
		{
			get { return _angle; }
		}

		/// <summary>
		/// Velocity of travel along this route segment.
		/// </summary>
		public Velocity Velocity
		{
			get { return _velocity; }
		}

		/// <summary>
		/// RoadType for the road.
		/// </summary>
		public RoadType RoadType
		{
			get { return _roadType; }
		}

		/// <summary>
		/// True if the road is a toll road.
		/// </summary>
		public bool TollRoad
		{
			get { return _tollRoad; }
		}

		/// <summary>
		/// The OneWayType of the road.
		/// </summary>
		public OneWayType OneWayType
		{
			get { return _oneWayType; }
		}

		/// <summary>
		/// True if the road is a roundabout.
		/// </summary>
		public bool Roundabout
		{
			get { return _roundabout; }
		}

		/// <summary>
		/// True if the road is a roundabout exit.
		/// </summary>
		public bool RoundaboutExit
		{
			get { return _roundaboutExit; }
		}

		/// <summary>
		/// Type of start of the road.
		/// </summary>
		public JunctionType StartJunctionType
		{
			get { return _startJunctionType; }
		}

		/// <summary>
		/// Type of end of the road.
		/// </summary>
		public JunctionType EndJunctionType
		{
			get { return _endJunctionType; }
		}

		internal void SetSegmentID(string id)
		{
			_segmentID = id;
		}

		internal void SetGeometry(MultiCurve geometry)
		{
			_geometry = geometry;
		}

		internal void SetPoints(DPoint[] points)
		{
			_points = points;
		}

		internal void SetPrimaryName(string name)
		{
			_primaryName = name;
		}

		internal void SetAlternateNameList(string[] list)
		{
			_alternateNameList = list;
		}
		
		internal void SetTurnAngleString(string str)
		{
			_turnAngleString = str;
		}

		internal void SetCompassDirection(CompassDirection dir)
		{
			_compassDirection = dir;
		}

		internal void SetCompassStringValue(string compassValue)
		{
			_compassStringValue = compassValue;
		}

		internal void SetTime(TimeSpan time)
		{
			_time = time;
		}

		internal void SetDistance(Distance distance)
		{
			_distance = distance;
		}

		internal void SetAngle(Angle angle)
		{
			_angle = angle;
		}

		internal void SetVelocity(Velocity velocity)
		{
			_velocity = velocity;
		}

		internal void SetRoadType(RoadType roadType)
		{
			_roadType = roadType;
		}

		internal void SetTollRoad(bool tollRoad)
		{
			_tollRoad = tollRoad;
		}

		internal void SetOneWayType(OneWayType type)
		{
			_oneWayType = type;
		}

		/// <summary>
		/// RoundaboutExit has no setter here, so it always remains false.
		/// </summary>
		internal void SetRoundabout(bool roundabout)
		{
			_roundabout = roundabout;
		}

		internal void SetStartJunctionType(JunctionType type)
		{
			_startJunctionType = type;
		}

		internal void SetEndJunctionType(JunctionType type)
		{
			_endJunctionType = type;
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
	}
}
