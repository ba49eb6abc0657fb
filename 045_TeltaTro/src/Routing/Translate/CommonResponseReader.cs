/*
 * Converts what the routing service client returns into the engine's own types: unit enums,
 * duration strings, numeric road and area codes, coordinate strings, polygon and point geometries,
 * route summaries, directions, and one-way and junction enums. Each method is static and stands
 * alone. The only shared state is one coordinate system, created when the class is first used and
 * attached to every geometry built here. A lookup that meets an unrecognised value throws
 * RoutingException with a message read from the RouteStrings resources. The methods with try
 * blocks rethrow any failure, including service exceptions, as RoutingException.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using com.teltatro.miaware.clientsdk.services.route;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;
using com.teltatro.miaware.clientsdk.common;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using DistanceUnit = TeltaTro.Geometry.DistanceUnit;

namespace TeltaTro.Routing.Translate
{
	/// <summary>
	/// Every member that does work is static, so callers use the class without creating an
	/// instance.
	/// </summary>
	class CommonResponseReader
	{
		/// <summary>
		/// Created once, when the class is first touched, from whatever session is current at that
		/// moment. Every ring, multipolygon, multipoint and multicurve built below is tagged with
		/// it, and incoming coordinates are used as they are, without reprojection. If the session
		/// or factory call fails here, the failure appears as a TypeInitializationException on
		/// first use of any member.
		/// </summary>
		private static CoordSys _geometryCoordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");


		/// <summary>
		/// Empty, since nothing in the class keeps instance state.
		/// </summary>
		internal CommonResponseReader()
		{
			
		}
		
		/// <summary>
		/// Maps the service's five distance units one to one. Any other value, such as an enum
		/// number outside the five, throws RoutingException with the InvalidDistanceUnit text.
		/// toMxtRouteSummary relies on this to convert the total distance's unit.
		/// </summary>
		internal static DistanceUnit toMxtDistanceUnit(com.teltatro.miaware.clientsdk.stub.DistanceUnitType distUnit)
		{
			switch(distUnit)
			{
				case com.teltatro.miaware.clientsdk.stub.DistanceUnitType.KM:
					return DistanceUnit.Kilometer;
				case com.teltatro.miaware.clientsdk.stub.DistanceUnitType.M:
					return DistanceUnit.Meter;
				case com.teltatro.miaware.clientsdk.stub.DistanceUnitType.MI:
					return DistanceUnit.Mile;
				case com.teltatro.miaware.clientsdk.stub.DistanceUnitType.FT:
					return DistanceUnit.Foot;
				case com.teltatro.miaware.clientsdk.stub.DistanceUnitType.YD:
					return DistanceUnit.Yard;
				default:
					// A new ResourceManager is built on each failing call, and the message is
					// looked up for the current UI culture in this assembly's RouteStrings
					// resources.
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidDistanceUnit"));				
			}
		}

		/// <summary>
		/// Same pattern for hours, minutes and seconds; any other value throws with the
		/// InvalidTimeUnit text.
		/// </summary>
		internal static TimeUnit toMxtTimeUnit(com.teltatro.miaware.clientsdk.stub.TimeUnitType unit)
		{
			switch(unit)
			{
				case com.teltatro.miaware.clientsdk.stub.TimeUnitType.HRS:
					return TimeUnit.Hour;
				case com.teltatro.miaware.clientsdk.stub.TimeUnitType.MIN:
					return TimeUnit.Minute;
				case com.teltatro.miaware.clientsdk.stub.TimeUnitType.SEC:
					return TimeUnit.Second;
				default:
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidTimeUnit"));
				
			}
		}


		/// <summary>
		/// The time (following the start character
		/// &apos;T&apos;) must follow the format:
		/// [#H][#M][#S]
		/// </summary>
		/// <param name="duration">Travel time in string format.</param>
		/// <returns>Travel Time in Seconds.</returns>
		internal static int ParseTimeDuration(String duration)
		{
			// Each part stays zero when its letter is absent, because IndexOf then returns -1 and
			// the guards below need a position above zero.
			int travelInHour	= 0;
			int travelInMinutes = 0;
			int travelInSeconds = 0;
			int timeDigitSize = 0;

			int timePart  = duration.IndexOf("T");
			int HourPart  = duration.IndexOf("H");
			// LastIndexOf is used here, not IndexOf, so that in a string that also carries an M
			// before the T, the M after the T is the one read; H and S use their first occurrence.
			int MinutePart = duration.LastIndexOf("M");
			int SecondPart = duration.IndexOf("S");

			// Only the one or two characters just before each letter are read: if the character
			// two places back is a digit, two digits are taken, otherwise one. Example "PT1H30M":
			// H is at 3 and the character at 1 is 'T', so one digit gives 1 hour; M is at 6 and
			// the character at 4 is '3', so "30" gives 30 minutes.
			if(HourPart>0)
			{
				//Determine the before Hour size can be 1 or 2
				timeDigitSize = System.Char.IsDigit(duration[HourPart - 2])?2:1;
				travelInHour = System.Convert.ToInt32(duration.Substring(HourPart -timeDigitSize, timeDigitSize),
                     System.Globalization.CultureInfo.CurrentCulture);
			}
			
			if(MinutePart>0)
			{
				timeDigitSize = System.Char.IsDigit(duration[MinutePart - 2])?2:1;
				travelInMinutes = System.Convert.ToInt32(duration.Substring(MinutePart -timeDigitSize, timeDigitSize),
                     System.Globalization.CultureInfo.CurrentCulture);
			}

			if(SecondPart>0)
			{
				timeDigitSize = System.Char.IsDigit(duration[SecondPart - 2])?2:1;
				travelInSeconds = System.Convert.ToInt32(duration.Substring(SecondPart -timeDigitSize, timeDigitSize),
                     System.Globalization.CultureInfo.CurrentCulture);
			}
			// Continuing the example, no S means the seconds stay 0, giving 0 + 30*60 + 1*3600 =
			// 5400.
			return (int)(travelInSeconds + travelInMinutes*60 + travelInHour*3600);
		}

		/// <summary>
		/// Maps the three speed units; MPS maps to Mtps. Any other value throws with the
		/// InvalidVelocityUnit text.
		/// </summary>
		internal static VelocityUnit toMxtVelocityUnit(com.teltatro.miaware.clientsdk.stub.SpeedUnitType unit)
		{
			switch(unit)
			{
				case com.teltatro.miaware.clientsdk.stub.SpeedUnitType.KPH:
					return VelocityUnit.Kph;
				case com.teltatro.miaware.clientsdk.stub.SpeedUnitType.MPH:
					return VelocityUnit.Mph;
				case com.teltatro.miaware.clientsdk.stub.SpeedUnitType.MPS:
					return VelocityUnit.Mtps;
				default:
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidVelocityUnit"));
				
			}
		}

		/// <summary>
		/// Chooses a road type from the pair of service codes. Road codes 24, 3, 25, 26 and 4 match
		/// whatever the area code is. Road codes 9, 5, 22, 23, 21, 20, 6, 7 and 8 need an area code
		/// of 10 to 13, which picks the dense urban, rural, suburban or urban variant. Road codes
		/// 27 to 30 need area code 0. Example: area 12 with road 22 gives
		/// MAJOR_LOCAL_ROAD_SUBURBAN, while area 0 with road 22 matches nothing and throws.
		/// </summary>
		internal static RoadType toMxtRoadType(short envinsaAreaType, short envinsaRoadType)
		{
			// Only a placeholder, because every pair either matches a branch and overwrites it or
			// reaches the final throw.
			RoadType roadType = RoadType.ACCESS_WAY;
			try{
				if(envinsaRoadType == 24)
					roadType = RoadType.ACCESS_WAY;
				else if(envinsaRoadType == 3)
					roadType = RoadType.BACK_ROAD;
				else if(envinsaRoadType == 25)
					roadType = RoadType.CONNECTOR;
				else if(envinsaRoadType == 26)
					roadType = RoadType.FERRY;
				else if(envinsaRoadType == 4)
					roadType = RoadType.FOOTPATH;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 9))
					roadType = RoadType.LIMITED_ACCESS_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 9))
					roadType = RoadType.LIMITED_ACCESS_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 9))
					roadType = RoadType.LIMITED_ACCESS_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 9))
					roadType = RoadType.LIMITED_ACCESS_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 5))
					roadType = RoadType.LOCAL_ROAD_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 5))
					roadType = RoadType.LOCAL_ROAD_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 5))
					roadType = RoadType.LOCAL_ROAD_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 5))
					roadType = RoadType.LOCAL_ROAD_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 22))
					roadType = RoadType.MAJOR_LOCAL_ROAD_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 22))
					roadType = RoadType.MAJOR_LOCAL_ROAD_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 22))
					roadType = RoadType.MAJOR_LOCAL_ROAD_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 22))
					roadType = RoadType.MAJOR_LOCAL_ROAD_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 23))
					roadType = RoadType.MAJOR_ROAD_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 23))
					roadType = RoadType.MAJOR_ROAD_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 23))
					roadType = RoadType.MAJOR_ROAD_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 23))
					roadType = RoadType.MAJOR_ROAD_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 21))
					roadType = RoadType.MINOR_LOCAL_ROAD_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 21))
					roadType = RoadType.MINOR_LOCAL_ROAD_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 21))
					roadType = RoadType.MINOR_LOCAL_ROAD_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 21))
					roadType = RoadType.MINOR_LOCAL_ROAD_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 20))
					roadType = RoadType.NORMAL_ROAD_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 20))
					roadType = RoadType.NORMAL_ROAD_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 20))
					roadType = RoadType.NORMAL_ROAD_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 20))
					roadType = RoadType.NORMAL_ROAD_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 6))
					roadType = RoadType.PRIMARY_HIGHWAY_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 6))
					roadType = RoadType.PRIMARY_HIGHWAY_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 6))
					roadType = RoadType.PRIMARY_HIGHWAY_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 6))
					roadType = RoadType.PRIMARY_HIGHWAY_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 8))
					roadType = RoadType.RAMP_DENSE_URBAN;
				else if((envinsaAreaType == 0) && (envinsaRoadType == 27))
					roadType = RoadType.RAMP_LIMITED_ACCESS;
				else if((envinsaAreaType == 0) && (envinsaRoadType == 28))
					roadType = RoadType.RAMP_MAJOR_ROAD;
				else if((envinsaAreaType == 0) && (envinsaRoadType == 29))
					roadType = RoadType.RAMP_PRIMARY_HIGHWAY;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 8))
					roadType = RoadType.RAMP_RURAL;
				else if((envinsaAreaType == 0) && (envinsaRoadType == 30))
					roadType = RoadType.RAMP_SECONDARY_HIGHWAY;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 8))
					roadType = RoadType.RAMP_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 8))
					roadType = RoadType.RAMP_URBAN;
				else if((envinsaAreaType == 10) && (envinsaRoadType == 7))
					roadType = RoadType.SECONDARY_HIGHWAY_DENSE_URBAN;
				else if((envinsaAreaType == 11) && (envinsaRoadType == 7))
					roadType = RoadType.SECONDARY_HIGHWAY_RURAL;
				else if((envinsaAreaType == 12) && (envinsaRoadType == 7))
					roadType = RoadType.SECONDARY_HIGHWAY_SUBURBAN;
				else if((envinsaAreaType == 13) && (envinsaRoadType == 7))
					roadType = RoadType.SECONDARY_HIGHWAY_URBAN;
				else
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidRoadType"));

			}catch(com.teltatro.miaware.clientsdk.common.miAwareException miAContainerException)
			{
				// A service exception is rethrown with the resource's miAwareServiceName text
				// placed in front of its ServiceMessage.
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
					miAContainerException.ServiceMessage);
			}catch(Exception miaException)
			{
				// Any other exception is rethrown as a new RoutingException that keeps only the
				// message, without the original as inner exception. The InvalidRoadType exception
				// thrown in the chain above is also caught by one of these two handlers.
				throw new RoutingException(miaException.Message);	
			}
		
			return roadType;
		}

		/// <summary>
		/// Reads a Value of two numbers separated by a space: x is everything before the first
		/// space, y everything after it. Example "12.5 40.25": the space is at 4, so x is "12.5"
		/// and y is the 5 characters from index 5, "40.25". With no space, the x substring gets
		/// length -1 and throws ArgumentOutOfRangeException, which is not wrapped because there is
		/// no try block here.
		/// </summary>
		internal static DPoint toMxtDPoint(DirectPosition xy)
		{
			string yString;
			yString = xy.Value.Substring(xy.Value.IndexOf(" ",0,xy.Value.Length)+1, xy.Value.Length - xy.Value.IndexOf(" ",0,xy.Value.Length) - 1);
			// double.Parse here uses the invariant culture, so "1.5" reads as one and a half
			// whatever the system decimal separator is.
			return new DPoint(double.Parse(xy.Value.Substring(0,xy.Value.IndexOf(" ",0,xy.Value.Length)), CultureInfo.InvariantCulture), double.Parse(yString, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Flattens a service multipolygon into one list of rings in this order: the first
		/// polygon's exterior, its interior rings, then the next polygon's exterior, and so on.
		/// Only the first two values of each position are used, as x and y. All rings are linear,
		/// use the shared coordinate system, and go to the engine MultiPolygon as a single array
		/// with nothing else marking which ring is an exterior.
		/// </summary>
		internal static TeltaTro.Geometry.MultiPolygon toMxtMultiPolygon(com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon polygons)
		{
			double x = 0;
			double y = 0;

			TeltaTro.Geometry.MultiPolygon geom = null;
			// Despite its name, this list collects Ring objects, both exteriors and interiors, and
			// the cast to Ring[] below depends on that.
			ArrayList outerPointList = new ArrayList();
			Ring outerMxtRing = null;
			Ring innerMxtRing = null;

			try
			{
				foreach(com.teltatro.miaware.clientsdk.common.geometry.Polygon polygon in polygons.Polygon)
				{
					ArrayList pointList = new ArrayList();

					foreach(DirectPosition pos in polygon.Exterior.DirectPosition)
					{
						x = pos.doubleValue[0];
						y = pos.doubleValue[1];
						DPoint point = new DPoint(x,y);
						pointList.Add(point);
					}
					DPoint[] mxtPoints = (DPoint[])pointList.ToArray(typeof(DPoint));
					outerMxtRing = new Ring(_geometryCoordSys, CurveSegmentType.Linear, mxtPoints);
					outerPointList.Add(outerMxtRing);

				
					// A polygon with a null Interior contributes only its exterior ring. Exterior
					// has no null check, so a missing exterior raises NullReferenceException,
					// which the handlers below rewrap.
					if(polygon.Interior != null)
					{
						foreach(LinearRing linear in polygon.Interior)
						{
							ArrayList interiorPointList = new ArrayList();
							foreach(DirectPosition pos in linear.DirectPosition)
							{
								x = pos.doubleValue[0];
								y = pos.doubleValue[1];
								DPoint point = new DPoint(x,y);
								interiorPointList.Add(point);
							}
							DPoint[] mxtPoints2 = (DPoint[])interiorPointList.ToArray(typeof(DPoint));
							innerMxtRing = new Ring(_geometryCoordSys, CurveSegmentType.Linear, mxtPoints2);
							outerPointList.Add(innerMxtRing);
						}
					}
				}
				// If the input held no polygons, this is an empty array and is passed on as it is.
				Ring[] mxtRings = (Ring[])outerPointList.ToArray(typeof(Ring));
				geom = new TeltaTro.Geometry.MultiPolygon(_geometryCoordSys, mxtRings);

				return geom;
	
			}catch(com.teltatro.miaware.clientsdk.common.miAwareException miAContainerException)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") +
					miAContainerException.ServiceMessage);
			}catch(Exception miaException)
			{
				throw new RoutingException(miaException.Message);	
			}	
		}

		/// <summary>
		/// Builds a multipoint from the x and y of each point, in input order. An empty Points
		/// array returns null rather than an empty multipoint, so callers must check for null. A
		/// null Points array or a point without a position throws and comes back as
		/// RoutingException.
		/// </summary>
		internal static TeltaTro.Geometry.MultiPoint toMxtMultiPoint(com.teltatro.miaware.clientsdk.common.geometry.MultiPoint points)
		{
			
			double x = 0;
			double y = 0;
			DPoint point = new DPoint();
			TeltaTro.Geometry.MultiPoint geom = null;
			ArrayList pointList = new ArrayList();

			try
			{
				if(points.Points.Length != 0)
				{
					foreach(com.teltatro.miaware.clientsdk.common.geometry.Point p in points.Points)
					{
						x = p.DirectPosition.doubleValue[0];
						y = p.DirectPosition.doubleValue[1];
						point = new DPoint(x,y);
						pointList.Add(point);
					}
					DPoint[] mxtPoints = (DPoint[])pointList.ToArray(typeof(DPoint));
					geom = new TeltaTro.Geometry.MultiPoint(_geometryCoordSys, mxtPoints);	
				}

				return geom;
	
			}catch(com.teltatro.miaware.clientsdk.common.miAwareException miAContainerException)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
					miAContainerException.ServiceMessage);
			}catch(Exception miaException)
			{
				throw new RoutingException(miaException.Message);	
			}
		}

		/// <summary>
		/// Treats the array as the vertices of one linear curve, in order, and returns null when it
		/// is empty. A null array throws on Length inside the try and comes back as
		/// RoutingException.
		/// </summary>
		internal static TeltaTro.Geometry.MultiCurve toMxtMultiCurve(com.teltatro.miaware.clientsdk.common.geometry.Point[] points)
		{
			
			double x = 0;
			double y = 0;
			DPoint point = new DPoint();
			TeltaTro.Geometry.MultiCurve geom = null;
			ArrayList pointList = new ArrayList();

			try
			{
				if(points.Length != 0)
				{
					foreach(com.teltatro.miaware.clientsdk.common.geometry.Point p in points)
					{
						x = p.DirectPosition.doubleValue[0];
						y = p.DirectPosition.doubleValue[1];
						point = new DPoint(x,y);
						pointList.Add(point);
					}
					DPoint[] mxtPoints = (DPoint[])pointList.ToArray(typeof(DPoint));
					geom = new TeltaTro.Geometry.MultiCurve(_geometryCoordSys, CurveSegmentType.Linear, mxtPoints);	
				}

				return geom;
	
			}catch(com.teltatro.miaware.clientsdk.common.miAwareException miAContainerException)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") +
					miAContainerException.ServiceMessage);
			}catch(Exception miaException)
			{
				throw new RoutingException(miaException.Message);	
			}
		}


		/// <summary>
		/// Copies the total time unchanged and wraps the total distance value with its unit
		/// converted by toMxtDistanceUnit. Start and end times are added only when their Specified
		/// flags are set, so unflagged times are not passed on.
		/// </summary>
		internal static RouteSummary toMxtRouteSummary(com.teltatro.miaware.clientsdk.services.route.RouteSummary summary)
		{

			RouteSummary mxtRouteSummary = null;
			try
			{
				// TotalDistance is cast to Measurement to read Value. An unknown unit throws
				// RoutingException here, which the general handler below rethrows with the same
				// message.
				mxtRouteSummary = new RouteSummary(summary.TotalTime,new TeltaTro.Geometry.Distance(((com.teltatro.miaware.clientsdk.uom.Measurement)summary.TotalDistance).Value
					,toMxtDistanceUnit(summary.TotalDistance.DistanceUnitType)));
				if(summary.startTimeSpecified)
				{
					// StartTravel tags this time as the start; the end time below is tagged
					// EndTravel.
					TravelTime mxtStartTime = new TravelTime(summary.startTime, TravelTimePreference.StartTravel);
					mxtRouteSummary.SetStartTime(mxtStartTime);
				}
				if(summary.endTimeSpecified)
				{
					TravelTime mxtEndTime = new TravelTime(summary.endTime, TravelTimePreference.EndTravel);
					mxtRouteSummary.SetEndTime(mxtEndTime);
				}
				
			}catch(com.teltatro.miaware.clientsdk.common.miAwareException miAContainerException)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
					miAContainerException.ServiceMessage);
			}catch(Exception miaException)
			{
				throw new RoutingException(miaException.Message);	
			}

			return mxtRouteSummary;
		}
	
		/// <summary>
		/// Compares the direction's Value with the Value of each of the eight RouteSegmentDirection
		/// constants, and any other value throws with the InvalidCompassDirection text. With no try
		/// block here, a null direction gives NullReferenceException rather than RoutingException.
		/// </summary>
		internal static CompassDirection toMxtCompassDirection(RouteSegmentDirection direction)
		{
			CompassDirection mxtDirection = CompassDirection.East;
			
			if(direction.Value.Equals(RouteSegmentDirection.EAST.Value))
				mxtDirection = CompassDirection.East;
			else if(direction.Value.Equals(RouteSegmentDirection.NORTH.Value))
				mxtDirection = CompassDirection.North;
			else if(direction.Value.Equals(RouteSegmentDirection.NORTHEAST.Value))
				mxtDirection = CompassDirection.NorthEast;
			else if(direction.Value.Equals(RouteSegmentDirection.NORTHWEST.Value))
				mxtDirection = CompassDirection.NorthWest;
			else if(direction.Value.Equals(RouteSegmentDirection.WEST.Value))
				mxtDirection = CompassDirection.West;
			else if(direction.Value.Equals(RouteSegmentDirection.SOUTH.Value))
				mxtDirection = CompassDirection.South;
			else if(direction.Value.Equals(RouteSegmentDirection.SOUTHEAST.Value))
				mxtDirection = CompassDirection.SouthEast;
			else if(direction.Value.Equals(RouteSegmentDirection.SOUTHWEST.Value))
				mxtDirection = CompassDirection.SouthWest;
			else
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidCompassDirection"));

			return mxtDirection;
		}

		/// <summary>
		/// Maps the four one-way kinds by equality. The initial BiDirectional is only a
		/// placeholder, since an unmatched value throws with the InvalidOneWayType text.
		/// </summary>
		internal static OneWayType toMxtOneWayType(com.teltatro.miaware.clientsdk.stub.OnewayType type)
		{
			OneWayType mxtType = OneWayType.BiDirectional;

			if(type == com.teltatro.miaware.clientsdk.stub.OnewayType.BIDIRECTIONAL)
				mxtType = OneWayType.BiDirectional;
			else if(type == com.teltatro.miaware.clientsdk.stub.OnewayType.FROM_TO)
				mxtType = OneWayType.FromTo;
			else if(type == com.teltatro.miaware.clientsdk.stub.OnewayType.TO_FROM)
				mxtType = OneWayType.ToFrom;
			else if(type == com.teltatro.miaware.clientsdk.stub.OnewayType.NON_TRAVERSABLE)
				mxtType = OneWayType.NonTraversable;
			else
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidOneWayType"));


			return mxtType;
		}

		/// <summary>
		/// Same pattern for the three junction kinds, throwing with the InvalidJunctionType text
		/// otherwise. As with the other enum lookups, there is no try block, so this exception
		/// reaches the caller unchanged.
		/// </summary>
		internal static JunctionType toMxtJunctionType(com.teltatro.miaware.clientsdk.stub.JunctionType type)
		{
			JunctionType mxtType = JunctionType.Other;

			if(type == com.teltatro.miaware.clientsdk.stub.JunctionType.OTHER)
				mxtType = JunctionType.Other;
			else if(type == com.teltatro.miaware.clientsdk.stub.JunctionType.SIMPLE)
				mxtType = JunctionType.Simple;
			else if(type == com.teltatro.miaware.clientsdk.stub.JunctionType.UNKNOWN)
				mxtType = JunctionType.Unknown;
			else
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidJunctionType"));


			return mxtType;
		}

	}
}
