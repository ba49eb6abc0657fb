using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Encapsulates a request for segment data made by the Route class.
    /// </summary>
    public class RouteSegmentDataRequest
    {
        /// <summary>
        /// The constructor leaves these fields at their enum defaults, which may differ from the
        /// Mph and Degree values that Reset sets.
        /// </summary>
        bool _returnSegmentData;
        VelocityUnit _velocityUnit;
        AngleUnit _angleUnit;

        /// <summary>
        /// Create an instance of RouteSegmentDataRequest
        /// </summary>
        public RouteSegmentDataRequest()
        {
        }

        /// <summary>
        /// Indicates whether to return segment data.
        /// </summary>
        public bool ReturnSegmentData
        {
            get { return _returnSegmentData; }
            set { _returnSegmentData = value; }
        }

        /// <summary>
        /// Indicates the unit velocity to use when
        /// returning segment data
        /// </summary>
        public VelocityUnit VelocityUnit
        {
            get { return _velocityUnit; }
            set { _velocityUnit = value; }
        }

        /// <summary>
        /// Indicates the unit angle to use when
        /// returning segment data
        /// </summary>
        public AngleUnit AngleUnit
        {
            get { return _angleUnit; }
            set { _angleUnit = value; }
        }

        /// <summary>
        /// Resets the RouteSegmentDataRequest to default values.
        /// </summary>
        public void Reset()
        {
            _returnSegmentData = false;
            _velocityUnit = VelocityUnit.Mph;
            _angleUnit = AngleUnit.Degree;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
