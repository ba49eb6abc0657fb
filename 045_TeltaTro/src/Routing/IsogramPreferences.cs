using TeltaTro.Data;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Holds the output and generation options shared by isogram requests. The defaults here must
    /// stay in line with Reset.
    /// </summary>
    public class IsogramPreferences
    {
        /// <summary>
        /// The timeout is in seconds; 600 is ten minutes.
        /// </summary>
        static int DEFAULT_TIMEOUT = 600;
        static double DEFAULT_SIMPLIFICATION_FACTOR = 0.05;

        /// <summary>
        /// This field has no initializer, so it defaults to false, which matches what Reset sets.
        /// </summary>
        bool _majorRoadsOnly;
        bool _returnAccessibleNodes = false;
        bool _returnGeometry = true;

        int _timeOut = DEFAULT_TIMEOUT;

        double _simplificationFactor = DEFAULT_SIMPLIFICATION_FACTOR;

        BandingStyle _bandingStyle = BandingStyle.Donut;

        bool _returnHoles = true;

        bool _returnIslands = true;

        /// <summary>
        /// The maximum off-road distance defaults to int.MaxValue miles, so by default every trip
        /// is treated as off-road in practice.
        /// </summary>
        Distance _maxOffRoadDistance = new Distance(int.MaxValue, DistanceUnit.Mile);

        /// <summary>
        /// Creates an instance of IsogramPreferences.
        /// </summary>
        public IsogramPreferences()
        {
        }

        /// <summary>
        /// Indicates whether to use major roads only when generating Isogram(s).
        /// Defaults to false.
        /// </summary>
        public bool MajorRoadsOnly
        {
            get { return _majorRoadsOnly; }
            set { _majorRoadsOnly = value; }
        }

        /// <summary>
        /// Indicates whether to return geometry when generating Isogram(s).
        /// Defaults to true.
        /// </summary>
        public bool ReturnGeometry
        {
            get { return _returnGeometry; }
            set { _returnGeometry = value; }
        }

        /// <summary>
        /// Indicates whether to return the accessible nodes (or routing points) when
        /// generating Isogram(s).
        /// Defaults to false.
        /// </summary>
        public bool ReturnAccessibleNodes
        {
            get { return _returnAccessibleNodes; }
            set { _returnAccessibleNodes = value; }
        }

        /// <summary>
        /// TimeOut in seconds for the generation of the Isogram(s).  This time out is used
        /// to control the number of iterations of the iterative matrix routing process used
        /// to compute the Isogram(s).
        /// TimeOut has no effect on BandingStyle.Default.
        /// Defaults to 600 seconds.
        /// </summary>
        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        /// <summary>
        /// Factor used to control the simplification of the Isogram(s).
        /// Simplification is
        /// accomplished by eliminating nearly collinear points.
        /// Simplification can greatly reduce the number of points in
        /// the Isogram, which is often favourable to improve performance
        /// of further processing.  Simplification can also lead to
        /// 'subsumed' polygons.  For example, A is subsumed in B if A lies
        /// entirely within B.
        /// Valid values lie between 0.0 and 1.0 with a value of 0.0
        /// indicating no simplification, and 1.0 indicating maximum
        /// simplification.
        /// </summary>
        public double SimplificationFactor
        {
            get { return _simplificationFactor; }
            set { _simplificationFactor = value; }
        }

        /// <summary>
        /// Indicates whether to use the default banding style of the donut band style when generating Isogram(s).
        /// See the BandingStyle class for more information.
        /// </summary>
        public BandingStyle BandingStyle
        {
            get { return _bandingStyle; }
            set { _bandingStyle = value; }
        }

        /// <summary>
        /// Indicates whether to return holes when found in the Isogram(s).
        /// </summary>
        public bool ReturnHoles
        {
            get { return _returnHoles; }
            set { _returnHoles = value; }
        }

        /// <summary>
        /// Indicates whether to return islands when found in the Isogram(s).
        /// </summary>
        public bool ReturnIslands
        {
            get { return _returnIslands; }
            set { _returnIslands = value; }
        }

        /// <summary>
        /// The upper bound in distance such that if the nearest road is
        /// the designated start or end of the given Isogram the trip
        /// is considered 'off-road'.  Any off-road trip remains off-road
        /// until the trip returns to this distance from a road.  An
        /// example of an off-road trip is parking in a parking
        /// lot, or strolling on the beach.
        /// </summary>
        public Distance MaxOffRoadDistance
        {
            get { return _maxOffRoadDistance; }
            set { _maxOffRoadDistance = value; }
        }

        /// <summary>
        /// Restores the preferences to default values
        /// </summary>
        public void Reset()
        {
            _majorRoadsOnly = false;
            _returnGeometry = true;
            _returnAccessibleNodes = false;
            _timeOut = DEFAULT_TIMEOUT;
            _simplificationFactor = DEFAULT_SIMPLIFICATION_FACTOR;
            _bandingStyle = BandingStyle.Donut;
            _returnHoles = true;
            _returnIslands = true;
            _maxOffRoadDistance = new Distance(int.MaxValue, DistanceUnit.Mile);
        }

        public override string ToString()
        {
            return "";
        }
    }
}
