/*
 * Builds a client-SDK DetermineRouteRequest from a RouteRequest by copying its route plan,
 * preferences and output options field by field. Write is the entry point: it calls the toEnvinsa*
 * helpers here and the shared CommonRequestWriter converters, and assembles their results into one
 * request object. The helpers keep no state, so they can be called in any order or on their own.
 * Each method turns an SDK miAwareException into a RoutingException prefixed with a localized
 * service name, and turns any other exception into a RoutingException carrying that exception's
 * message. Because of this, a failure deep inside a helper reaches the caller as a
 * RoutingException.
 */
using System;
using System.Resources;
using System.Reflection;
using TeltaTro.Geometry;

namespace TeltaTro.Routing.Translate
{
    /// <summary>
    /// Converts TeltaTro.Routing RouteRequest object to Envinsa client objects.
    /// </summary>
    internal class EnvinsaMultiPointRequestWriter
    {

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal EnvinsaMultiPointRequestWriter()
        {
        }

        /// <summary>
        /// Converts RouteRequest into Envinsa DetermineRouteRequest object.
        /// </summary>
        /// <param name="request">An object containing route request.</param>
        /// <returns>A DetermineRouteRequest object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.DetermineRouteRequest Write(RouteRequest request)
        {
            com.teltatro.miaware.clientsdk.services.route.DetermineRouteRequest detRouteRequest = null;
            try
            {
                detRouteRequest = new com.teltatro.miaware.clientsdk.services.route.DetermineRouteRequest();
                // The request ID is the fixed string "R1" for every request this writer builds.
                detRouteRequest.RequestID = "R1";
                // The plan is converted first; a helper failure arrives here as a
                // RoutingException, and the general handler below wraps it again with the same
                // message.
                detRouteRequest.RoutePlan = toEnvinsaRoutePlan(request);
                // RouteMethod is converted twice: here into the request-level preference type, and
                // again inside toEnvinsaRoutePlan into the plan's own route preference.
                detRouteRequest.RoutePreferenceProperty = CommonRequestWriter.toEnvinsaRoutePreferenceType(request.RoutePlan.RoutePreferences.RouteMethod);

                detRouteRequest.DistanceUnitProperty = CommonRequestWriter.toEnvinsaDistanceUnit(request.RoutePlan.RoutePreferences.DistanceUnit);
                // Each unit is paired with a flag set to true that marks it as present;
                // hasTimeUnit does the same for the time unit two lines below.
                detRouteRequest.isDistanceUnitSpecified = true;
                detRouteRequest.TimeUnit = CommonRequestWriter.toEnvinsaTimeUnit(request.RoutePlan.RoutePreferences.TimeUnit);
                detRouteRequest.hasTimeUnit = true;
                // The instructions request is never null here, but the geometry request below is
                // null whenever route geometry was not asked for.
                detRouteRequest.RouteInstructionsRequest = toEnvinsaRouteInstructionsRequest(request);
                detRouteRequest.RouteGeometryRequest = toEnvinsaRouteGeometryRequest(request);

            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                // The localized service name from the RouteStrings resources is prepended to the
                // SDK's ServiceMessage. A new ResourceManager is created on each throw, and every
                // catch block in both classes follows this pattern.
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                // Any other exception, including a RoutingException from a helper, becomes a new
                // RoutingException that keeps only its message text.
                throw new RoutingException(ex.Message);
            }

            // The result is returned only when every step above completed without throwing.
            return detRouteRequest;
        }

        /// <summary>
        /// Converts RouteRequest into Envinsa RoutePlan object.
        /// </summary>
        /// <param name="request">An object containing route request.</param>
        /// <returns>A RoutePlan object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RoutePlan toEnvinsaRoutePlan(RouteRequest request)
        {
            com.teltatro.miaware.clientsdk.services.route.RoutePlan routePlan = null;
            try
            {
                routePlan = new com.teltatro.miaware.clientsdk.services.route.RoutePlan();

                // Start and end points are always converted. Via points are converted only when
                // ViaPointList is non-null; otherwise ViaPoints is left unassigned.
                WayPointList wayPoints = request.RoutePlan.WayPointList;
                routePlan.StartPoint = CommonRequestWriter.toEnvinsaWayPoint(wayPoints.StartPoint);
                routePlan.EndPoint = CommonRequestWriter.toEnvinsaWayPoint(wayPoints.EndPoint);
                if (wayPoints.ViaPointList != null)
                    routePlan.ViaPoints = CommonRequestWriter.toEnvinsaWayPointArray(wayPoints.ViaPointList);
                // The flag is the inverse of the optimize setting. For example,
                // OptimizeIntermediatePoints = true gives isViaPointsOrdered = false, and false
                // gives true.
                routePlan.isViaPointsOrdered = !request.RoutePlan.RoutePreferences.OptimizeIntermediatePoints;
                routePlan.RoutePreferenceProperty = CommonRequestWriter.toEnvinsaRoutePreference(request.RoutePlan.RoutePreferences.RouteMethod);

                // The avoid list is built from three inputs: the plan's AvoidList, the travel
                // preferences and the Updates. Updates also feed UpdateList further down.
                routePlan.AvoidList = CommonRequestWriter.toEnvinsaAvoidList(request.RoutePlan.AvoidList, request.RoutePlan.RoutePreferences.TravelPreferences,
                                                                             request.RoutePlan.RoutePreferences.Updates);
                // Both time flags are first reset to false, so at most one of them ends up true.
                // With Preference = EndTravel, only ProvideEndTimeSpecified and ExpectedEndTime
                // are set. With a null TravelTime, or any other preference, neither flag is set.
                routePlan.ProvideStartTimeSpecified = false;
                routePlan.ProvideEndTimeSpecified = false;
                TravelTime traveltime = request.RoutePlan.RoutePreferences.TravelTime;
                if (traveltime != null)
                    if (traveltime.Preference == TravelTimePreference.StartTravel)
                    {
                        routePlan.ProvideStartTimeSpecified = true;
                        routePlan.ExpectedStartTime = traveltime.Time;
                    }
                    else if (traveltime.Preference == TravelTimePreference.EndTravel)
                    {
                        routePlan.ProvideEndTimeSpecified = true;
                        routePlan.ExpectedEndTime = traveltime.Time;
                    }

                // The whole request is passed in because the advance preference reads the
                // segment-data, geometry and instructions requests as well as the route
                // preferences.
                routePlan.AdvanceRoutePreference = this.toEnvinsaAdvanceRoutePreference(request);
                routePlan.UpdateList = CommonRequestWriter.toEnvinsaUpdateList(request.RoutePlan.RoutePreferences.Updates);
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }

            return routePlan;
        }
        /// <summary>
        /// Converts RouteRequest into Envinsa RouteGeometryRequest object.  
        /// </summary>
        /// <param name="request">An object containing route request.</param>
        /// <returns>A RouteGeometryRequest object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RouteGeometryRequest toEnvinsaRouteGeometryRequest(RouteRequest request)
        {
            com.teltatro.miaware.clientsdk.services.route.RouteGeometryRequest routeGeometry = null;
            try
            {
                // Null is returned when RouteGeometryRequest is null or ReturnGeometry is false,
                // and Write stores that null on the outgoing request.
                if (request.RouteGeometryRequest != null)
                {
                    if (request.RouteGeometryRequest.ReturnGeometry) // ReturnGeometry == true
                    {
                        routeGeometry = new com.teltatro.miaware.clientsdk.services.route.RouteGeometryRequest();
                        // Geometry is asked for at scale 1, with no per-instruction geometry and
                        // no starting portion. MaxPoints is set to int.MaxValue, so this setting
                        // places no practical limit on the point count.
                        routeGeometry.Scale = 1;

                        routeGeometry.ProvideInstructionsGeometry = false;
                        routeGeometry.ProvideStartingPortion = false;
                        routeGeometry.MaxPoints = int.MaxValue;
                    }
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }

            return routeGeometry;
        }

        /// <summary>
        /// Converts TeltaTro.Routing RouteRequest into Envinsa RouteInstructionsRequest object.  
        /// </summary>
        /// <param name="request">An object containing route request.</param>
        /// <returns>A RouteInstructionsRequest object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RouteInstructionsRequest toEnvinsaRouteInstructionsRequest(RouteRequest request)
        {
            com.teltatro.miaware.clientsdk.services.route.RouteInstructionsRequest instructionRequest = null;
            try
            {
                // This object is created even when ReturnDirections is false. The format is fixed
                // to plain text, and bounding boxes and per-instruction geometry are always turned
                // off.
                instructionRequest = new com.teltatro.miaware.clientsdk.services.route.RouteInstructionsRequest();
                instructionRequest.Format = "text/plain"; // possible values: text or text/plain, text/html
                instructionRequest.provideBoundingBox = false;
                instructionRequest.provideGeometry = false;

                // Both null checks guard the property access. When either is null,
                // routeDirectionsPreferences stays unassigned and the SDK object keeps its own
                // default.
                if (request.RouteInstructionsRequest != null && request.RouteInstructionsRequest.DirectionsPreferences != null)
                    instructionRequest.routeDirectionsPreferences = this.toEnvinsaRouteDirectionsPreferences(request.RouteInstructionsRequest.DirectionsPreferences);
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }

            return instructionRequest;
        }

        /// <summary>
        /// Converts TeltaTro.Routing DirectionsPreferences into Envinsa RouteDirectionPreferences object.  
        /// </summary>
        /// <param name="prefs">An object containing route instructions preferences.</param>
        /// <returns>A RouteDirectionsPreferences object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RouteDirectionsPreferences toEnvinsaRouteDirectionsPreferences(DirectionsPreferences prefs)
        {
            com.teltatro.miaware.clientsdk.services.route.RouteDirectionsPreferences instructionPreferences = null;
            try
            {
                // Null prefs produce a null result rather than an exception.
                if (prefs != null)
                {
                    instructionPreferences = new com.teltatro.miaware.clientsdk.services.route.RouteDirectionsPreferences();
                    instructionPreferences.generatorName = prefs.DirectionsGeneratorName;
                    instructionPreferences.showDistance = prefs.ShowDistance;
                    instructionPreferences.showPrimaryNameOnly = prefs.ShowPrimaryNameOnly;
                    instructionPreferences.showTime = prefs.ShowTime;
                    // The break-turn angle goes through the shared CommonRequestWriter. Style and
                    // focus go through this class's mappings, which throw for any value they do
                    // not recognise.
                    instructionPreferences.breakTurnAngle = CommonRequestWriter.toEnvinsaAngle(prefs.DirectionBreakTurnAngle);
                    instructionPreferences.style = this.toEnvinsaRouteDirectionStyle(prefs.Style);
                    instructionPreferences.focus = this.toEnvinsaRouteDirectionFocus(prefs.Focus);
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }
            return instructionPreferences;
        }

        /// <summary>
        /// Converts RouteDirectionsGenerationStyle into Envinsa format.
        /// </summary>
        /// <param name="style">An object containing mxt routing direction generation style.</param>
        /// <returns>A RouteDirectionGenerationStyle object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RouteDirectionStyle toEnvinsaRouteDirectionStyle(DirectionsStyle style)
        {
            com.teltatro.miaware.clientsdk.services.route.RouteDirectionStyle directionsGenerationStyle = com.teltatro.miaware.clientsdk.services.route.RouteDirectionStyle.NORMAL;
            try
            {
                // Normal maps to NORMAL and Terse maps to TERSE. Any other value, such as an
                // out-of-range cast integer, throws InvalidDirectionsStyle. The general handler
                // below catches that and rethrows it as a new RoutingException with the same text.
                if (style == DirectionsStyle.Normal)
                    directionsGenerationStyle = com.teltatro.miaware.clientsdk.services.route.RouteDirectionStyle.NORMAL;
                else if (style == DirectionsStyle.Terse)
                    directionsGenerationStyle = com.teltatro.miaware.clientsdk.services.route.RouteDirectionStyle.TERSE;
                else
                    throw (new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                      System.Reflection.Assembly.GetExecutingAssembly()).GetString("InvalidDirectionsStyle")));
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }
            return directionsGenerationStyle;
        }



        /// <summary>
        /// Converts RouteFocus into Envinsa RouteDirectionFocus
        /// </summary>
        /// <param name="focus">An object containing mxt directionfocus.</param>
        /// <returns>A RouteDirectionFocus object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus toEnvinsaRouteDirectionFocus(DirectionsFocus focus)
        {
            com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus directionsFocus = com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus.NONE;
            try
            {
                // None, Start and End map to NONE, START and END. Any other value throws
                // InvalidDirectionFocus, which is then wrapped again by the general handler.
                if (focus == DirectionsFocus.None)
                    directionsFocus = com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus.NONE;
                else if (focus == DirectionsFocus.Start)
                    directionsFocus = com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus.START;
                else if (focus == DirectionsFocus.End)
                    directionsFocus = com.teltatro.miaware.clientsdk.services.route.RouteDirectionFocus.END;
                else
                    throw (new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                      System.Reflection.Assembly.GetExecutingAssembly()).GetString("InvalidDirectionFocus")));
            }

            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }
            return directionsFocus;
        }

        /// <summary>
        /// Converts RoutePreferences into Envinsa AdvanceRoutePreference object.  
        /// </summary>
        /// <param name="request">An object containing route request.</param>
        /// <returns>A AdvanceRoutePreference object.</returns>
        internal com.teltatro.miaware.clientsdk.services.route.AdvanceRoutePreference toEnvinsaAdvanceRoutePreference(RouteRequest request)
        {
            com.teltatro.miaware.clientsdk.services.route.AdvanceRoutePreference advanceRoutePreference = null;
            try
            {
                // The advance preference is always created, even when no segment data, geometry or
                // directions were requested.
                advanceRoutePreference = new com.teltatro.miaware.clientsdk.services.route.AdvanceRoutePreference();

                if (request.RouteSegmentDataRequest != null)
                {
                    // Only degrees are accepted. Any other unit throws InvalidAngleUnit before any
                    // segment field is set, and degrees map to the SDK's DecimalDegrees.
                    if (request.RouteSegmentDataRequest.AngleUnit != AngleUnit.Degree)
                        throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                  System.Reflection.Assembly.GetExecutingAssembly()).GetString("InvalidAngleUnit"));
                    advanceRoutePreference.angularUnit = com.teltatro.miaware.clientsdk.uom.AngleUnit.DecimalDegrees;
                    advanceRoutePreference.returnSegmentData = request.RouteSegmentDataRequest.ReturnSegmentData;
                    advanceRoutePreference.speedUnit = CommonRequestWriter.toEnvinsaSpeedUnit(request.RouteSegmentDataRequest.VelocityUnit);
                }

                // Full geometry (ALL) wins whenever route geometry or segment data is requested.
                // If only directions are requested, the value is END. For example, ReturnGeometry
                // = false, ReturnSegmentData = false and ReturnDirections = true gives END. With
                // none of the three, returnSegmentGeometry is left unassigned.
                if ((request.RouteGeometryRequest != null && request.RouteGeometryRequest.ReturnGeometry) ||
                    (request.RouteSegmentDataRequest != null && request.RouteSegmentDataRequest.ReturnSegmentData))
                    advanceRoutePreference.returnSegmentGeometry = com.teltatro.miaware.clientsdk.services.route.SegmentGeometry.ALL;
                else if (request.RouteInstructionsRequest != null && request.RouteInstructionsRequest.ReturnDirections)
                    advanceRoutePreference.returnSegmentGeometry = com.teltatro.miaware.clientsdk.services.route.SegmentGeometry.END;

                // The stop threshold and travel preferences are copied whatever output options
                // were chosen.
                advanceRoutePreference.stopThreshold = request.RoutePlan.RoutePreferences.StopThreshold;
                advanceRoutePreference.TravelPreferences = CommonRequestWriter.toEnvinsaTravelPreferences(request.RoutePlan.RoutePreferences.TravelPreferences);
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawEx)
            {
                ResourceManager _resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                                                          System.Reflection.Assembly.GetExecutingAssembly());
                throw new RoutingException(_resourceManager.GetString("miAwareServiceName") + miawEx.ServiceMessage);
            }
            catch (Exception ex)
            {
                throw new RoutingException(ex.Message);
            }

            return advanceRoutePreference;
        }
    }
}
