using System;
using System.Collections.Generic;
using System.Text;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Describes a route to compute: its origin, waypoints and destination,
    /// the ways to avoid, and the routing preferences.
    /// </summary>
    public class RoutePlan
    {
        WayPointList _wayPointList;
        AvoidList _avoidList;
        RoutingPreferences _routePreferences;

        /// <summary>
        /// Construct an instance of RoutePlan.
        /// </summary>
        /// <param name="wayPointList">The origin, waypoints, and destination for the route.</param>
        public RoutePlan(WayPointList wayPointList)
        {
            if (wayPointList == null)
                throw new ArgumentNullException("wayPointList");
            _wayPointList = wayPointList;
            _routePreferences = new RoutingPreferences();
        }

        /// <summary>
        /// Way points describing the origin,the intermediate routing points(waypoints),
        /// and the destination of the Route.
        /// </summary>
        public WayPointList WayPointList
        {
            // There is no setter; the waypoint list given to the constructor is fixed for the life
            // of the plan.
            get{ return _wayPointList; }
        }

        /// <summary>
        /// List of Ways to avoid in the Trip.
        /// </summary>
        public AvoidList AvoidList
        {
            get { return _avoidList; }
            set { _avoidList = value; }
        }

        /// <summary>
        /// Route preferences used by the routing algorithm when computing route.
        /// </summary>
        public RoutingPreferences RoutePreferences
        {
            get { return _routePreferences; }
            set { _routePreferences = value; }
        }

        /// <summary>
        /// Throws if RoutePreferences has been set to null. The avoid list is included only when
        /// one is present.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("RoutePreference=");
            s.Append(RoutePreferences.RouteMethod.ToString());
            s.Append(",WayPointList=");
            s.Append(_wayPointList.ToString());
            if (_avoidList != null)
            {
                s.Append(",AvoidList=");
                s.Append(_avoidList.ToString());
            }
            return s.ToString();
        }
    }
}
