using System;

using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Encapsulates a request for route data made by the Route class.
    /// </summary>
    public class RouteRequest
    {
        RoutePlan _routePlan;
        RouteInstructionsRequest _routeInstructionsRequest;
        RouteGeometryRequest _routeGeometryRequest;
        RouteSegmentDataRequest _routeSegmentDataRequest;

        /// <summary>
        /// Creates an instance of RouteRequest.
        /// </summary>
        /// <param name="routePlan">The RoutePlan specifying the origin and destination points, way points,
        /// and avoidance list information, as well as the RoutingPreferences.</param>
        /// <param name="distanceUnit">The preferred distance unit for this Route request.</param>
        public RouteRequest(RoutePlan routePlan, DistanceUnit distanceUnit)
        {
            if (routePlan == null)
                throw new ArgumentNullException("routePlan");
            if (!Enum.IsDefined(typeof(DistanceUnit), distanceUnit))
                throw new ArgumentOutOfRangeException("distanceUnit");
            _routePlan = routePlan;
            // The unit is stored on the plan's routing preferences, not on this request, so it
            // overwrites whatever unit the plan already had.
            DistanceUnit = distanceUnit;
        }

        /// <summary>
        /// Defines a viable route from origin through waypoints to destination. Required parameter.
        /// </summary>
        public RoutePlan RoutePlan
        {
            get { return _routePlan; }
        }

        /// <summary>
        /// Specifies whether instructions should be returned and if so, how details are returned
        /// </summary>
        public RouteInstructionsRequest RouteInstructionsRequest
        {
            get { return _routeInstructionsRequest; }
            set { _routeInstructionsRequest = value; }
        }

        /// <summary>
        /// Specifies whether geometry should be returned
        /// </summary>
        public RouteGeometryRequest RouteGeometryRequest
        {
            get { return _routeGeometryRequest; }
            set { _routeGeometryRequest = value; }
        }

        /// <summary>
        /// Specifies whether segment data should be returned as well as the unit in which it
        /// should be returned
        /// </summary>
        public RouteSegmentDataRequest RouteSegmentDataRequest
        {
            get { return _routeSegmentDataRequest; }
            set { _routeSegmentDataRequest = value; }
        }

        /// <summary>
        /// Distance unit to be used.
        /// </summary>
        public DistanceUnit DistanceUnit
        {
            // Reads the unit through the plan, so a later change to the plan's preferences shows
            // up here. Throws if RoutePreferences has been set to null.
            get
            {
                if (_routePlan == null)
                    throw new ArgumentNullException("routePlan");
                return _routePlan.RoutePreferences.DistanceUnit;
            }
            set
            {
                if (_routePlan == null)
                    throw new ArgumentNullException("routePlan");
                if (!Enum.IsDefined(typeof(DistanceUnit), value))
                    throw new ArgumentOutOfRangeException("DistanceUnit");
                _routePlan.RoutePreferences.DistanceUnit = value;
            }
        }

        /// <summary>
        /// Segment data options are left out of this text, unlike the instruction and geometry
        /// options.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("RoutePlan=");
            s.Append(_routePlan.ToString());
            if (_routeInstructionsRequest != null)
            {
                s.Append(",RouteInstructionsRequest=");
                s.Append(_routeInstructionsRequest.ToString());
            }
            if (_routeGeometryRequest != null)
            {
                s.Append(",RouteGeometryRequest=");
                s.Append(_routeGeometryRequest.ToString());
            }
            s.Append(",DistanceUnit=");
            s.Append(DistanceUnit.ToString());
            return s.ToString();
        }
    }
}
