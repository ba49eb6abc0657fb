/*
 * Builds the Envinsa isochrone and isodistance route requests from the MXT request objects the
 * manager passes in. Each Write overload creates the SDK request and fills its
 * AdvanceRoutePreferences through the matching toEnvinsaIsoRoutePreference overload. That overload
 * starts from the shared isogram settings and then adds the time-based or distance-based extras.
 * Write then appends one iso definition for each MXT definition, and smaller helpers convert
 * costs, overrides and banding style item by item. Every method turns an miAwareException into a
 * RoutingException prefixed with the localized service name, and wraps any other exception,
 * including a RoutingException from a nested helper, in a new RoutingException with the same
 * message.
 */
namespace TeltaTro.Routing.Translate
{
	using System;
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// Converts the requests to envinsa request objects
	/// </summary>
	internal class EnvinsaIsoRequestWriter
	{
		/// <summary>
		/// The class has no fields, so one instance can convert any number of requests.
		/// </summary>
		internal EnvinsaIsoRequestWriter() {}

		/// <summary>
		/// Converts the IsoChroneRequest passed in by the manager to an Envinsa DetermineRouteIsoChroneRequest
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoChroneRequest Write(IsoChroneRequest request)
		{
			// Declared before the try so that the filled request can be returned after the
			// handlers.
			com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoChroneRequest drr = null;
			try
			{
				drr = new com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoChroneRequest();
				// Fixed request identifier for the isochrone request; the isodistance overload
				// sets its own.
				drr.RequestID	= "R3";	
				// The IsoChroneRequest overload lays the ambient speed settings over the common
				// isogram preferences built from the same request.
				drr.AdvanceRoutePreferences = toEnvinsaIsoRoutePreference (request);
				// A null Definitions list makes the helper's foreach throw, and this surfaces to
				// the caller as a RoutingException.
				addEnvinsaIsoDefinitions(drr, request.Definitions);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				// SDK failures keep the service's own message, prefixed by the localized service
				// name read from the RouteStrings resources of this assembly.
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				// Any other failure, including a RoutingException raised by a helper, is rethrown
				// with only its message, so the original exception is not passed on as an inner
				// exception.
				throw new RoutingException(re.Message);
			}
			return drr;
		}

		/// <summary>
		/// Converts the IsoDistanceRequest passed in by the manager to an Envinsa DetermineRouteIsoDistancesRequest
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoDistancesRequest Write(IsoDistanceRequest request)
		{
			com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoDistancesRequest drr = null;
			try
			{
				drr = new com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoDistancesRequest();
				// Same flow as the isochrone overload, but with its own request identifier, and
				// with propagation factor settings in place of ambient speeds.
				drr.RequestID	= "R4";	
				drr.AdvanceRoutePreferences = toEnvinsaIsoRoutePreference (request);
				addEnvinsaIsoDefinitions(drr, request.Definitions);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return drr;
		}

		/// <summary>
		/// Converts and adds MXT IsoChroneDefinition objects to Envinsa IsoDefinition.
		/// </summary>
		/// <param name="drr">for DetermineRouteIsoChroneRequest objects.</param>
		/// <param name="definitions">list of MXT IsoChroneDefinition objects.</param>
		internal void addEnvinsaIsoDefinitions(com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoChroneRequest drr, IsoChroneDefinitionList definitions)
		{
			try 
			{
				// Each MXT definition becomes one SDK iso definition, added in list order; an
				// empty list adds none.
				foreach(IsoChroneDefinition id in definitions)
				{
					// The MXT time unit is mapped to the SDK code and wrapped in a TimeUnit, so
					// the costs of this definition are sent together with a time unit.
					com.teltatro.miaware.clientsdk.uom.TimeUnit timeUnit = new com.teltatro.miaware.clientsdk.uom.TimeUnit(CommonRequestWriter.toEnvinsaTimeUnit(id.TimeUnit));
					// The start point goes through the same waypoint conversion that the other
					// route writers use.
					com.teltatro.miaware.clientsdk.common.WayPoint startPoint = CommonRequestWriter.toEnvinsaWayPoint(id.StartPoint);
					// A null Costs list yields a null array, which is passed on to
					// addIsoDefinition unchanged.
					com.teltatro.miaware.clientsdk.services.route.IsoCost [] envinsaCosts = toEnvinsaIsoCosts(id.Costs);
					drr.addIsoDefinition(startPoint, envinsaCosts, timeUnit);
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
		}

		/// <summary>
		/// Converts and adds MXT IsoDistanceDefinition objects to Envinsa IsoDefinition.
		/// </summary>
		/// <param name="drr">for DetermineRouteIsoDistancesRequest objects.</param>
		/// <param name="definitions">list of MXT IsoDistanceDefinition objects.</param>
		internal void addEnvinsaIsoDefinitions(com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoDistancesRequest drr, IsoDistanceDefinitionList definitions)
		{
			try 
			{
				foreach(IsoDistanceDefinition id in definitions)
				{
					// Same as the isochrone version, except that the costs are paired with a
					// distance unit instead of a time unit.
					com.teltatro.miaware.clientsdk.uom.DistanceUnit distanceUnit = new com.teltatro.miaware.clientsdk.uom.DistanceUnit(CommonRequestWriter.toEnvinsaDistanceUnit(id.DistanceUnit));
					com.teltatro.miaware.clientsdk.common.WayPoint startPoint = CommonRequestWriter.toEnvinsaWayPoint(id.StartPoint);
					com.teltatro.miaware.clientsdk.services.route.IsoCost [] envinsaCosts = toEnvinsaIsoCosts(id.Costs);
					drr.addIsoDefinition(startPoint, envinsaCosts, distanceUnit);
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
		}

		/// <summary>
		/// Converts the MXT IsoCostList to an Envinsa costs array.
		/// </summary>
		/// <param name="costs">MXT IsoCost List(arbitrary list objects)</param>
		/// <returns>Envinsa IsoCost array</returns>
		internal com.teltatro.miaware.clientsdk.services.route.IsoCost [] toEnvinsaIsoCosts(IsoCostList costs)
		{
			// A null list maps to null rather than to an empty array.
			if (costs == null)
				return null;

			com.teltatro.miaware.clientsdk.services.route.IsoCost [] list = null;
			int counter = 0;
			try 
			{
				// The array has one slot for each input cost and is filled from index 0. A cost
				// that converts to null is skipped, so for example three costs with a null second
				// one give a length-3 array holding the first and third at indexes 0 and 1.
				list = new com.teltatro.miaware.clientsdk.services.route.IsoCost[costs.Count];
				foreach(IsoCost cost in costs) 
				{
					com.teltatro.miaware.clientsdk.services.route.IsoCost iso = toEnvinsaIsoCost(cost);
					if (iso != null) 
						list[counter++] = iso;
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return list;
		}
		
		/// <summary>
		/// Converts an MXT IsoCost to an Envinsa IsoCost.
		/// </summary>
		/// <param name="cost">MXT IsoCost</param>
		/// <returns>Envinsa IsoCost</returns>
		internal com.teltatro.miaware.clientsdk.services.route.IsoCost toEnvinsaIsoCost(IsoCost cost)
		{
			// Null input maps to null, which toEnvinsaIsoCosts then leaves out of its array.
			if (cost == null)
				return null;

			com.teltatro.miaware.clientsdk.services.route.IsoCost iso = null;
			try 
			{
				// Tag and value are copied unchanged into the SDK cost.
				iso = new com.teltatro.miaware.clientsdk.services.route.IsoCost(cost.Tag, cost.Value);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return iso;
		}

		/// <summary>
		/// Converts the MXT Isogram preferences to an Envinsa IsoRoutePreference object.
		/// </summary>
		/// <param name="isogramPrefs">MXT Isogram Preferences</param>
		/// <returns>Envinsa object</returns>
		internal com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference toEnvinsaIsoRoutePreference(IsogramPreferences isogramPrefs)
		{
			com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference prefs = null;
			try 
			{
				// Copies the settings shared by isochrone and isodistance requests. A null
				// isogramPrefs or a null MaxOffRoadDistance causes a NullReferenceException, which
				// is rethrown as a RoutingException.
				prefs = new com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference();
				prefs.returnHoles			= isogramPrefs.ReturnHoles;
				prefs.returnIslands			= isogramPrefs.ReturnIslands;
				prefs.simplificationFactor	= isogramPrefs.SimplificationFactor;
				prefs.majorRoadsOnly		= isogramPrefs.MajorRoadsOnly;			 
				// An unsupported banding style throws inside toEnvinsaBandingStyle, so no
				// preference object is returned.
				prefs.bandingStyle			= toEnvinsaBandingStyle(isogramPrefs.BandingStyle);

				// ReturnGeometry wins when both flags are set; when neither is set, resultType is
				// not assigned here and keeps the value of the newly created IsoRoutePreference.
				if(isogramPrefs.ReturnGeometry)
					prefs.resultType = com.teltatro.miaware.clientsdk.services.route.ResultType.GEOMETRY;
				else if (isogramPrefs.ReturnAccessibleNodes)
					prefs.resultType = com.teltatro.miaware.clientsdk.services.route.ResultType.ACCESSIBLE_NODES;

				// The off-road limit keeps its numeric value unchanged; only its unit is
				// translated through CommonRequestWriter.
				com.teltatro.miaware.clientsdk.uom.Distance mor = new com.teltatro.miaware.clientsdk.uom.Distance(isogramPrefs.MaxOffRoadDistance.Value,CommonRequestWriter.toEnvinsaDistanceUnit(isogramPrefs.MaxOffRoadDistance.Unit));
				prefs.MaxOffRoadDistance = mor;
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return prefs;
		}

		/// <summary>
		/// Converts the MXT IsoChrone preferences to an Envinsa IsoRoutePreference object.
		/// </summary>
		/// <param name="request">MXT IsoChrone request</param>
		/// <returns>Envinsa object</returns>
		internal com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference toEnvinsaIsoRoutePreference(IsoChroneRequest request)
		{
			com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference prefs = null;
			try 
			{
				// The common isogram settings are built first and then extended, so the
				// time-specific fields end up on the same object.
				prefs = toEnvinsaIsoRoutePreference(request.IsogramPreferences);
				// A null IsoChronePreferences fails here and is reported as a RoutingException.
				prefs.DefaultAmbientSpeed = CommonRequestWriter.toEnvinsaSpeed(request.IsoChronePreferences.DefaultAmbientSpeed);
				// A null overrides list leaves ambientSpeedOverride null, because
				// toEnvinsaAmbientSpeedOverrides returns null for it.
				prefs.ambientSpeedOverride = toEnvinsaAmbientSpeedOverrides(request.IsoChronePreferences.AmbientSpeedOverrides);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return prefs;
		}

		/// <summary>
		/// Converts the MXT IsoDistance preferences to an Envinsa IsoRoutePreference object.
		/// </summary>
		/// <param name="request">MXT IsoDistance request</param>
		/// <returns>Envinsa object</returns>
		internal com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference toEnvinsaIsoRoutePreference(IsoDistanceRequest request)
		{
			com.teltatro.miaware.clientsdk.services.route.IsoRoutePreference prefs = null;
			try 
			{
				// Same layering as the isochrone overload: common isogram settings first, then the
				// distance-specific fields.
				prefs = toEnvinsaIsoRoutePreference(request.IsogramPreferences);
				// The default propagation factor is copied as a plain number with no range check
				// here. Overrides go through toEnvinsaPropagationFactorOverrides, which returns
				// null for a null list.
				prefs.DefaultPropagationFactor = request.IsoDistancePreferences.DefaultPropagationFactor;
				prefs.propagationFactorOverride = toEnvinsaPropagationFactorOverrides(request.IsoDistancePreferences.PropagationFactorOverrides);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return prefs;
		}

		/// <summary>
		/// Converts the MXT AmbientSpeedOverrides to Envinsa AmbientSpeedOverride objects
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride [] toEnvinsaAmbientSpeedOverrides(AmbientSpeedOverrideList list)
		{
			if (list == null)
				return null;

			com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride [] envinsaOverrides = null;
			int counter = 0;
			try 
			{
				// One slot for each input override, filled from index 0 in list order and skipping
				// any null conversion, as in toEnvinsaIsoCosts.
				envinsaOverrides = new com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride[list.Count];
				foreach(AmbientSpeedOverride aso in list) 
				{
					com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride ambientoverride = toEnvinsaAmbientSpeedOverride(aso);
					if (ambientoverride != null) 
						envinsaOverrides[counter++] = ambientoverride;
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return envinsaOverrides;
		}

		/// <summary>
		/// Converts the MXT AmbientSpeedOverride to an Envinsa AmbientSpeedOverride
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride toEnvinsaAmbientSpeedOverride(AmbientSpeedOverride aso)
		{
			com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride exampleSpeedOverride = null;
			try 
			{
				// Both codes start at 0 and are passed by ref to
				// CommonRequestWriter.toEnvinsaRoadAreaType, which derives area and road codes
				// from the single MXT road type.
				short areaType = 0;
				short roadType = 0;

				// There is no null check here: a null override fails on aso.RoadType and is
				// rethrown as a RoutingException.
				exampleSpeedOverride = new com.teltatro.miaware.clientsdk.services.route.AmbientSpeedOverride();
				CommonRequestWriter.toEnvinsaRoadAreaType(aso.RoadType, ref areaType, ref roadType);		
				exampleSpeedOverride.areaType = new com.teltatro.miaware.clientsdk.services.route.AreaType(areaType);
				exampleSpeedOverride.roadType = new com.teltatro.miaware.clientsdk.services.route.RoadType(roadType);
				// The MXT velocity is converted with the same speed helper that is used for the
				// default ambient speed.
				exampleSpeedOverride.Speed = CommonRequestWriter.toEnvinsaSpeed(aso.Velocity);
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return exampleSpeedOverride;
		}

		/// <summary>
		/// Converts the MXT PropagationFactorOverrides to Envinsa PropagationFactorOverride objects
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride [] toEnvinsaPropagationFactorOverrides(PropagationFactorOverrideList list)
		{
			if (list == null)
				return null;

			com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride [] envinsaOverrides = null;
			int counter = 0;
			try 
			{
				// Same packing as the ambient speed overrides: one slot for each input item,
				// filled from index 0.
				envinsaOverrides = new com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride[list.Count];
				foreach(PropagationFactorOverride pfo in list) 
				{
					com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride propagationfactoroverride = toEnvinsaPropagationFactorOverride(pfo);
					if (propagationfactoroverride != null) 
						envinsaOverrides[counter++] = propagationfactoroverride;
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return envinsaOverrides;
		}

		/// <summary>
		/// Converts the MXT PropagationFactorOverride to an Envinsa PropagationFactorOverride
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride toEnvinsaPropagationFactorOverride(PropagationFactorOverride pfo)
		{
			com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride exampleSpeedOverride = null;
			try 
			{
				// Area and road codes are split from the MXT road type exactly as for ambient
				// speed overrides; only the value carried differs.
				short areaType = 0;
				short roadType = 0;

				exampleSpeedOverride = new com.teltatro.miaware.clientsdk.services.route.PropagationFactorOverride();
				CommonRequestWriter.toEnvinsaRoadAreaType(pfo.RoadType, ref areaType, ref roadType);		
				exampleSpeedOverride.areaType = new com.teltatro.miaware.clientsdk.services.route.AreaType(areaType);
				exampleSpeedOverride.roadType = new com.teltatro.miaware.clientsdk.services.route.RoadType(roadType);
				// The factor is copied as it is, with no range check in this method.
				exampleSpeedOverride.Value = pfo.PropagationFactor;
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return exampleSpeedOverride;
		}

		/// <summary>
		/// Converts the MXT BandingStyle to an Envinsa BandingStyle
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.BandingStyle toEnvinsaBandingStyle(BandingStyle style)
		{
			// DONUT is only an initial value: any style other than Encompassing or Donut throws
			// before it could be returned.
			com.teltatro.miaware.clientsdk.services.route.BandingStyle envinsaSetting = com.teltatro.miaware.clientsdk.services.route.BandingStyle.DONUT;
			try 
			{
				switch(style) 
				{
					case BandingStyle.Encompassing:
						// Example: BandingStyle.Encompassing returns the SDK ENCOMPASSING value,
						// and Donut returns DONUT.
						envinsaSetting = com.teltatro.miaware.clientsdk.services.route.BandingStyle.ENCOMPASSING;
						break;
					case BandingStyle.Donut:
						envinsaSetting = com.teltatro.miaware.clientsdk.services.route.BandingStyle.DONUT;
						break;
					default:					
						// This RoutingException is caught by the general handler below and
						// rethrown as a new RoutingException with the same localized message.
						throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("InvalidBandingStyle"));
				}
			}
			catch(com.teltatro.miaware.clientsdk.common.miAwareException mre) 
			{
				ResourceManager rmTemp = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()); 
				throw new RoutingException(rmTemp.GetString("miAwareServiceName") + mre.ServiceMessage);
			}
			catch (System.Exception re) 
			{
				throw new RoutingException(re.Message);
			}
			return envinsaSetting;
		}

	}
}
