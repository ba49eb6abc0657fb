namespace TeltaTro.Routing
{
    /// <summary>
    /// Sets the speed at a point of the network, for a single request.
    /// </summary>
    public class PointSpeedUpdate : TransientUpdate
    {
        private readonly TeltaTro.Geometry.Point _point;
        private readonly Velocity _velocity;

        public PointSpeedUpdate(TeltaTro.Geometry.Point point, Velocity velocity)
        {
            _point = point;
            _velocity = velocity;
        }

        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }

        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// Raises (positive) or lowers (negative) the speed at a point, for a single request.
    /// </summary>
    public class PointRelativeSpeedUpdate : TransientUpdate
    {
        private readonly TeltaTro.Geometry.Point _point;
        private readonly Velocity _velocity;

        public PointRelativeSpeedUpdate(TeltaTro.Geometry.Point point, Velocity velocity)
        {
            _point = point;
            _velocity = velocity;
        }

        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }

        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// Changes the speed at a point by a percentage, for a single request.
    /// </summary>
    public class PointPercentageSpeedUpdate : TransientUpdate
    {
        private readonly TeltaTro.Geometry.Point _point;
        private readonly int _percentage;

        public PointPercentageSpeedUpdate(TeltaTro.Geometry.Point point, int percentage)
        {
            _point = point;
            _percentage = percentage;
        }

        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }

        public int Percentage
        {
            get { return _percentage; }
        }
    }

    /// <summary>
    /// Sets the speed of one network segment, named by its ID, for a single request.
    /// </summary>
    public class SegmentSpeedUpdate : TransientUpdate
    {
        private readonly string _segmentID;
        private readonly Velocity _velocity;

        public SegmentSpeedUpdate(string segmentID, Velocity velocity)
        {
            _segmentID = segmentID;
            _velocity = velocity;
        }

        public string SegmentID
        {
            get { return _segmentID; }
        }

        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// Raises (positive) or lowers (negative) the speed of one segment, for a single request.
    /// </summary>
    public class SegmentRelativeSpeedUpdate : TransientUpdate
    {
        private readonly string _segmentID;
        private readonly Velocity _velocity;

        public SegmentRelativeSpeedUpdate(string segmentID, Velocity velocity)
        {
            _segmentID = segmentID;
            _velocity = velocity;
        }

        public string SegmentID
        {
            get { return _segmentID; }
        }

        public Velocity Velocity
        {
            get { return _velocity; }
        }
    }

    /// <summary>
    /// Changes the speed of one segment by a percentage, for a single request.
    /// </summary>
    public class SegmentPercentageSpeedUpdate : TransientUpdate
    {
        private readonly string _segmentID;
        private readonly int _percentage;

        public SegmentPercentageSpeedUpdate(string segmentID, int percentage)
        {
            _segmentID = segmentID;
            _percentage = percentage;
        }

        public string SegmentID
        {
            get { return _segmentID; }
        }

        public int Percentage
        {
            get { return _percentage; }
        }
    }

    /// <summary>
    /// Treats one segment as another road type, for a single request.
    /// </summary>
    public class SegmentRoadTypeUpdate : TransientUpdate
    {
        private readonly string _segmentID;
        private readonly RoadType _roadType;

        public SegmentRoadTypeUpdate(string segmentID, RoadType roadType)
        {
            _segmentID = segmentID;
            _roadType = roadType;
        }

        public string SegmentID
        {
            get { return _segmentID; }
        }

        public RoadType RoadType
        {
            get { return _roadType; }
        }
    }

    /// <summary>
    /// Closes one segment to routing, for a single request.
    /// </summary>
    public class SegmentExclude : TransientUpdate
    {
        private readonly string _segmentID;

        public SegmentExclude(string segmentID)
        {
            _segmentID = segmentID;
        }

        public string SegmentID
        {
            get { return _segmentID; }
        }
    }
}
