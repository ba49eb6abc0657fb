/*
 * Builds the Envinsa matrix route request from an MXT MatrixRouteRequest. Write copies the route
 * method, distance and time units, start and end points, avoid list and travel preferences. It
 * builds the update list in two steps: the explicit updates come first, then
 * AddTravelPreferenceAvoidsAsRoadTypeSpeedUpdates appends a zero-speed road type update for every
 * travel preference marked Avoid. Failures are rethrown as RoutingException, as in the other
 * writers.
 */
namespace TeltaTro.Routing.Translate
{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Reflection;

	/// <summary>
	/// Converts the requests to envinsa request objects
	/// </summary>
	internal class EnvinsaMatrixRequestWriter
	{
		internal EnvinsaMatrixRequestWriter() {}

		/// <summary>
		/// Converts the Route request passed in by the manager to an Envinsa DetermineRouteMatrixRequest
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.DetermineRouteMatrixRequest Write(MatrixRouteRequest request)
		{
			com.teltatro.miaware.clientsdk.services.route.DetermineRouteMatrixRequest drr = null;
			try
			{
				drr = new com.teltatro.miaware.clientsdk.services.route.DetermineRouteMatrixRequest();
				drr.RequestID			= "R2";	
				drr.RoutePreference		= CommonRequestWriter.toEnvinsaRoutePreferenceType(request.Preferences.RouteMethod);
				drr.DistanceUnit		= CommonRequestWriter.toEnvinsaDistanceUnit(request.Preferences.DistanceUnit);
				// Each unit is flagged as specified right after it is set.
				drr.isDistanceUnitSpecified = true;
				drr.TimeUnit			= CommonRequestWriter.toEnvinsaTimeUnit(request.Preferences.TimeUnit);			
				drr.isTimeUnitSpecified = true;
				drr.StartPoints			= CommonRequestWriter.toEnvinsaWayPointArray(request.StartPoints);
				drr.EndPoints			= CommonRequestWriter.toEnvinsaWayPointArray(request.EndPoints);

				com.teltatro.miaware.clientsdk.services.route.MatrixRoutePreference prefs = new com.teltatro.miaware.clientsdk.services.route.MatrixRoutePreference();
				// The avoid list gets null as its first argument, so it is built only from the
				// travel preferences and the updates.
				drr.AvoidList			= CommonRequestWriter.toEnvinsaAvoidList( null, request.Preferences.TravelPreferences, request.Preferences.Updates);					
				prefs.TravelPreferences	= CommonRequestWriter.toEnvinsaTravelPreferences(request.Preferences.TravelPreferences);
				drr.UpdateList = CommonRequestWriter.toEnvinsaUpdateList(request.Preferences.Updates);
				// Must run after the line above, because it takes the update array just built and
				// returns a new array with the avoid updates appended.
				drr.UpdateList	= AddTravelPreferenceAvoidsAsRoadTypeSpeedUpdates(request.Preferences.TravelPreferences, drr.UpdateList);
				// prefs is attached last, after its travel preferences have been set.
				drr.AdvanceRoutePreferences = prefs;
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
		/// Returns the existing updates followed by one RoadTypeSpeedUpdate at 0 mph for each
		/// travel preference marked Avoid; other preference values add nothing. Example: two
		/// existing updates and one Avoid preference give an array of three, with the originals
		/// first. The result is null when there are no existing updates and no Avoid preferences.
		/// </summary>
		internal com.teltatro.miaware.clientsdk.services.route.Update[] AddTravelPreferenceAvoidsAsRoadTypeSpeedUpdates(TravelPreferenceList travelPrefList, 
																															com.teltatro.miaware.clientsdk.services.route.Update[] updateList)
		{
			com.teltatro.miaware.clientsdk.services.route.Update			updateA			= null;
			short														areaType		= 0;
			short														roadType		= 0;
			com.teltatro.miaware.clientsdk.services.route.Update[]		updateArray	= null;
			// The ArrayList collects the combined items, so the final size does not have to be
			// known in advance.
			ArrayList													arrayList		= new ArrayList();

			try 
			{
				if (updateList != null)
				{
					for (int i=0; i<updateList.Length; i++)
						arrayList.Add(updateList[i]);
				}

				if (travelPrefList != null && travelPrefList.Count > 0)
				{
					foreach(TravelPreference travelPref in travelPrefList)
					{
						if (travelPref.Preference == RoadTypePreference.Avoid)
						{
							// Avoided road types get a speed of zero, given in mph and converted
							// by the common speed helper.
							Velocity v = new Velocity(0.0, VelocityUnit.Mph);
							// The area and road codes are passed by ref, and the values the helper
							// leaves in them build the update.
							CommonRequestWriter.toEnvinsaRoadAreaType(travelPref.RoadType, ref areaType, ref roadType);
							updateA = new com.teltatro.miaware.clientsdk.services.route.RoadTypeSpeedUpdate(new com.teltatro.miaware.clientsdk.services.route.RoadType(roadType), new com.teltatro.miaware.clientsdk.services.route.AreaType(areaType), CommonRequestWriter.toEnvinsaSpeed(v));
							arrayList.Add(updateA);
						}
					}
				}

				// An empty result stays null rather than becoming a zero-length array.
				if (arrayList.Count > 0)
					updateArray = (com.teltatro.miaware.clientsdk.services.route.Update[]) arrayList.ToArray(typeof(com.teltatro.miaware.clientsdk.services.route.Update));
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
			return updateArray;
		}
	}
}
