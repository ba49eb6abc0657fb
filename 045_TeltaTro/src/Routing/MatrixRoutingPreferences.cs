using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Defines the preferences that affect how a matrix route calculation is performed, such as travel cost and
    /// route optimization preferences.
    /// </summary>
    public class MatrixRoutingPreferences
    {
        /// <summary>
        /// The timeout is in seconds; 600 is ten minutes.
        /// </summary>
        static int DEFAULT_TIMEOUT = 600;

        /// <summary>
        /// Unlike in Reset, the constructor leaves this field and the distance unit at their enum
        /// defaults rather than Fastest and Mile.
        /// </summary>
        RoutePreference _routeMethod;
        TimeUnit _timeUnit = TimeUnit.Minute;
        int _timeOut = DEFAULT_TIMEOUT;
        DistanceUnit _distUnit;
        TransientUpdateList _updates;
        TravelPreferenceList _travelPreferences;

        /// <summary>
        /// Creates an instance of MatrixRoutingPreferences.
        /// </summary>
        public MatrixRoutingPreferences()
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
            set { _routeMethod = value; }
        }

        /// <summary>
        /// The maximum time that the route calculation will run before timing out
        /// and returning a null Route.  Defaults to 600 seconds.
        /// </summary>
        public int TimeOut
        {
            get { return _timeOut; }
            // The timeout is not checked, so zero or negative values are stored as given.
            set { _timeOut = value; }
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
        /// A collection of TravelPreference objects that are used to specify calculated
        /// costs associated with travel along the nodes of the route.
        /// </summary>
        public TravelPreferenceList TravelPreferences
        {
            get { return _travelPreferences; }
            set { _travelPreferences = value; }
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
        /// Resets the matrix routing preferences to their default values.
        /// </summary>
        public void Reset()
        {
            _routeMethod = RoutePreference.Fastest;
            _timeOut = DEFAULT_TIMEOUT;
            _travelPreferences.Clear();
            _updates.Clear();
            _timeUnit = TimeUnit.Minute;
            _distUnit = DistanceUnit.Mile;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
