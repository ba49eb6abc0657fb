/*
 * Converts a client-SDK DetermineRouteResponse into a RouteResponse with a summary, optional
 * turn-by-turn text, route geometry and optional per-segment data. The caller sets the
 * RouteRequest property and then calls Read. Read uses the original request to decide which parts
 * to extract, then calls toMxtRouteSegmentList, which calls toMxtRouteSegment for each SDK
 * segment. The request and the coordinate system are kept as instance state, and the three flags
 * are recomputed on every Read.
 */
using System;
using System.Resources;
using System.Text;
using System.Xml;
using System.Reflection;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Routing.Translate
{
    /// <summary>
    /// This internal class is used to convert Envinsa DetermineRouteResponse object to a TeltaTro.Routing RouteResponse object.
    /// </summary>
    internal class EnvinsaMultiPointResponseReader
    {
        /// <summary>
        /// Must be set through the RouteRequest property before Read is called. If it is left null,
        /// all three request flags come out false.
        /// </summary>
        private RouteRequest _routeRequest;
        // show route geometry
        private bool _geometryRequested;
        // show route directions
        private bool _instructionsRequested;
        // compute road types
        private bool _segmentsRequested;

        /// <summary>
        /// Created once per reader, when the instance is constructed, from a fixed projection
        /// string. This requires Session.Current to be available at that point, and the system is
        /// shared by every route geometry Read builds.
        /// </summary>
        private CoordSys _geometryCoordSys = Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");

        // default constructor
        internal EnvinsaMultiPointResponseReader()
        {
        }

        // ---------------------
        // Properties
        // ---------------------
        // set route request
        internal RouteRequest RouteRequest { set { _routeRequest = value; } }

        /// <summary>  
        /// Converts Envinsa DetermineRouteResponse object into TeltaTro.Routing RouteResponse object.
        /// </summary>
        /// <param name="routeResponse">An object containing route response from Envinsa.</param>
        /// <returns>A RouteResponse object containing route response.</returns>
        internal RouteResponse Read(com.teltatro.miaware.clientsdk.services.route.DetermineRouteResponse routeResponse)
        {
            // 1. get route summary
            RouteSummary routeSummary = CommonResponseReader.toMxtRouteSummary(routeResponse.RouteSummary);
            // The flags are recomputed on each Read, so a reader reused with a new request
            // reflects that new request.
            _geometryRequested = (_routeRequest != null && _routeRequest.RouteGeometryRequest != null && _routeRequest.RouteGeometryRequest.ReturnGeometry);
            _instructionsRequested = (_routeRequest != null && _routeRequest.RouteInstructionsRequest != null && _routeRequest.RouteInstructionsRequest.ReturnDirections);
            _segmentsRequested = (_routeRequest != null && _routeRequest.RouteSegmentDataRequest != null && _routeRequest.RouteSegmentDataRequest.ReturnSegmentData);
            // 2. get route directions
            string[] routeDirections = null;
            // Directions are copied only when they were requested and returned. Three instructions
            // give a three-string array, one text per instruction. An empty or missing list leaves
            // routeDirections null.
            if (_instructionsRequested && routeResponse.RouteInstructionsList != null)
            {
                com.teltatro.miaware.clientsdk.services.route.RouteInstruction[] instructions = routeResponse.RouteInstructionsList.RouteInstruction;
                if (instructions != null && instructions.Length > 0)
                {
                    routeDirections = new string[instructions.Length];
                    for (int i = 0; i < routeDirections.Length; i++)
                        routeDirections[i] = instructions[i].Instruction;
                }
            }
            // 3. compute geometry
            DPoint[] dpArray = null;
            MultiCurve geometry = null;
            // Geometry is built whenever the response carries it, whatever _geometryRequested
            // says. Positions are converted one to one and in order into DPoints.
            if (routeResponse.RouteGeometry != null)
            {
                com.teltatro.miaware.clientsdk.common.geometry.DirectPosition[] dps = routeResponse.RouteGeometry.LineString.DirectPosition;
                if (dps != null && dps.Length > 0)
                {
                    dpArray = new DPoint[dps.Length];
                    for (int i = 0; i < dpArray.Length; i++)
                        dpArray[i] = CommonResponseReader.toMxtDPoint(dps[i]);
                }
                geometry = new MultiCurve(_geometryCoordSys, CurveSegmentType.Linear, dpArray);
            }
            RouteResponse response = new RouteResponse(routeSummary, geometry, routeDirections);
            // Sections are always set to null, because this reader does not produce them.
            response.SetSections(null);
            // Segments are extracted only when segment data was requested; otherwise they are set
            // to null.
            response.SetSegments(_segmentsRequested ? toMxtRouteSegmentList(routeResponse.RouteInstructionsList) : null);

            return response;
        }

        /// <summary>
        /// Converts RouteSegmentList from Envinsa format to TeltaTro.Routing format.
        /// </summary>
        /// <param name="instructionList">Envinsa RouteInstructionList</param>
        /// <returns>An Mx Trasn RouteSegmentList object</returns>
        internal RouteSegmentList toMxtRouteSegmentList(com.teltatro.miaware.clientsdk.services.route.RouteInstructionsList instructionList)
        {
            RouteSegmentList routeSegmentList = null;
            try
            {
                // A null instruction list gives a null result. A non-null list with no
                // instructions gives an empty RouteSegmentList.
                if (instructionList != null)
                {
                    com.teltatro.miaware.clientsdk.services.route.RouteInstruction[] routeinstructions = instructionList.RouteInstruction;
                    routeSegmentList = new RouteSegmentList();
                    if (routeinstructions != null && routeinstructions.Length > 0)
                    {
                        RouteSegment routeSegment;
                        // Segments from all instructions are flattened in order, and null
                        // instructions are skipped. For example, instructions holding 2 and 3
                        // segments give one list of 5, with the first instruction's segments
                        // first.
                        foreach (com.teltatro.miaware.clientsdk.services.route.RouteInstruction routeinstruction in routeinstructions)
                        {
                            if (routeinstruction != null && routeinstruction.RouteSegments != null)
                            {
                                foreach (com.teltatro.miaware.clientsdk.services.route.RouteSegment seg in routeinstruction.RouteSegments)
                                {
                                    // A conversion failure here already arrives as a
                                    // RoutingException and is wrapped again with the same message
                                    // by the general handler.
                                    routeSegment = toMxtRouteSegment(seg);
                                    routeSegmentList.Append(routeSegment);
                                }
                            }
                        }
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

            return routeSegmentList;
        }

        /// <summary>
        /// Converts a RouteSegment from Envinsa format to Mx Trans format.
        /// </summary>
        /// <param name="routeSegment">Envinsa RouteSegment</param>
        /// <returns>An Mx Trans RouteSegment object</returns>
        internal RouteSegment toMxtRouteSegment(com.teltatro.miaware.clientsdk.services.route.RouteSegment routeSegment)
        {
            RouteSegment mxRouteSegment = null;
            try
            {
                mxRouteSegment = new RouteSegment();
                mxRouteSegment.SetSegmentID(routeSegment.ID);

                DistanceUnit distanceUnit = CommonResponseReader.toMxtDistanceUnit(routeSegment.Distance.DistanceUnitType);
                Distance distance = new Distance(routeSegment.Distance.Value, distanceUnit);

                // The travel-time duration is parsed to a number and read as seconds when it is
                // turned into a TimeSpan.
                TimeSpan timeVal = TeltaTro.Routing.Xml.CommonXMLReader.TimeValueToTimeSpan(CommonResponseReader.ParseTimeDuration(routeSegment.TravelTime), TimeUnit.Second);

                mxRouteSegment.SetTime(timeVal);
                mxRouteSegment.SetDistance(distance);

                // The turn angle is taken as degrees, which matches the DecimalDegrees unit the
                // request writer asks for with segment data.
                Angle angle = new Angle(routeSegment.TurnAngle.Value, AngleUnit.Degree);
                mxRouteSegment.SetAngle(angle);
                mxRouteSegment.SetTurnAngleString(routeSegment.TurnString);
                // The compass direction is stored twice: once as the SDK enum's name string, and
                // once mapped to the local compass enum.
                mxRouteSegment.SetCompassStringValue(routeSegment.compassDirection.ToString());
                mxRouteSegment.SetCompassDirection(CommonResponseReader.toMxtCompassDirection(routeSegment.compassDirection));

                VelocityUnit velocityUnit = CommonResponseReader.toMxtVelocityUnit(routeSegment.Speed.SpeedUnit);
                Velocity velocityObj = new Velocity(routeSegment.Speed.Value, velocityUnit);
                mxRouteSegment.SetVelocity(velocityObj);

                // The road type is derived from two inputs, the segment's area type wrapped in an
                // AreaType and its road type.
                com.teltatro.miaware.clientsdk.services.route.AreaType attr = new com.teltatro.miaware.clientsdk.services.route.AreaType(routeSegment.areaType);
                mxRouteSegment.SetRoadType(CommonResponseReader.toMxtRoadType(attr.Type, routeSegment.roadType.Type));
                mxRouteSegment.SetTollRoad(routeSegment.isTollRoad);
                mxRouteSegment.SetOneWayType(CommonResponseReader.toMxtOneWayType(routeSegment.oneway));
                mxRouteSegment.SetRoundabout(routeSegment.isRoundabout);
                mxRouteSegment.SetStartJunctionType(CommonResponseReader.toMxtJunctionType(routeSegment.startJunctionType));
                mxRouteSegment.SetEndJunctionType(CommonResponseReader.toMxtJunctionType(routeSegment.endJunctionType));

                mxRouteSegment.SetGeometry(CommonResponseReader.toMxtMultiCurve(routeSegment.RoutePoint));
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

            return mxRouteSegment;
        }
    }
}
