namespace TeltaTro.Routing
{
    /// <summary>
	/// TransientUpdate is the base class for updates that can be applied to an
    /// existing network to modify the network temporarly before
    /// a call to a route calculation method.
    /// </summary>
    public class TransientUpdate
    {
        internal TransientUpdate(){}
    }

    /// <summary>
    /// RoadTypeSpeedUpdate is a class that allows you to modify the average speed
    /// for a given road type, for a single request.
    /// </summary>
    public class RoadTypeSpeedUpdate : TransientUpdate
    {
        private RoadType _roadType;
        private Velocity _velocity;

        /// <summary>
        /// Creates an instance of RoadTypeSpeedUpdate.
        /// </summary>
        /// <param name="type">The RoadType the speed update will apply to.</param>
        /// <param name="velocity">The velocity to apply to the road type.</param>
        public RoadTypeSpeedUpdate(RoadType type, Velocity velocity)
        {
            _roadType = type;
            _velocity = velocity;
        }

        /// <summary>
        /// The RoadType the speed update will apply to.
        /// </summary>
        public RoadType RoadType
        {
            get { return _roadType; }
        }

        /// <summary>
        /// The velocity to apply to the road type.
        /// </summary>
        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// RoadTypeRelativeSpeedUpdate allows you to modify the TYPICAL speed attribute
    /// of a certain road type in the network, for a single request.
    /// </summary>
    public class RoadTypeRelativeSpeedUpdate : TransientUpdate
    {
        private RoadType _roadType;
        private Velocity _velocity;

        /// <summary>
        /// Creates an instance of RoadTypeRelativeSpeedUpdate
        /// </summary>
        /// <param name="type">The RoadType the speed update will apply to.</param>
        /// <param name="velocity">The velocity to apply to the road type.</param>
        public RoadTypeRelativeSpeedUpdate(RoadType type, Velocity velocity)
        {
            _roadType = type;
            _velocity = velocity;
        }

        /// <summary>
        /// The RoadType the speed update will apply to.
        /// </summary>
        public RoadType RoadType
        {
            get { return _roadType; }
        }

        /// <summary>
        /// The velocity to apply to the road type.
        /// </summary>
        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// RoadTypePercentageSpeedUpdate is an update to apply an update percentage to all roads
    /// of a given road type.  For example, if you want to apply a +10%.  This can be used in the
    /// Matrix routing at the moment
    /// </summary>
    public class RoadTypePercentageSpeedUpdate : TransientUpdate
    {
        private RoadType _roadType;
        private int _percentage;

        /// <summary>
        /// Creates an instance of RoadTypePercentageSpeedUpdate
        /// </summary>
		/// <param name="type">The RoadType that the update should be applied to.</param>
		/// <param name="percentage">The percentage change to apply.  If percentage is positive
        /// then roads will become faster and if it is negative they will become slower.
        /// Percentage can range from -100% to 300% (0 being the no change value).</param>
        public RoadTypePercentageSpeedUpdate(RoadType type, int percentage)
        {
            _roadType = type;
            _percentage = percentage;
        }

        /// <summary>
        /// The RoadType that the update should be applied to.
        /// </summary>
        public RoadType RoadType
        {
            get { return _roadType; }
        }

        /// <summary>
        /// The percentage change to apply.  If percentage is positive
        /// then roads will become faster and if it is negative they will become slower.
        /// Percentage can range from -100% to 300%, with 0% being the default (no change) speed.
        /// </summary>
        public int Percentage
        {
            get { return _percentage; }
        }
    }

    /// <summary>
    /// PointExclude is a special type of update that is used for the
    /// iso cost operations when the PreventLocationWithinPolygon preference
    /// is turned on.  Given a single location, we cannot let the isogram
    /// engine try and cover this point using a polygon or isogram so we exclude
    /// it when we are running an Isogram operation.  This update
    /// allows the user to tell the engine to specifically exclude a point
    /// when generating an isogram.  A collection of these updates tells
    /// the engine to build an isogram that does not include the locations
    /// as part of the polygons generated.  If isogram preferences has been turned on
    /// there can be multiple ones specified.  Otherwise the first point update is used
    /// only.
    ///
    /// The point that is passed in, must be the exact point that was used as
    /// the start/end point when generating the Isogram.  Any slight difference means
    /// they are counted as two 'different' points.
    /// </summary>
    public class PointExclude : TransientUpdate
    {
        private TeltaTro.Geometry.Point _point;

        /// <summary>
        /// Creates an instance of PointExclude
        /// </summary>
        /// <param name="point">The point to exclude.  This must be the exact point that
        /// was used as the start/end point when generating an Isogram.</param>
        public PointExclude(TeltaTro.Geometry.Point point)
        {
            _point = point;
        }

        /// <summary>
        /// Returns the point to be excluded during the generation of the Isogram
        /// </summary>
        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }
    }
}
