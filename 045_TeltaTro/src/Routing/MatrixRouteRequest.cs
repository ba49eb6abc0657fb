using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// A request to perform a matrix route request using the IMatrixRouter
    /// interface.
    /// </summary>
    /// <seealso cref="IMatrixRouter"/>
    public class MatrixRouteRequest
    {
        MultiPoint _startPoints;
        MultiPoint _endPoints;
        MatrixRoutingPreferences _preferences;

        /// <summary>
        /// Creates an instance of MatrixRouteRequest.
        /// </summary>
        public MatrixRouteRequest() : this(null, null)
        {
        }

        /// <summary>
        /// Creates an instance of MatrixRouteRequest.
        /// </summary>
        /// <param name="startPoints">The routing start points.</param>
        /// <param name="endPoints">The routing end points.</param>
        public MatrixRouteRequest(MultiPoint startPoints, MultiPoint endPoints)
        {
            _startPoints = startPoints;
            _endPoints = endPoints;
            _preferences = new MatrixRoutingPreferences();
        }

        /// <summary>
        /// The routing start points.
        /// </summary>
        public MultiPoint StartPoints
        {
            get { return _startPoints; }
            set { _startPoints = value; }
        }

        /// <summary>
        /// The routing end points.
        /// </summary>
        public MultiPoint EndPoints
        {
            get { return _endPoints; }
            set { _endPoints = value; }
        }

        /// <summary>
        /// The routing preferences to be used in this calculation.
        /// </summary>
        public MatrixRoutingPreferences Preferences
        {
            get { return _preferences; }
            set { _preferences = value; }
        }

        public override string ToString()
        {
            return "";
        }
    }
}
