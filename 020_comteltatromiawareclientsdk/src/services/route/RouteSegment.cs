using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;


namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for RouteSegment.
	/// A segment of a route, containing information about that segment.
	/// </summary>
	public class RouteSegment
	{
		/// <summary>
		/// Gets the languages of the alternate names for the segment. 
		/// </summary>
		public string[] AltNameLanguage
		{
			get { return this.m_altNameLanguages; }
		}
		
		/// <summary>
		/// Gets a list of alternate names for the segment, to give additional information about colloquial names, junction 
		/// numbers, and so forth. 
		/// </summary>
		public string[] AltName
		{
			get { return this.m_altNames; }
		}
		/// <summary>
		/// Gets the First point of the route. 
		/// </summary>
		public Point FirstPoint
		{
			get { return this.m_firstPoint; }
		}
		/// <summary>
		/// Gets the last point of the route. 
		/// </summary>
		public Point LastPoint
		{
			get { return this.m_lastPoint; }
		}
		/// <summary>
		/// List of all the Points included in the route, useful for drawing the route on a map. 
		/// </summary>
		public Point[] RoutePoint
		{
			get { return this.m_routePoints; }
		}
		/// <summary>
		/// Gets the Turn angle at the start of the segment.
		/// </summary>
		public Angle TurnAngle
		{
			get { return this.m_turnAngle; }
		}
		/// <summary>
		/// Gets the rate of movement.
		/// </summary>
		public Speed Speed
		{
			get { return this.m_speed; }
		}
		/// <summary>
		/// Gets the text instructions for performing the Turn at the start of the segment.
		/// </summary>
		public string TurnString
		{
			get { return this.m_turnString; }
		}
		/// <summary>
		/// Gets a list of alternate names for the segment, represented in a single string.
		/// </summary>
		public string altNameString
		{
			get { return this.m_altNameString; }
		}
		/// <summary>
		/// Gets compass direction of travel for the segment.
		/// </summary>
		public RouteSegmentDirection compassDirection
		{
			get { return this.m_compassDirection; }
		}
		/// <summary>
		/// Gets a type indicating what kind of junction occurs at the start of the segment. 
		/// </summary>
		public JunctionType startJunctionType
		{
			get { return this.m_startJT; }
		}
		/// <summary>
		/// Gets a startJunctionType is specified or not.
		/// Returns true if startJunctionType is present.
		/// </summary>
		public bool startJunctionTypeSpecified
		{
			get { return this.m_startJTSpecified; }
		}
		/// <summary>
		/// Gets a type indicating what kind of junction occurs at the end of the segment. 
		/// </summary>
		public JunctionType endJunctionType
		{
			get { return this.m_endJT; }
		}
		/// <summary>
		/// Gets a endJunctionType is specified or not.
		/// Returns true if endJunctionType is present.
		/// </summary>
		public bool endJunctionTypeSpecified
		{
			get { return this.m_endJTSpecified; }	
		}
		/// <summary>
		/// Gets a boolean indicating whether the segment is a roundabout. true indicates yes, false indicates no.
		/// </summary>
		public bool isRoundabout
		{
			get { return this.m_isRoundAbout; }
		}
		/// <summary>
		/// Gets a isRoundAbout is specified or not. 
		/// Returns true if isRoundAbout is present.
		/// </summary>
		public bool isRoundAboutSpecified
		{
			get { return this.m_isRoundAboutSpecified; }
		}
		/// <summary>
		/// Gets a boolean indicating whether the segment is a tollroad (may or may not represent a toll road for a particular vehicle type). 
		/// true indicates yes, false indicates no. 
		/// </summary>
		public bool isTollRoad
		{
			get { return this.m_isTollRoad; }
		}
		/// <summary>
		/// Gets a isTollRoad is specified or not. 
		/// Returns true if isTollRoad is present.
		/// </summary>
		public bool isTollRoadSpecified
		{
			get { return this.m_isTollRoadSpecified; }
		}
		/// <summary>
		/// Gets the one-way type of the segment.
		/// </summary>
		public OnewayType oneway
		{
			get { return this.m_onewayType; }
		}
		/// <summary>
		/// Gets a onewayType is specified or not. 
		/// </summary>
		public bool onewaySpecified
		{
			get { return this.m_onewaySpecified;}
		}
		/// <summary>
		/// Gets the primary name of the road for this segment.
		/// </summary>
		public string primaryName
		{
			get { return this.m_primaryName; }
		}
		/// <summary>
		/// Gets the language of the primaryName, if it is different from the default language. 
		/// </summary>
		public string primaryNameLanguage
		{
			get { return this.m_primaryNameLanguage; }
		}
		/// <summary>
		/// Gets the type of road, which allows you to determine if you get a specific road class for a route, or if tollroads are included. 
		/// </summary>
		public RoadType roadType
		{
			get { return this.m_roadType; }
		}
		/// <summary>
		/// Indicates type of region the segment passes through (high Speed controlled access highway, building, river etc.). 
		/// </summary>
		public AreaTypeEx areaType
		{
			get { return this.m_areaType; }
		}
		/// <summary>
		/// Gets a Unique identifier of the RouteSegment. 
		/// </summary>
		public string ID
		{
			get { return this.m_id; }
		}
		/// <summary>
		/// Gets a Zoomextents of the route. 
		/// </summary>
		public Envelope BoundingBox
		{
			get { return this.m_boundingBox; }
		}
		/// <summary>
		/// Gets the Route Distance.
		/// </summary>
		public Distance Distance
		{
			get { return this.m_distance; }
		}
		/// <summary>
		/// Gets the name of this segment.
		/// </summary>
		public string Name
		{
			get { return this.m_name; }
		}
		/// <summary>
		/// Gets the Travel Time to navigate through this segment. 
		/// </summary>
		public string TravelTime
		{
			get { return this.m_travelTime; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rste">RouteSegmentTypeEx</param>
		public RouteSegment(RouteSegmentTypeEx rste)
		{
			// Members are copied one by one from the stub. Optional references stay null when
			// absent, and a null stub is rejected with an Exception rather than producing an empty
			// segment.
			if (rste!=null) 
			{
				// The name arrays are the stub's own arrays, not copies, so a change to either
				// shows in the other.
				this.m_altNames = rste.AltName;
				this.m_altNameLanguages = rste.AltNameLanguage;
				this.m_altNameString = rste.altNameString;
				this.m_areaType = rste.areaType;
				if (rste.BoundingBox != null)
				{
					this.m_boundingBox = new Envelope((EnvelopeType)rste.BoundingBox);
				}
				// compassDirection and roadType are always wrapped, even when the stub carries no
				// value for them.
				this.m_compassDirection = new RouteSegmentDirection(rste.compassDirection);
				if (rste.Distance != null) 
				{
					this.m_distance = new Distance((DistanceType)rste.Distance);
				}
				// Value-type members follow the stub's Specified flags. The value and its flag are
				// copied only when the flag is set; otherwise the flag stays false and the value
				// keeps its default. Callers must check the matching Specified property before
				// relying on the value.
				if (rste.endJunctionTypeSpecified)
				{
					this.m_endJT = rste.endJunctionType;
					this.m_endJTSpecified = true;
				}
				if (rste.FirstPoint != null)
				{
					this.m_firstPoint = new Point(rste.FirstPoint);
				}
				this.m_id = rste.id;
				if (rste.isRoundaboutSpecified) 
				{
					this.m_isRoundAbout = rste.isRoundabout;
					this.m_isRoundAboutSpecified = true;
				}
				if (rste.isTollRoadSpecified) 
				{
					this.m_isTollRoad = rste.isTollRoad;
					this.m_isTollRoadSpecified = true;
				}
				if (rste.LastPoint != null)
				{
					this.m_lastPoint = new Point(rste.LastPoint);
				}
				this.m_name = rste.name;
				if (rste.onewaySpecified) 
				{
					this.m_onewayType = rste.oneway;
					this.m_onewaySpecified = true;
				}
				this.m_primaryName = rste.primaryName;
				this.m_primaryNameLanguage = rste.primaryNameLanguage;
				this.m_roadType = new RoadType(rste.roadType);
				PointType[] routePoints =  rste.RoutePoint;
				// A null or empty point list leaves RoutePoint null, so callers see null rather
				// than an empty array.
				if (routePoints != null && routePoints.Length>0)
				{
					this.m_routePoints = new Point[routePoints.Length];
					for (int i=0; i<routePoints.Length; i++)
					{							
						this.m_routePoints[i] = new Point(routePoints[i]);
					}
				}
				if (rste.Speed != null)
				{
					this.m_speed = new Speed(rste.Speed);
				}
				if (rste.startJunctionTypeSpecified) 
				{
					this.m_startJT = rste.startJunctionType;
					this.m_startJTSpecified = true;
				}
				// TravelTime stays the raw string from the message and is not parsed.
				this.m_travelTime = rste.TravelTime;
				if (rste.TurnAngle != null)
				{
					this.m_turnAngle = new Angle(rste.TurnAngle);
				}
				this.m_turnString = rste.TurnString;

			} 
			else 
			{
				throw new Exception("Invalid RouteSegmentTypeEx:NULL");    
			}
		}


		//Attributes
		private AreaTypeEx m_areaType;
		private RouteSegmentDirection m_compassDirection;
		private JunctionType m_endJT;
		private OnewayType m_onewayType;
		private JunctionType m_startJT;

		private string[] m_altNames = null;
		private string[] m_altNameLanguages = null;
		private string m_altNameString = null;
		private Envelope m_boundingBox = null;
		private Distance m_distance = null;
		private bool m_endJTSpecified = false;
		private Point m_firstPoint = null;
		private string m_id = null;
		private bool m_isRoundAbout = false;
		private bool m_isRoundAboutSpecified = false;
		private bool m_isTollRoad = false;
		private bool m_isTollRoadSpecified = false;
		private Point m_lastPoint = null;
		private string m_name = null;
		private bool m_onewaySpecified = false;
		private string m_primaryName = null;
		private string m_primaryNameLanguage = null;
		private RoadType m_roadType = null;
		private Point[] m_routePoints = null;
		private Speed m_speed = null;
		private bool m_startJTSpecified = false;
		private string m_travelTime = null;
		private Angle m_turnAngle = null;
		private string m_turnString = null;


	}




}
