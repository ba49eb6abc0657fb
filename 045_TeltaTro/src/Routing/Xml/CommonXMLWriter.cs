/*
 * Turns routing request data into XML with an XmlTextWriter: points, time, distance and velocity
 * units and values, road types, travel preferences, transient updates, iso costs and isogram
 * response constraints. Each Write method writes one complete element subtree at the writer's
 * current position, so callers nest them inside elements they have opened themselves. Composite
 * writers build on smaller ones: Velocity uses LinearUnit and TimeUnit, and Update uses Point,
 * RoadType and the speed update writers. The two list writers merge an avoid list into their
 * output and open their wrapper element only when there is something to write. Point objects are
 * first transformed into one shared coordinate system held in a static field, and unsupported time
 * units, velocity units, road types or update types throw RoutingException with a message from the
 * RouteStrings resources.
 */
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace TeltaTro.Routing.Xml
{
	internal class CommonXMLWriter
	{
		/// <summary>
		/// The fifteen road type names, spelled exactly as RoadTypeToString returns them, that
		/// WriteTravelPreferences marks "avoid" when the avoid list contains AvoidFeature.Highway.
		/// They are the four limited access, four primary highway and four secondary highway types
		/// plus three ramps, so a spelling change here makes these entries differ from
		/// RoadTypeToString's output.
		/// </summary>
		internal readonly static string[] HIGHWAY_ROAD_TYPES = 
		{
			"limited access dense urban",
			"limited access urban",
			"limited access suburban",
			"limited access rural",
			"primary highway dense urban",
			"primary highway urban",
			"primary highway suburban",
			"primary highway rural",
			"secondary highway dense urban",
			"secondary highway urban",
			"secondary highway suburban",
			"secondary highway rural",
			"ramp limited access",
			"ramp primary highway",
			"ramp secondary highway"
		};
	
		/// <summary>
		/// The private constructor keeps the class from being instantiated, since every member is
		/// static.
		/// </summary>
		private CommonXMLWriter()
		{
		}

		#region Write methods for common properties

		/// <summary>
		/// Converts the point from its own coordinate system into _dataCoordSys, then writes it
		/// through the DPoint overload. A transform is created from the session's factory on every
		/// call.
		/// </summary>
		internal static void WritePoint(XmlTextWriter writer, Point p)
		{
			DPoint dp = p.Data;

			// The transform's CoordSys1 is the point's own system and its CoordSys2 is
			// _dataCoordSys, so the result is in the shared output system.
			dp = Session.Current.CoordSysFactory.CreateCoordinateTransform(p.CoordSys, _dataCoordSys).CoordSys1ToCoordSys2(p.Data);

			WritePoint(writer, dp);
		}

		/// <summary>
		/// Writes the coordinates exactly as given, with no transform, as Point/coord/X and Y.
		/// WriteTransientUpdates calls this overload directly for avoid-list points.
		/// </summary>
		internal static void WritePoint(XmlTextWriter writer, DPoint p)
		{
			writer.WriteStartElement("Point");

			writer.WriteStartElement("coord");

			writer.WriteStartElement("X");
			// Uses the invariant culture, so the text of X and Y does not depend on the thread's
			// culture settings.
			writer.WriteString(p.x.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteStartElement("Y");
			writer.WriteString(p.y.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			// The two end calls close coord and then Point, in the reverse order of opening.
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Maps the three supported units to lowercase keywords. Any other value throws
		/// RoutingException with the "InvalidTimeUnit" resource string, so the initial "second" is
		/// always overwritten before it is returned.
		/// </summary>
		internal static string TimeUnitKeyword(TimeUnit unit)
		{
			string result = "second";
			if (unit == TimeUnit.Second)
				result = "second";
			else if (unit == TimeUnit.Minute)
				result = "minute";
			else if (unit == TimeUnit.Hour)
				result = "hour";
			else
				throw new RoutingException(
					new ResourceManager(
					"TeltaTro.Services.Resources.RouteStrings",
					Assembly.GetExecutingAssembly())
					.GetString("InvalidTimeUnit"));
			return result;
		}

		/// <summary>
		/// Writes TimeUnit, holding NameSet/name with the keyword, followed by secondsPerUnit.
		/// TimeUnitKeyword runs after TimeUnit, NameSet and name have been opened, so an
		/// unsupported unit throws while those elements are still open.
		/// </summary>
		internal static void WriteTimeUnit(XmlTextWriter writer, TimeUnit unit)
		{
			writer.WriteStartElement("TimeUnit");

			writer.WriteStartElement("NameSet");

			writer.WriteStartElement("name");
			writer.WriteString(TimeUnitKeyword(unit));
			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteStartElement("secondsPerUnit");
			// The branches give Second 1, Minute 60 and Hour 3600; an hour unit therefore writes
			// secondsPerUnit 3600.
			int secondsPerUnit = 0;
			if (unit == TimeUnit.Second)
				secondsPerUnit = 1;
			else if (unit == TimeUnit.Minute)
				secondsPerUnit = 60;
			else if (unit == TimeUnit.Hour)
				secondsPerUnit = 3600;
			writer.WriteString(secondsPerUnit.ToString(CultureInfo.CurrentCulture));
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Always expresses the span in seconds. The cast to int drops the fraction, so 90.7
		/// seconds becomes "90", and a two-minute span becomes "120".
		/// </summary>
		internal static void WriteTimeSpan(XmlTextWriter writer, TimeSpan span)
		{
			writer.WriteStartElement("Time");

			WriteTimeUnit(writer, TimeUnit.Second);

			writer.WriteStartElement("TimeValue");
			int spanSeconds = (int)span.TotalSeconds;
			writer.WriteString(spanSeconds.ToString(CultureInfo.CurrentCulture));
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a TimeUnit with only secondsPerUnit set to 1 and no NameSet, which is a shorter
		/// form than WriteTimeUnit(writer, TimeUnit.Second).
		/// </summary>
		internal static void WriteSecondsUnit(XmlTextWriter writer)
		{
			writer.WriteStartElement("TimeUnit");
			
			writer.WriteStartElement("secondsPerUnit");
			writer.WriteString((1).ToString(CultureInfo.CurrentCulture));
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes LinearUnit, holding NameSet/name with the keyword from
		/// CoordSys.DistanceUnitKeyword, followed by metresPerUnit. WriteDistance and
		/// WriteVelocityUnit both use it.
		/// </summary>
		internal static void WriteLinearUnit(XmlTextWriter writer, TeltaTro.Geometry.DistanceUnit du)
		{
			writer.WriteStartElement("LinearUnit");
			
			writer.WriteStartElement("NameSet");
			
			writer.WriteStartElement("name");
			writer.WriteString(TeltaTro.Geometry.CoordSys.DistanceUnitKeyword(du));
			writer.WriteEndElement();
			
			writer.WriteEndElement();

			writer.WriteStartElement("metresPerUnit");
			// Converts 1 of the target unit into metres. For km this gives 1000, the metres per unit.
			writer.WriteString(TeltaTro.Geometry.CoordSys.ConvertDistanceUnits(TeltaTro.Geometry.DistanceUnit.Meter, 1, du).ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}

		/// <summary>
		/// Maps a velocity unit to a distance and time pair: Mph becomes mile per hour, Kph becomes
		/// kilometre per hour and Mtps becomes metre per second. It then writes LinearUnit followed
		/// by TimeUnit inside VelocityUnit. Any other value throws after VelocityUnit has been
		/// opened.
		/// </summary>
		internal static void WriteVelocityUnit(XmlTextWriter writer, VelocityUnit unit)
		{
			writer.WriteStartElement("VelocityUnit");
			
			// These starting values are replaced by every branch below or are never used, because
			// the last branch throws.
			TeltaTro.Geometry.DistanceUnit du = TeltaTro.Geometry.DistanceUnit.Mile;
			TimeUnit tu = TimeUnit.Hour;

			if (unit == VelocityUnit.Mph)
			{
				du = TeltaTro.Geometry.DistanceUnit.Mile;
				tu = TimeUnit.Hour;
			}
			else if (unit == VelocityUnit.Kph)
			{
				du = TeltaTro.Geometry.DistanceUnit.Kilometer;
				tu = TimeUnit.Hour;
			}
			else if (unit == VelocityUnit.Mtps)
			{
				du = TeltaTro.Geometry.DistanceUnit.Meter;
				tu = TimeUnit.Second;
			}
			else
				throw new RoutingException(
					new ResourceManager(
					"TeltaTro.Services.Resources.RouteStrings",
					Assembly.GetExecutingAssembly())
					.GetString("InvalidVelocityUnit"));

			WriteLinearUnit(writer, du);
			WriteTimeUnit(writer, tu);
			
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes Velocity as its unit block followed by VelocityValue. The value uses the
		/// invariant culture, so 55 Mph writes "55", and 12.5 writes "12.5" whatever the thread
		/// culture is.
		/// </summary>
		internal static void WriteVelocity(XmlTextWriter writer, Velocity v)
		{
			writer.WriteStartElement("Velocity");
			
			WriteVelocityUnit(writer, v.Unit);

			writer.WriteStartElement("VelocityValue");
			writer.WriteString(v.Value.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes Distance in the same pattern as WriteVelocity: a LinearUnit block for d.Unit,
		/// then LinearValue in the invariant culture.
		/// </summary>
		internal static void WriteDistance(XmlTextWriter writer, TeltaTro.Geometry.Distance d)
		{
			writer.WriteStartElement("Distance");

			WriteLinearUnit(writer, d.Unit);

			writer.WriteStartElement("LinearValue");
			writer.WriteString(d.Value.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Maps every listed RoadType to lowercase words separated by spaces, for example
		/// MAJOR_ROAD_RURAL to "major road rural". Unlisted values throw with "InvalidRoadType".
		/// HIGHWAY_ROAD_TYPES and the XML consumers depend on these exact strings.
		/// </summary>
		internal static string RoadTypeToString(RoadType roadType)
		{
			string result = "";
			if (roadType == RoadType.ACCESS_WAY)
				result = "access way";
			else if (roadType == RoadType.BACK_ROAD)
				result = "back road";
			else if (roadType == RoadType.CONNECTOR)
				result = "connector";
			else if (roadType == RoadType.FERRY)
				result = "ferry";
			else if (roadType == RoadType.FOOTPATH)
				result = "footpath";
			else if (roadType == RoadType.LIMITED_ACCESS_DENSE_URBAN)
				result = "limited access dense urban";
			else if (roadType == RoadType.LIMITED_ACCESS_RURAL)
				result = "limited access rural";
			else if (roadType == RoadType.LIMITED_ACCESS_SUBURBAN)
				result = "limited access suburban";
			else if (roadType == RoadType.LIMITED_ACCESS_URBAN)
				result = "limited access urban";
			else if (roadType == RoadType.LOCAL_ROAD_DENSE_URBAN)
				result = "local road dense urban";
			else if (roadType == RoadType.LOCAL_ROAD_RURAL)
				result = "local road rural";
			else if (roadType == RoadType.LOCAL_ROAD_SUBURBAN)
				result = "local road suburban";
			else if (roadType == RoadType.LOCAL_ROAD_URBAN)
				result = "local road urban";
			else if (roadType == RoadType.MAJOR_LOCAL_ROAD_DENSE_URBAN)
				result = "major local road dense urban";
			else if (roadType == RoadType.MAJOR_LOCAL_ROAD_RURAL)
				result = "major local road rural";
			else if (roadType == RoadType.MAJOR_LOCAL_ROAD_SUBURBAN)
				result = "major local road suburban";
			else if (roadType == RoadType.MAJOR_LOCAL_ROAD_URBAN)
				result = "major local road urban";
			else if (roadType == RoadType.MAJOR_ROAD_DENSE_URBAN)
				result = "major road dense urban";
			else if (roadType == RoadType.MAJOR_ROAD_RURAL)
				result = "major road rural";
			else if (roadType == RoadType.MAJOR_ROAD_SUBURBAN)
				result = "major road suburban";
			else if (roadType == RoadType.MAJOR_ROAD_URBAN)
				result = "major road urban";
			else if (roadType == RoadType.MINOR_LOCAL_ROAD_DENSE_URBAN)
				result = "minor local road dense urban";
			else if (roadType == RoadType.MINOR_LOCAL_ROAD_RURAL)
				result = "minor local road rural";
			else if (roadType == RoadType.MINOR_LOCAL_ROAD_SUBURBAN)
				result = "minor local road suburban";
			else if (roadType == RoadType.MINOR_LOCAL_ROAD_URBAN)
				result = "minor local road urban";
			else if (roadType == RoadType.NORMAL_ROAD_DENSE_URBAN)
				result = "normal road dense urban";
			else if (roadType == RoadType.NORMAL_ROAD_RURAL)
				result = "normal road rural";
			else if (roadType == RoadType.NORMAL_ROAD_SUBURBAN)
				result = "normal road suburban";
			else if (roadType == RoadType.NORMAL_ROAD_URBAN)
				result = "normal road urban";
			else if (roadType == RoadType.PRIMARY_HIGHWAY_DENSE_URBAN)
				result = "primary highway dense urban";
			else if (roadType == RoadType.PRIMARY_HIGHWAY_RURAL)
				result = "primary highway rural";
			else if (roadType == RoadType.PRIMARY_HIGHWAY_SUBURBAN)
				result = "primary highway suburban";
			else if (roadType == RoadType.PRIMARY_HIGHWAY_URBAN)
				result = "primary highway urban";
			else if (roadType == RoadType.RAMP_DENSE_URBAN)
				result = "ramp dense urban";
			else if (roadType == RoadType.RAMP_LIMITED_ACCESS)
				result = "ramp limited access";
			else if (roadType == RoadType.RAMP_MAJOR_ROAD)
				result = "ramp major road";
			else if (roadType == RoadType.RAMP_PRIMARY_HIGHWAY)
				result = "ramp primary highway";
			else if (roadType == RoadType.RAMP_RURAL)
				result = "ramp rural";
			else if (roadType == RoadType.RAMP_SECONDARY_HIGHWAY)
				result = "ramp secondary highway";
			else if (roadType == RoadType.RAMP_SUBURBAN)
				result = "ramp suburban";
			else if (roadType == RoadType.RAMP_URBAN)
				result = "ramp urban";
			else if (roadType == RoadType.SECONDARY_HIGHWAY_DENSE_URBAN)
				result = "secondary highway dense urban";
			else if (roadType == RoadType.SECONDARY_HIGHWAY_RURAL)
				result = "secondary highway rural";
			else if (roadType == RoadType.SECONDARY_HIGHWAY_SUBURBAN)
				result = "secondary highway suburban";
			else if (roadType == RoadType.SECONDARY_HIGHWAY_URBAN)
				result = "secondary highway urban";
			else
				throw new RoutingException(
					new ResourceManager(
					"TeltaTro.Services.Resources.RouteStrings",
					Assembly.GetExecutingAssembly())
					.GetString("InvalidRoadType"));
			return result;
		}

		/// <summary>
		/// Writes a single RoadType element holding the text name. It is used inside RoadTypeUpdate
		/// and SegmentUpdate.
		/// </summary>
		internal static void WriteRoadType(XmlTextWriter writer, RoadType roadType)
		{
			writer.WriteStartElement("RoadType");
			writer.WriteString(RoadTypeToString(roadType));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Takes the road type as a ready-made string, so it can be fed both the HIGHWAY_ROAD_TYPES
		/// entries and RoadTypeToString output. Each preference is written as a lowercase word
		/// inside RoadTypePreference.
		/// </summary>
		internal static void WriteTravelPreference(XmlTextWriter writer, string roadTypeName, RoadTypePreference roadTypePref)
		{
			writer.WriteStartElement("TravelPreference");

			writer.WriteStartElement("RoadType");
			writer.WriteString(roadTypeName);
			writer.WriteEndElement();

			writer.WriteStartElement("RoadTypePreference");
			if (roadTypePref == RoadTypePreference.Avoid)
				writer.WriteString("avoid");
			else if (roadTypePref == RoadTypePreference.Low)
				writer.WriteString("low");
			else if (roadTypePref == RoadTypePreference.Medium)
				writer.WriteString("medium");
			else if (roadTypePref == RoadTypePreference.High)
				writer.WriteString("high");
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Highway avoidance entries come first, then the explicit preferences, all under a single
		/// TravelPreferenceSet. If neither source has entries, nothing is written. For example, an
		/// avoid list holding Highway plus two preferences gives 15 + 2 = 17 TravelPreference
		/// elements, and Highway listed twice writes its 15 entries twice.
		/// </summary>
		internal static void WriteTravelPreferences(XmlTextWriter writer, TravelPreferenceList travelPrefs, AvoidList avoidList)
		{
			// Records whether TravelPreferenceSet is open, so it is opened at most once and closed
			// once at the end.
			bool prefSetStarted = false;

			if (avoidList != null)
			{
				AvoidFeature[] features = avoidList.Features;
				if (features != null && features.Length > 0)
				{
					// A non-empty features array opens the set even when no feature is Highway.
					// Features other than Highway produce no output here, so the set can end up
					// empty.
					if (!prefSetStarted)
					{
						writer.WriteStartElement("TravelPreferenceSet");
						prefSetStarted = true;
					}

					foreach (AvoidFeature f in features)
					{
						if (AvoidFeature.Highway.Equals(f))
						{
							foreach (string roadTypeName in HIGHWAY_ROAD_TYPES)
								WriteTravelPreference(writer, roadTypeName, RoadTypePreference.Avoid);
						}
					}
				}
			}

			if (travelPrefs != null && travelPrefs.Count > 0)
			{
				if (!prefSetStarted)
				{
					writer.WriteStartElement("TravelPreferenceSet");
					prefSetStarted = true;
				}

				foreach (TravelPreference inputPref in travelPrefs)
					WriteTravelPreference(writer, CommonXMLWriter.RoadTypeToString(inputPref.RoadType), inputPref.Preference);
			}

			if (prefSetStarted) writer.WriteEndElement();
		}

		/// <summary>
		/// Takes the Velocity from whichever absolute speed update type is passed and wraps it in
		/// SpeedUpdate. WriteTransientUpdate calls it only from the branches for those three types.
		/// </summary>
		private static void WriteSpeedUpdate(XmlTextWriter writer, TransientUpdate update)
		{
			Velocity velocity = null;
			if (update is PointSpeedUpdate)
				velocity = (update as PointSpeedUpdate).Velocity;
			else if (update is SegmentSpeedUpdate)
				velocity = (update as SegmentSpeedUpdate).Velocity;
			else if (update is RoadTypeSpeedUpdate)
				velocity = (update as RoadTypeSpeedUpdate).Velocity;

			{
				writer.WriteStartElement("SpeedUpdate");
				WriteVelocity(writer, velocity);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// The sign of the velocity picks the child element: a value above zero gives
		/// SpeedIncrease, and zero or below gives SpeedDecrease. Only the magnitude is written, so
		/// -10 Kph becomes SpeedDecrease holding a 10 Kph Velocity.
		/// </summary>
		private static void WriteRelativeSpeedUpdate(XmlTextWriter writer, TransientUpdate update)
		{
			Velocity velocity = null;
			if (update is PointRelativeSpeedUpdate)
				velocity = (update as PointRelativeSpeedUpdate).Velocity;
			else if (update is SegmentRelativeSpeedUpdate)
				velocity = (update as SegmentRelativeSpeedUpdate).Velocity;
			else if (update is RoadTypeRelativeSpeedUpdate)
				velocity = (update as RoadTypeRelativeSpeedUpdate).Velocity;

			writer.WriteStartElement("SpeedUpdate");
			if (velocity.Value > 0)
				writer.WriteStartElement("SpeedIncrease");
			else
				writer.WriteStartElement("SpeedDecrease");
			// A new Velocity with the absolute value keeps the unit, so the direction is carried
			// only by the element name.
			Velocity adjustmentVelocity = new Velocity(Math.Abs(velocity.Value), velocity.Unit);
			WriteVelocity(writer, adjustmentVelocity);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Negative percentages give SpeedDecrease, and zero or positive ones give SpeedIncrease,
		/// each holding the magnitude in Percentage. For example, -25 writes
		/// SpeedDecrease/Percentage "25". The int is formatted with the current culture.
		/// </summary>
		private static void WritePercentageSpeedUpdate(XmlTextWriter writer, TransientUpdate update)
		{
			int percentage = 0;

			if (update is PointPercentageSpeedUpdate)
				percentage = (update as PointPercentageSpeedUpdate).Percentage;
			else if (update is SegmentPercentageSpeedUpdate)
				percentage = (update as SegmentPercentageSpeedUpdate).Percentage;
			else if (update is RoadTypePercentageSpeedUpdate)
				percentage = (update as RoadTypePercentageSpeedUpdate).Percentage;

			{
				writer.WriteStartElement("SpeedUpdate");
				if (percentage < 0)
					writer.WriteStartElement("SpeedDecrease");
				else
					writer.WriteStartElement("SpeedIncrease");
				writer.WriteStartElement("Percentage");
				int p = Math.Abs(percentage);
				writer.WriteString(p.ToString());
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes one Update element and chooses its content by the update's runtime type. Point
		/// types give PointUpdate, holding a transformed Point and then Exclude or a speed block.
		/// Road type speed types give RoadTypeUpdate, holding RoadType and then a speed block.
		/// Segment types give SegmentUpdate, holding RoutingSegmentID and then Exclude, a speed
		/// block or RoadType. An unknown type throws "InvalidTransientUpdate" while Update is open.
		/// </summary>
		internal static void WriteTransientUpdate(XmlTextWriter writer, TransientUpdate update)
		{
			writer.WriteStartElement("Update");

			if (update is PointExclude)
			{
				PointExclude u = update as PointExclude;
				writer.WriteStartElement("PointUpdate");
				WritePoint(writer, u.Point);
				// Exclude is an empty element, and its presence alone marks the point as excluded.
				writer.WriteStartElement("Exclude");
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			else if (update is PointSpeedUpdate)
			{
				PointSpeedUpdate u = update as PointSpeedUpdate;
				writer.WriteStartElement("PointUpdate");
				WritePoint(writer, u.Point);
				WriteSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is PointRelativeSpeedUpdate)
			{
				PointRelativeSpeedUpdate u = update as PointRelativeSpeedUpdate;
				writer.WriteStartElement("PointUpdate");
				WritePoint(writer, u.Point);
				WriteRelativeSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is PointPercentageSpeedUpdate)
			{
				PointPercentageSpeedUpdate u = update as PointPercentageSpeedUpdate;
				writer.WriteStartElement("PointUpdate");
				WritePoint(writer, u.Point);
				WritePercentageSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is RoadTypeSpeedUpdate)
			{
				RoadTypeSpeedUpdate u = update as RoadTypeSpeedUpdate;
				writer.WriteStartElement("RoadTypeUpdate");
				WriteRoadType(writer, u.RoadType);
				WriteSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is RoadTypeRelativeSpeedUpdate)
			{
				RoadTypeRelativeSpeedUpdate u = update as RoadTypeRelativeSpeedUpdate;
				writer.WriteStartElement("RoadTypeUpdate");
				WriteRoadType(writer, u.RoadType);
				WriteRelativeSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is RoadTypePercentageSpeedUpdate)
			{
				RoadTypePercentageSpeedUpdate u = update as RoadTypePercentageSpeedUpdate;
				writer.WriteStartElement("RoadTypeUpdate");
				WriteRoadType(writer, u.RoadType);
				WritePercentageSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is SegmentExclude)
			{
				SegmentExclude u = update as SegmentExclude;
				// SegmentID is written as text, without conversion.
				writer.WriteStartElement("SegmentUpdate");
				writer.WriteStartElement("RoutingSegmentID");
				writer.WriteString(u.SegmentID);
				writer.WriteEndElement();
				writer.WriteStartElement("Exclude");
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			else if (update is SegmentSpeedUpdate)
			{
				SegmentSpeedUpdate u = update as SegmentSpeedUpdate;
				writer.WriteStartElement("SegmentUpdate");
				writer.WriteStartElement("RoutingSegmentID");
				writer.WriteString(u.SegmentID);
				writer.WriteEndElement();
				WriteSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is SegmentRelativeSpeedUpdate)
			{
				SegmentRelativeSpeedUpdate u = update as SegmentRelativeSpeedUpdate;
				writer.WriteStartElement("SegmentUpdate");
				writer.WriteStartElement("RoutingSegmentID");
				writer.WriteString(u.SegmentID);
				writer.WriteEndElement();
				WriteRelativeSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is SegmentPercentageSpeedUpdate)
			{
				SegmentPercentageSpeedUpdate u = update as SegmentPercentageSpeedUpdate;
				writer.WriteStartElement("SegmentUpdate");
				writer.WriteStartElement("RoutingSegmentID");
				writer.WriteString(u.SegmentID);
				writer.WriteEndElement();
				WritePercentageSpeedUpdate(writer, u);
				writer.WriteEndElement();
			}
			else if (update is SegmentRoadTypeUpdate)
			{
				SegmentRoadTypeUpdate u = update as SegmentRoadTypeUpdate;
				writer.WriteStartElement("SegmentUpdate");
				writer.WriteStartElement("RoutingSegmentID");
				writer.WriteString(u.SegmentID);
				writer.WriteEndElement();
				WriteRoadType(writer, u.RoadType);
				writer.WriteEndElement();
			}
			else
			{
				throw new RoutingException(
					new ResourceManager(
					"TeltaTro.Services.Resources.RouteStrings",
					Assembly.GetExecutingAssembly())
					.GetString("InvalidTransientUpdate"));
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Mirrors WriteTravelPreferences. Avoid-list points become point exclusions first,
		/// followed by the explicit updates, all under one UpdateList that is opened only when
		/// either source has entries.
		/// </summary>
		internal static void WriteTransientUpdates(XmlTextWriter writer, TransientUpdateList updates, AvoidList avoidList)
		{
			bool prefSetStarted = false;

			if (avoidList != null)
			{
				DPoint[] points = avoidList.Points;
				if (points != null && points.Length > 0)
				{
					if (!prefSetStarted)
					{
						writer.WriteStartElement("UpdateList");
						prefSetStarted = true;
					}

					// Each avoid point is written in the same shape as a PointExclude, but through
					// the DPoint overload, so its coordinates are not transformed into
					// _dataCoordSys.
					foreach (DPoint point in points)
					{
						writer.WriteStartElement("Update");
						writer.WriteStartElement("PointUpdate");
						WritePoint(writer, point);
						writer.WriteStartElement("Exclude");
						writer.WriteEndElement();
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
				}
			}

			if (updates != null && updates.Count > 0)
			{
				if (!prefSetStarted)
				{
					writer.WriteStartElement("UpdateList");
					prefSetStarted = true;
				}

				foreach (TransientUpdate u in updates)
					WriteTransientUpdate(writer, u);
			}

			if (prefSetStarted) writer.WriteEndElement();
		}

		/// <summary>
		/// Writes Cost with a Tag attribute and the value as element text. The value is formatted
		/// with ToString() and no explicit culture.
		/// </summary>
		internal static void WriteIsoCost(XmlTextWriter writer, IsoCost cost)
		{
			writer.WriteStartElement("Cost");
			writer.WriteStartAttribute("Tag", null);
			writer.WriteString(cost.Tag);
			writer.WriteEndAttribute();
			writer.WriteString(cost.Value.ToString());
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the costs one after another with no wrapper element, so the caller must provide
		/// the enclosing element.
		/// </summary>
		internal static void WriteIsoCosts(XmlTextWriter writer, IsoCostList costs)
		{
			foreach (IsoCost c in costs)
				WriteIsoCost(writer, c);
		}

		/// <summary>
		/// Writes IsoResponseConstraints with its children in a fixed order: ResultType,
		/// SimplificationFactor, BandingStyle, BoundaryStyle and SuccessResponse. ReturnGeometry
		/// takes precedence over ReturnAccessibleNodes. If neither is set, ResultType is written
		/// empty, and a banding style other than Donut or Encompassing leaves BandingStyle empty.
		/// </summary>
		internal static void WriteIsoResponseConstraints(XmlTextWriter writer, IsogramPreferences prefs)
		{
			string resultType = "";

			writer.WriteStartElement("IsoResponseConstraints");

			if (prefs.ReturnGeometry)
				resultType = "geometry";
			else if (prefs.ReturnAccessibleNodes)
				resultType = "accessibleNodes";
			
			writer.WriteStartElement("ResultType");
			writer.WriteString(resultType);
			writer.WriteEndElement();
			
			writer.WriteStartElement("SimplificationFactor");
			writer.WriteString(prefs.SimplificationFactor.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
			
			writer.WriteStartElement("BandingStyle");
			if (prefs.BandingStyle == BandingStyle.Donut)
				writer.WriteString("donut");
			else if (prefs.BandingStyle == BandingStyle.Encompassing)
				writer.WriteString("encompassing");
			writer.WriteEndElement();
			
			writer.WriteStartElement("BoundaryStyle");
			writer.WriteStartElement("IncludeHoles");
			// Uses lowercase literals because bool.ToString() would give "True" or "False".
			writer.WriteString(prefs.ReturnHoles ? "true" : "false");
			writer.WriteEndElement();
			writer.WriteStartElement("IncludeIslands");
			writer.WriteString(prefs.ReturnIslands ? "true" : "false");
			writer.WriteEndElement();
			writer.WriteEndElement();
			
			writer.WriteStartElement("SuccessResponse");
			// IncludeActualConstraints is always written as "false", whatever the preferences
			// hold.
			writer.WriteStartAttribute("IncludeActualConstraints", null);
			writer.WriteString("false");
			writer.WriteEndAttribute();
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// The shared output coordinate system for WritePoint(Point). The session's factory builds
		/// it once from a projection string when the class's static fields are initialized, so
		/// Session.Current must be available by the class's first use. If creating it throws, the
		/// runtime reports a TypeInitializationException on later use of the class.
		/// </summary>
		private static CoordSys _dataCoordSys = Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");
	}
}
