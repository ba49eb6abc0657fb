/*
 * Converts route-request inputs held in TeltaTro types into the miAware client SDK types a route
 * request carries: avoid lists, transient updates, travel preferences, speeds, angles, points, via
 * points and units. Every member is static, and the only shared state is _dataCoordSys, the target
 * for projecting Geometry.Point values. Exclusions are split across two outputs. Point and segment
 * excludes and Avoid preferences go into toEnvinsaAvoidList, while toEnvinsaUpdateList and
 * toEnvinsaTravelPreferences skip exactly those entries, so one request needs both sides. Most
 * methods rethrow failures as RoutingException, and where they catch miAwareException separately
 * they prefix its service message with the localized service name from RouteStrings.
 */
using System;
using System.Collections;
using System.Resources;
using System.Reflection;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.services.route;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;
using TeltaTro.Geometry;
using TeltaTro.Routing.Xml;
namespace TeltaTro.Routing.Translate
{
	/// <summary>
	/// Stateless translator; the internal constructor is empty because every conversion is a static
	/// method.
	/// </summary>
	class CommonRequestWriter
	{
		/// <summary>
		/// Created once, when the class is first used, from the current session's coordinate-system
		/// factory; every Geometry.Point given to toEnvinsaPosition is projected into this system,
		/// and its EPSG name labels the result.
		/// </summary>
		private static TeltaTro.Geometry.CoordSys _dataCoordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");
		internal CommonRequestWriter()
		{
		}
		/// <summary>
		/// Merges three sources into one SDK AvoidList: road types to exclude, locations to avoid
		/// and segment IDs to avoid. Avoid features and Avoid travel preferences become exclude
		/// types, avoid points and PointExclude updates become locations, and SegmentExclude
		/// updates become segment IDs. Duplicates are not removed, so a highway type listed twice
		/// yields two entries.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.AvoidList toEnvinsaAvoidList(AvoidList avoidList, TravelPreferenceList travelPrefList, TransientUpdateList updateList)
		{
			// Returns null only when there is nothing to send. A non-null but empty avoidList
			// still produces an AvoidList whose three arrays are all null.
			if (avoidList == null && (updateList == null || updateList.Count == 0)
				&& (travelPrefList == null || travelPrefList.Count == 0))
				return null;

			com.teltatro.miaware.clientsdk.services.route.AvoidList envinsaAvoid = new com.teltatro.miaware.clientsdk.services.route.AvoidList();
			System.Collections.ArrayList routeExcludeTypeList = new ArrayList();
			ArrayList locationList = new ArrayList();
			ArrayList segmentList = new ArrayList();

			if (avoidList != null)
			{
				AvoidFeature[] features = avoidList.Features;
				if (features != null && features.Length > 0)
				{
					foreach (AvoidFeature feature in features)
					{
						// The Highway feature expands to one exclude entry per name in
						// CommonXMLWriter.HIGHWAY_ROAD_TYPES. Any other feature value adds nothing
						// here.
						if (AvoidFeature.Highway.Equals(feature))
						{
							foreach (string roadType in CommonXMLWriter.HIGHWAY_ROAD_TYPES)
							{
								// Each highway name is parsed back to a RoadType so it goes
								// through the same road/area code mapping as the preference-based
								// excludes below.
								RoadType envinsaRoadType = CommonXMLReader.StringToRoadType(roadType);
								routeExcludeTypeList.Add(toEnvinsaRouteExcludeType(envinsaRoadType));
							}
						}
					}
				}
				DPoint[] points = avoidList.Points;
				if (points != null && points.Length > 0)
				{
					foreach (DPoint avoidPt in points)
						locationList.Add(toEnvinsaPosition(avoidPt));
				}
			}

			// Only Avoid preferences are taken here; toEnvinsaTravelPreferences skips exactly
			// these, so each preference lands in just one of the two outputs.
			if ((travelPrefList != null) && (travelPrefList.Count > 0))
			{
				foreach (TravelPreference pref in travelPrefList)
					if (pref.Preference == RoadTypePreference.Avoid)
						routeExcludeTypeList.Add(toEnvinsaRouteExcludeType(pref.RoadType));
			}

			// Only the two exclude update kinds are read here. Every other update kind is left for
			// toEnvinsaUpdateList.
			if (updateList != null && updateList.Count > 0)
			{
				foreach (TransientUpdate update in updateList)
				{
					if (update is PointExclude)
					{
						PointExclude pExcludeUpdate = update as PointExclude;
						locationList.Add(toEnvinsaPosition(pExcludeUpdate.Point));
					}
					else if (update is SegmentExclude)
					{
						SegmentExclude sExclude = update as SegmentExclude;
						segmentList.Add(sExclude.SegmentID);
					}
				}
			}

			// Each array is reset to null and filled only when its list has entries, so an empty
			// category is sent as null rather than as a zero-length array.
			envinsaAvoid.Segment = (string[])null;
			if (segmentList.Count > 0)
				envinsaAvoid.Segment = (string[])segmentList.ToArray(typeof(string));

			envinsaAvoid.Location = (com.teltatro.miaware.clientsdk.common.Location[])null;
			if (locationList.Count > 0)
				envinsaAvoid.Location = (com.teltatro.miaware.clientsdk.common.Location[])locationList.ToArray(typeof(com.teltatro.miaware.clientsdk.common.Location));

			envinsaAvoid.RouteExcludeType = (com.teltatro.miaware.clientsdk.stub.RouteExcludeType[])null;
			if (routeExcludeTypeList.Count > 0)
				envinsaAvoid.RouteExcludeType = (com.teltatro.miaware.clientsdk.stub.RouteExcludeType[])routeExcludeTypeList.ToArray(typeof(com.teltatro.miaware.clientsdk.stub.RouteExcludeType));

			return envinsaAvoid;
		}

		/// <summary>
		/// Builds the SDK update array from all updates except PointExclude and SegmentExclude,
		/// which toEnvinsaAvoidList carries instead. Returns null when the input is null or empty,
		/// or when no entry converts.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.Update[] toEnvinsaUpdateList(TransientUpdateList updateList)
		{
			if (updateList == null || updateList.Count == 0)
				return null;
			com.teltatro.miaware.clientsdk.services.route.Update[] envinsaUpdateList = null;
			System.Collections.ArrayList envinsaUpdates = new ArrayList();

			try
			{
				foreach (TransientUpdate update in updateList)
				{
					if ((update is PointExclude) || (update is SegmentExclude))
						continue;

					// toEnvinsaUpdate returns null for update kinds it does not know, and those
					// entries are dropped rather than failing the whole list.
					com.teltatro.miaware.clientsdk.services.route.Update envinsaUpdate = toEnvinsaUpdate(update);
					if (envinsaUpdate != null)
						envinsaUpdates.Add(envinsaUpdate);
				}
				if (envinsaUpdates.Count > 0)
					envinsaUpdateList = (com.teltatro.miaware.clientsdk.services.route.Update[])envinsaUpdates.ToArray(typeof(com.teltatro.miaware.clientsdk.services.route.Update));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				// The service-name text is read from the RouteStrings resources of this assembly
				// and placed before the SDK's own service message.
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				// This also catches RoutingException thrown by the helpers, so the exception is
				// rebuilt from its message alone.
				throw new RoutingException(e.Message);
			}

			return envinsaUpdateList;
		}
		
		/// <summary>
		/// Picks the SDK update class by the runtime type of the update. Absolute and relative
		/// speed updates convert their Velocity through toEnvinsaSpeed, and percentage updates pass
		/// Percentage through unchanged. Road-type kinds first split the RoadType into an area code
		/// and a road code.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.Update toEnvinsaUpdate(TransientUpdate update)
		{
			com.teltatro.miaware.clientsdk.services.route.Update envinsaUpdate = null;
			short envinsaAreaType = 0;
			short envinsaRoadType = 0;

			try
			{
				// A PointExclude skips the point and road-type branches, and the segment block
				// below does not match it either, so it returns null.
				if (!(update is PointExclude))
				{
					if (update is PointSpeedUpdate)
					{
						PointSpeedUpdate in_update = update as PointSpeedUpdate;
						envinsaUpdate = new com.teltatro.miaware.clientsdk.services.route.PointSpeedUpdate((com.teltatro.miaware.clientsdk.common.Location)toEnvinsaPosition(in_update.Point),
							toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is PointRelativeSpeedUpdate)
					{
						PointRelativeSpeedUpdate in_update = update as PointRelativeSpeedUpdate;
						envinsaUpdate = new PointSpeedRelativeUpdate((com.teltatro.miaware.clientsdk.common.Location)toEnvinsaPosition(in_update.Point),
							toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is PointPercentageSpeedUpdate)
					{
						PointPercentageSpeedUpdate in_update = update as PointPercentageSpeedUpdate;
						envinsaUpdate = new PointSpeedPercentageUpdate((com.teltatro.miaware.clientsdk.common.Location)toEnvinsaPosition(in_update.Point),
							in_update.Percentage);
					}
					else if (update is RoadTypeSpeedUpdate)
					{
						RoadTypeSpeedUpdate in_update = update as RoadTypeSpeedUpdate;
						// For example, RoadType.LOCAL_ROAD_RURAL sets area 11 and road 5, which
						// are then wrapped in SDK RoadType and AreaType objects.
						toEnvinsaRoadAreaType(in_update.RoadType, ref envinsaAreaType, ref envinsaRoadType);
						envinsaUpdate = new com.teltatro.miaware.clientsdk.services.route.RoadTypeSpeedUpdate(new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType),
							new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType),
							toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is RoadTypeRelativeSpeedUpdate)
					{
						RoadTypeRelativeSpeedUpdate in_update = update as RoadTypeRelativeSpeedUpdate;
						toEnvinsaRoadAreaType(in_update.RoadType, ref envinsaAreaType, ref envinsaRoadType);
						envinsaUpdate = new RoadTypeSpeedRelativeUpdate(new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType),
							new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType),
							toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is RoadTypePercentageSpeedUpdate)
					{
						RoadTypePercentageSpeedUpdate in_update = update as RoadTypePercentageSpeedUpdate;
						toEnvinsaRoadAreaType(in_update.RoadType, ref envinsaAreaType, ref envinsaRoadType);
						envinsaUpdate = new RoadTypeSpeedPercentageUpdate(new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType),
							new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType),
							in_update.Percentage);
					}
				}
				// Runs after the first block and assigns only for the segment kinds. A
				// SegmentExclude, like any unlisted kind, leaves the result as set above, or null.
				if (!(update is SegmentExclude))
				{
					if (update is SegmentSpeedUpdate)
					{
						SegmentSpeedUpdate in_update = update as SegmentSpeedUpdate;
						envinsaUpdate = new com.teltatro.miaware.clientsdk.services.route.SegmentSpeedUpdate(in_update.SegmentID, toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is SegmentRelativeSpeedUpdate)
					{
						SegmentRelativeSpeedUpdate in_update = update as SegmentRelativeSpeedUpdate;
						envinsaUpdate = new SegmentSpeedRelativeUpdate(in_update.SegmentID, toEnvinsaSpeed(in_update.Velocity));
					}
					else if (update is SegmentPercentageSpeedUpdate)
					{
						SegmentPercentageSpeedUpdate in_update = update as SegmentPercentageSpeedUpdate;
						envinsaUpdate = new SegmentSpeedPercentageUpdate(in_update.SegmentID, in_update.Percentage);
					}
					else if (update is SegmentRoadTypeUpdate)
					{
						SegmentRoadTypeUpdate in_update = update as SegmentRoadTypeUpdate;
						toEnvinsaRoadAreaType(in_update.RoadType, ref envinsaAreaType, ref envinsaRoadType);
						envinsaUpdate = new com.teltatro.miaware.clientsdk.services.route.SegmentRoadTypeUpdate(in_update.SegmentID, 
							new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType),
							new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType));
					}
				}
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}
			
			// Null means the update kind has no SDK counterpart here.
			return envinsaUpdate;
		}
		
		/// <summary>
		/// Converts every preference except Avoid. Avoid has no SDK Preference value in
		/// toEnvinsaPreference and is sent as an exclude type by toEnvinsaAvoidList instead.
		/// Returns null when the input is null or empty, or when nothing converts.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.TravelPreference[] toEnvinsaTravelPreferences(TravelPreferenceList travelPrefList)
		{
			com.teltatro.miaware.clientsdk.services.route.TravelPreference[] envinsaPrefList = null;
			if (travelPrefList == null || travelPrefList.Count == 0)
				return null;
			System.Collections.ArrayList envinsaPrefs = new ArrayList();

			try
			{
				foreach (TravelPreference pref in travelPrefList)
				{
					// Skipping Avoid here is required, because toEnvinsaPreference throws for it.
					if (pref.Preference == RoadTypePreference.Avoid) continue;
					Object envinsaPref = toEnvinsaTravelPreference(pref);
					if (envinsaPref != null)
						envinsaPrefs.Add(envinsaPref);
				}
				if (envinsaPrefs.Count > 0)
					envinsaPrefList = (com.teltatro.miaware.clientsdk.services.route.TravelPreference[])envinsaPrefs.ToArray(typeof(com.teltatro.miaware.clientsdk.services.route.TravelPreference));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}

			return envinsaPrefList;
		}
		
		/// <summary>
		/// Pairs the road/area codes with the High, Medium or Low preference. An unmapped road type
		/// or an Avoid preference raises a RoutingException.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.TravelPreference toEnvinsaTravelPreference(TravelPreference travelPref)
		{
			com.teltatro.miaware.clientsdk.services.route.TravelPreference envinsaPref = null;
			try
			{
				short envinsaAreaType = 0;
				short envinsaRoadType = 0;
				com.teltatro.miaware.clientsdk.services.route.Preference pref = null;

				toEnvinsaRoadAreaType(travelPref.RoadType, ref envinsaAreaType, ref envinsaRoadType);
				pref = toEnvinsaPreference(travelPref.Preference);
				envinsaPref = new com.teltatro.miaware.clientsdk.services.route.TravelPreference(new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType),
					new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType),
					pref);
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}

			return envinsaPref;
		}
		
		/// <summary>
		/// Returns null for a null velocity, so callers can pass optional speeds straight through.
		/// An unknown unit raises a RoutingException.
		/// </summary>
		internal static Speed toEnvinsaSpeed(Velocity velocity)
		{
			Speed speed = null;
			if (velocity == null)
				return null;
			
            try
            {
                // The value is given to the constructor and assigned again after the unit is set,
                // so the final Speed holds velocity.Value in the mapped unit.
                speed = new Speed(velocity.Value);
				speed.SpeedUnit = toEnvinsaSpeedUnitType(velocity.Unit);
				//Fix for bug 59500 to ensure value is being set.
				speed.Value = velocity.Value;
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
            }
            catch (System.Exception e)
            {
                throw new RoutingException(e.Message);
            }

			return speed;
		}
		
		/// <summary>
		/// Copies the numeric value and labels it as decimal degrees. The input angle's unit is not
		/// read, so callers must supply degrees.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.uom.Angle toEnvinsaAngle(Angle angle)
		{
			com.teltatro.miaware.clientsdk.uom.Angle envAngle = null;
			if (angle == null)
				return null;

			try
			{
				envAngle = new com.teltatro.miaware.clientsdk.uom.Angle();
				envAngle.Value = angle.Value;
				envAngle.Unit = com.teltatro.miaware.clientsdk.uom.Angle.DecimalDegrees;
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}

			return envAngle;
		}
		
		internal static SpeedUnit toEnvinsaSpeedUnit(VelocityUnit unit)
		{
			return (new SpeedUnit(toEnvinsaSpeedUnitType(unit)));
		}

		/// <summary>
		/// Maps the three supported velocity units to SDK units, for example Mph to MPH. Any other
		/// value throws InvalidVelocityUnit. The KPH starting value is always overwritten or
		/// discarded by the throw.
		/// </summary>
		internal static SpeedUnitType toEnvinsaSpeedUnitType(VelocityUnit unit)
		{
			SpeedUnitType envinsaUnit = SpeedUnitType.KPH;
			if (VelocityUnit.Kph == unit)
				envinsaUnit = SpeedUnitType.KPH;
			else if (VelocityUnit.Mph == unit)
				envinsaUnit = SpeedUnitType.MPH;
			else if (VelocityUnit.Mtps == unit)
				envinsaUnit = SpeedUnitType.MPS;
			else
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidVelocityUnit"));
			return envinsaUnit;
		}

		/// <summary>
		/// Returns the SDK's short constant for Fastest or Shortest. Any other preference throws
		/// InvalidRoutePreference, which the generic catch rebuilds from its message.
		/// </summary>
		internal static short toEnvinsaRoutePreference(RoutePreference pref)
		{
			short envinsaEnum;
            try
            {
                if (RoutePreference.Fastest.Equals(pref))
                    envinsaEnum = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_FASTEST;
                else if (RoutePreference.Shortest.Equals(pref))
                    envinsaEnum = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_SHORTEST;
                else
                    throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidRoutePreference"));
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
            }
            catch (System.Exception e)
            {
                throw new RoutingException(e.Message);
            }

			return envinsaEnum;
		}

		/// <summary>
		/// Same mapping as toEnvinsaRoutePreference, but returns the RoutePreferenceType enum for
		/// APIs that take the typed form.
		/// </summary>
		internal static RoutePreferenceType toEnvinsaRoutePreferenceType(RoutePreference pref)
		{
			RoutePreferenceType envinsaEnum;
            try
            {
                if (RoutePreference.Fastest.Equals(pref))
                    envinsaEnum = RoutePreferenceType.Fastest;
                else if (RoutePreference.Shortest.Equals(pref))
                    envinsaEnum = RoutePreferenceType.Shortest;
                else
                    throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidRoutePreference"));
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
            }
            catch (System.Exception e)
            {
                throw new RoutingException(e.Message);
            }

			return envinsaEnum;
		}
		
		/// <summary>
		/// Takes the raw x and y as they are, with no transformation, and labels them EPSG:4326. A
		/// DPoint in any other system is therefore sent with the wrong label.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.Position toEnvinsaPosition(DPoint dpt)
		{
			com.teltatro.miaware.clientsdk.common.Position pos = null;
			try
			{
				pos = new com.teltatro.miaware.clientsdk.common.Position(GeometryUtils.newPoint(dpt.x, dpt.y, "EPSG:4326"));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				// Unlike most catch blocks here, this one keeps the original exception as the
				// inner exception.
				throw new RoutingException(e.Message, e);
			}
			return pos;
		}
		
		/// <summary>
		/// Projects the point from its own coordinate system into _dataCoordSys before building the
		/// Position. A null point fails on point.Data and surfaces as a RoutingException with the
		/// inner exception kept.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.Position toEnvinsaPosition(TeltaTro.Geometry.Point point)
		{
			com.teltatro.miaware.clientsdk.common.Position pos = null;
			try
			{
				DPoint dPoint = point.Data;
				// A new transform is created on each call from the current session's factory. The
				// dPoint local is not used afterwards.
				DPoint transformPoint = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordinateTransform(point.CoordSys, _dataCoordSys).CoordSys1ToCoordSys2(point.Data);
				// The spatial reference name comes from _dataCoordSys in the EPSG code space, so
				// the label matches the projected coordinates.
				pos = new com.teltatro.miaware.clientsdk.common.Position(GeometryUtils.newPoint(transformPoint.x, transformPoint.y, _dataCoordSys.SrsName(TeltaTro.Geometry.CodeSpace.Epsg)));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message, e);
			}
			return pos;
		}

		/// <summary>
		/// Wraps a raw coordinate pair as a WayPoint's Location. Stop and StopTime are not set
		/// here.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.WayPoint toEnvinsaWayPoint(DPoint dpt)
		{
			com.teltatro.miaware.clientsdk.common.WayPoint wp = null;
			try
			{
				wp = new com.teltatro.miaware.clientsdk.common.WayPoint();
				wp.Location = (com.teltatro.miaware.clientsdk.common.Location)toEnvinsaPosition(dpt);
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message, e);
			}
			return wp;
		}
		
		/// <summary>
		/// Same as the DPoint overload, but the location is first projected into _dataCoordSys.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.WayPoint toEnvinsaWayPoint(TeltaTro.Geometry.Point point)
		{
			com.teltatro.miaware.clientsdk.common.WayPoint wp = null;
			try
			{
				wp = new com.teltatro.miaware.clientsdk.common.WayPoint();
				wp.Location = (com.teltatro.miaware.clientsdk.common.Location)toEnvinsaPosition(point);
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message, e);
			}
			return wp;
		}

		/// <summary>
		/// Keeps the order of the via points. Stop time is cut to whole minutes, so 90 seconds
		/// becomes 1 and anything under a minute becomes 0. Returns null for a null or empty list.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.WayPoint[] toEnvinsaWayPointArray(ViaPointList points)
		{
			com.teltatro.miaware.clientsdk.common.WayPoint[] envWayPointList = null;
			try
			{
				int i = 0;
				if (points != null && points.Count > 0)
				{
					envWayPointList = new com.teltatro.miaware.clientsdk.common.WayPoint[points.Count];
					foreach(ViaPoint vp in points)
					{
						// The via point's Stop flag and stop duration are copied onto the WayPoint
						// built from its location.
						com.teltatro.miaware.clientsdk.common.WayPoint wp = toEnvinsaWayPoint(vp.Point);
						wp.Stop = vp.Stop;
						wp.StopTime = (int)vp.StopTime.TotalMinutes;
						envWayPointList[i++] = wp;
					}
				}
			}
			catch (Exception e)
			{
				throw new RoutingException(e.Message, e);
			}
			return envWayPointList;
		}

		/// <summary>
		/// Makes one WayPoint per vertex, in order. The vertices are taken as raw DPoints, so they
		/// are labeled EPSG:4326 whatever the MultiPoint's own coordinate system is. Returns null
		/// for a null or empty MultiPoint.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.common.WayPoint[] toEnvinsaWayPointArray(TeltaTro.Geometry.MultiPoint multiPoint)
		{
			com.teltatro.miaware.clientsdk.common.WayPoint[] envWayPointList = null;
			try
			{
				int i = 0;
				if (multiPoint != null && multiPoint.PointCount > 0)
				{
					envWayPointList = new com.teltatro.miaware.clientsdk.common.WayPoint[multiPoint.PointCount];
					int n = multiPoint.PointCount;
					// GetPoints must return at least PointCount entries, or the loop's index fails
					// and the error is rethrown as a RoutingException.
					DPoint[] dPts = multiPoint.GetPoints();
					for (int pointCnt = 0; pointCnt < n; pointCnt++)
					{
						com.teltatro.miaware.clientsdk.common.WayPoint wp = toEnvinsaWayPoint(dPts[pointCnt]);
						envWayPointList[i++] = wp;
					}
				}
			}
			catch (Exception e)
			{
				throw new RoutingException(e.Message, e);
			}
			return envWayPointList;
		}

		/// <summary>
		/// Only High, Low and Medium have SDK values. Avoid and any other value throw
		/// InvalidRoadTypePreference, rebuilt by the generic catch with its message only.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.services.route.Preference toEnvinsaPreference(RoadTypePreference roadTypePref)
		{
			
			try
			{
				if (RoadTypePreference.High == roadTypePref)
					return com.teltatro.miaware.clientsdk.services.route.Preference.HIGH;

				if (RoadTypePreference.Low == roadTypePref)
					return com.teltatro.miaware.clientsdk.services.route.Preference.LOW;
				
				if (RoadTypePreference.Medium == roadTypePref)
					return com.teltatro.miaware.clientsdk.services.route.Preference.MEDIUM;

				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidRoadTypePreference"));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}
		}
		
		/// <summary>
		/// Splits each RoadType into a pair of SDK codes passed back through the ref parameters.
		/// Variants of one road class share a road code and differ by area code (10, 11, 12 or 13),
		/// for example NORMAL_ROAD_SUBURBAN gives area 12 and road 20. Types with no area variant,
		/// such as FERRY or the limited-access ramp, use area 0. Any unlisted RoadType throws
		/// InvalidRoadType.
		/// </summary>
		internal static void toEnvinsaRoadAreaType(RoadType roadType, ref short envinsaAreaType, ref short envinsaRoadType)
		{
			try
			{
				if (RoadType.ACCESS_WAY == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 24;
				}
				else if (RoadType.BACK_ROAD == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 3;
				}
				else if (RoadType.CONNECTOR == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 25;
				}
				else if (RoadType.FERRY == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 26;
				}
				else if (RoadType.FOOTPATH == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 4;
				}
				else if (RoadType.LIMITED_ACCESS_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 9;
				}
				else if (RoadType.LIMITED_ACCESS_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 9;
				}
				else if (RoadType.LIMITED_ACCESS_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 9;
				}
				else if (RoadType.LIMITED_ACCESS_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 9;
				}
				else if (RoadType.LOCAL_ROAD_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 5;
				}
				else if (RoadType.LOCAL_ROAD_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 5;
				}
				else if (RoadType.LOCAL_ROAD_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 5;
				}
				else if (RoadType.LOCAL_ROAD_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 5;
				}
				else if (RoadType.MAJOR_LOCAL_ROAD_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 22;
				}
				else if (RoadType.MAJOR_LOCAL_ROAD_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 22;
				}
				else if (RoadType.MAJOR_LOCAL_ROAD_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 22;
				}
				else if (RoadType.MAJOR_LOCAL_ROAD_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 22;
				}
				else if (RoadType.MAJOR_ROAD_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 23;
				}
				else if (RoadType.MAJOR_ROAD_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 23;
				}
				else if (RoadType.MAJOR_ROAD_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 23;
				}
				else if (RoadType.MAJOR_ROAD_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 23;
				}
				else if (RoadType.MINOR_LOCAL_ROAD_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 21;
				}
				else if (RoadType.MINOR_LOCAL_ROAD_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 21;
				}
				else if (RoadType.MINOR_LOCAL_ROAD_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 21;
				}
				else if (RoadType.MINOR_LOCAL_ROAD_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 21;
				}
				else if (RoadType.NORMAL_ROAD_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 20;
				}
				else if (RoadType.NORMAL_ROAD_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 20;
				}
				else if (RoadType.NORMAL_ROAD_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 20;
				}
				else if (RoadType.NORMAL_ROAD_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 20;
				}
				else if (RoadType.PRIMARY_HIGHWAY_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 6;
				}
				else if (RoadType.PRIMARY_HIGHWAY_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 6;
				}
				else if (RoadType.PRIMARY_HIGHWAY_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 6;
				}
				else if (RoadType.PRIMARY_HIGHWAY_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 6;
				}
				else if (RoadType.RAMP_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 8;
				}
				else if (RoadType.RAMP_LIMITED_ACCESS == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 27;
				}
				else if (RoadType.RAMP_MAJOR_ROAD == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 28;
				}
				else if (RoadType.RAMP_PRIMARY_HIGHWAY == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 29;
				}
				else if (RoadType.RAMP_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 8;
				}
				else if (RoadType.RAMP_SECONDARY_HIGHWAY == roadType)
				{
					envinsaAreaType = 0;
					envinsaRoadType = 30;
				}
				else if (RoadType.RAMP_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 8;
				}
				else if (RoadType.RAMP_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 8;
				}
				else if (RoadType.SECONDARY_HIGHWAY_DENSE_URBAN == roadType)
				{
					envinsaAreaType = 10;
					envinsaRoadType = 7;
				}
				else if (RoadType.SECONDARY_HIGHWAY_RURAL == roadType)
				{
					envinsaAreaType = 11;
					envinsaRoadType = 7;
				}
				else if (RoadType.SECONDARY_HIGHWAY_SUBURBAN == roadType)
				{
					envinsaAreaType = 12;
					envinsaRoadType = 7;
				}
				else if (RoadType.SECONDARY_HIGHWAY_URBAN == roadType)
				{
					envinsaAreaType = 13;
					envinsaRoadType = 7;
				}
				else
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidRoadType"));
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}
		}
		
		/// <summary>
		/// Builds the stub exclude entry from the same road/area codes. The SDK AreaType and
		/// RoadType objects are used only to produce their toXLS forms for the stub's area and road
		/// fields.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.stub.RouteExcludeType toEnvinsaRouteExcludeType(RoadType roadType)
		{
			com.teltatro.miaware.clientsdk.stub.RouteExcludeType routeExcludeType = null;
			try
			{
				short envinsaAreaType = 0;
				short envinsaRoadType = 0;
				routeExcludeType = new com.teltatro.miaware.clientsdk.stub.RouteExcludeType();
				toEnvinsaRoadAreaType(roadType, ref envinsaAreaType, ref envinsaRoadType);
				com.teltatro.miaware.clientsdk.services.route.AreaType envinsaArea =
					new com.teltatro.miaware.clientsdk.services.route.AreaType(envinsaAreaType);
				com.teltatro.miaware.clientsdk.services.route.RoadType envinsaRoad =
					new com.teltatro.miaware.clientsdk.services.route.RoadType(envinsaRoadType);
				routeExcludeType.area = envinsaArea.toXLS();
				routeExcludeType.road = envinsaRoad.toXLS();
			}
			catch (com.teltatro.miaware.clientsdk.common.miAwareException me)
			{
				throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + 
                    me.ServiceMessage);
			}
			catch (System.Exception e)
			{
				throw new RoutingException(e.Message);
			}
			return routeExcludeType;
		}

		/// <summary>
		/// Maps the five supported distance units directly. Any other unit throws
		/// InvalidDistanceUnit without being caught here.
		/// </summary>
		internal static DistanceUnitType toEnvinsaDistanceUnit(TeltaTro.Geometry.DistanceUnit dU)
		{
			switch (dU)
			{
				case TeltaTro.Geometry.DistanceUnit.Mile: return DistanceUnitType.MI;
				case TeltaTro.Geometry.DistanceUnit.Kilometer: return DistanceUnitType.KM;
				case TeltaTro.Geometry.DistanceUnit.Meter: return DistanceUnitType.M;
				case TeltaTro.Geometry.DistanceUnit.Yard: return DistanceUnitType.YD;
				case TeltaTro.Geometry.DistanceUnit.Foot: return DistanceUnitType.FT;
				default:
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidDistanceUnit"));
			}
		}

		/// <summary>
		/// Maps hours, minutes and seconds to SDK time units. Any other unit throws InvalidTimeUnit
		/// directly.
		/// </summary>
		internal static TimeUnitType toEnvinsaTimeUnit(TimeUnit unit)
		{
			switch (unit)
			{
				case TimeUnit.Hour:
					return TimeUnitType.HRS;
				case TimeUnit.Minute:
					return TimeUnitType.MIN;
				case TimeUnit.Second:
					return TimeUnitType.SEC;
                default:
                    throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidTimeUnit"));
			}
		}
	}
}
