using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Encapsulates a request for isodistance data made by the Route class.
    /// </summary>
    public class IsoDistanceRequest
    {
        IsogramPreferences _isogramPreferences = null;
        IsoDistancePreferences _isoDistancePreferences = null;
        IsoDistanceDefinitionList _definitions = null;

        /// <summary>
		/// Creates an instance of IsoDistanceRequest.
		/// </summary>
		public IsoDistanceRequest() : this(null)
        {
        }

        /// <summary>
        /// Creates an instance of IsoDistanceRequest.
        /// </summary>
        /// <param name="definitions">Start point(s) and definition(s) of Isogram(s) to be generated.</param>
        public IsoDistanceRequest(IsoDistanceDefinitionList definitions)
        {
            _definitions = definitions;
            if (_definitions == null)
                _definitions = new IsoDistanceDefinitionList();
            // Each request gets its own preference objects, so changing them does not affect any
            // other request.
            _isogramPreferences = new IsogramPreferences();
            _isoDistancePreferences = new IsoDistancePreferences();
        }

        /// <summary>
        /// Preferences related to the generated Isogram(s).
        /// </summary>
        public IsogramPreferences IsogramPreferences
        {
            get { return _isogramPreferences; }
            set { _isogramPreferences = value; }
        }

        /// <summary>
        /// Preferences related to the generated IsoDistance.
        /// </summary>
        public IsoDistancePreferences IsoDistancePreferences
        {
            get { return _isoDistancePreferences; }
            set { _isoDistancePreferences = value; }
        }

        /// <summary>
        /// Point(s) and definition(s) of Isogram(s) to be generated.
        /// </summary>
        /// <example>
        /// This example demonstrates the creation of the definitions for an Isodistance Request.
        /// <code>
        /// // define the source point as lat/lon
        ///
        /// CoordSys coordSysLatLon = CoordSysFactory.CreateLatLonCS();
        ///
        /// double[] sourcePointLatLon = new double[2];
        ///
        /// sourcePointLatLon[0] = 40.835833;
        /// sourcePointLatLon[1] = -74.128333;
        ///
        /// Point startPoint= new Point(coordSysLatLon, sourcePointLatLon);  //Create a point
        /// routeDefsStartPoint = startPoint;
        ///
        /// // Create Isodistance Request Defintion
        /// IsoDistanceDefinition routeDefs = new IsoDistanceDefinition(routeDefsStartPoint, 0);
        /// </code>
        /// </example>
        public IsoDistanceDefinitionList Definitions
        {
            get { return _definitions; }
            set { _definitions = value; }
        }

        public override string ToString()
        {
            return "";
        }
    }
}
