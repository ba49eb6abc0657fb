using System;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Defines the preferences that affect how a route calculation is performed, such as travel cost and
    /// route optimization preferences.
    /// </summary>
    public class RoutingPreferences
    {
        /// <summary>
        /// The timeout is in seconds. The stop threshold is in meters, so 0.01 is one centimeter.
        /// </summary>
        private static int DEFAULT_TIMEOUT = 600;
        private static double DEFAULT_STOP_THRESHOLD = .01;

        /// <summary>
        /// The constructor leaves this field at its enum default, which may not be Fastest. Only
        /// the setter validates the value.
        /// </summary>
        RoutePreference _routeMethod;
        bool _optimizeIntermediatePoints;
        TimeUnit _timeUnit = TimeUnit.Minute;
        int _timeOut = DEFAULT_TIMEOUT;
        DistanceUnit _distUnit;
        TransientUpdateList _updates;
        TravelPreferenceList _travelPreferences;
        double _stopThreshold = DEFAULT_STOP_THRESHOLD;
        TravelTime _travelTime;

        /// <summary>
        /// Create an instance of RoutingPreferences
        /// </summary>
        public RoutingPreferences()
        {
            _updates = new TransientUpdateList();
            _travelPreferences = new TravelPreferenceList();
        }

        /// <summary>
        /// Specifies the preference to compute the fastest or shortest route.
        /// </summary>
        public RoutePreference RouteMethod
        {
            get { return _routeMethod; }
            set
            {
                // Rejects values cast from integers that are not named members of RoutePreference.
                if (!Enum.IsDefined(typeof(RoutePreference), value))
                    throw new ArgumentOutOfRangeException("RoutePreference");
                _routeMethod = value;
            }
        }

        /// <summary>
        /// Flag to indicate whether or not to optimize a multi-stop route,
        /// by re-ordering the intermediate points to achieve
        /// an optimal ordering.
        /// </summary>
        public bool OptimizeIntermediatePoints
        {
            get { return _optimizeIntermediatePoints; }
            set { _optimizeIntermediatePoints = value; }
        }

        /// <summary>
        /// The maximum time that the route calculation will run before timing out.
        /// Defaults to 600 seconds.
        /// </summary>
        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        /// <summary>
        /// A collection of TravelPreference objects that are used to specify calculated
        /// costs associated with travel along the nodes of the route.
        /// </summary>
        public TravelPreferenceList TravelPreferences
        {
            get { return _travelPreferences; }
            set { _travelPreferences = value; }
        }

        /// <summary>
        /// A collection of TransientUpdate objects that are used to make temporary modifications
        /// to an existing network.
        /// </summary>
        public TransientUpdateList Updates
        {
            get { return _updates; }
            set { _updates = value; }
        }

        /// <summary>
        /// The number of meters by which to move the waypoints
        /// towards the interior of the route, before bracketing
        /// the points necessary to locate them relative to the
        /// streets in the Routing Network.
        /// </summary>
        public double StopThreshold
        {
            get { return _stopThreshold; }
            set { _stopThreshold = value; }
        }

        /// <summary>
        /// The TravelTime to be used in the route calculation.
        /// </summary>
        public TravelTime TravelTime
        {
            get { return _travelTime; }
            set { _travelTime = value; }
        }

        /// <summary>
        /// The unit of time which should be used in calculation of route times.
        /// All Travel preferences must be specified in the same unit of time.
        /// Defaults to Minute.
        /// </summary>
        public TimeUnit TimeUnit
        {
            get { return _timeUnit; }
            set { _timeUnit = value; }
        }

        /// <summary>
        /// The DistanceUnit to be used when specifying coverage constraints
        /// </summary>
        public DistanceUnit DistanceUnit
        {
            get { return _distUnit; }
            set { _distUnit = value; }
        }

        /// <summary>
        /// Resets the routing preferences to their default values.
        /// </summary>
        public void Reset()
        {
            _routeMethod = RoutePreference.Fastest;
            _optimizeIntermediatePoints = false;
            _timeOut = DEFAULT_TIMEOUT;
            _travelPreferences.Clear();
            _updates.Clear();
            _stopThreshold = DEFAULT_STOP_THRESHOLD;
            _timeUnit = TimeUnit.Minute;
            _distUnit = DistanceUnit.Mile;
            _travelTime = null;
        }

        /// <summary>
		/// Returns an empty string.
		/// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "";
        }
    }
}
