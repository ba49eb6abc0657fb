/*
 * Holds IDW sector search settings and turns them into a RasterInterpolationSectorInternal when
 * RasterInterpolationIDW marshals its search radius. Apply switches sector search on; the other
 * values give the sector count, point limits, nearest-point choice, minimum count and orientation.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationIDWSectors
    {
        public bool Apply { get; set; }
        public int Count { get; set; }
        public int MinimumPoints { get; set; }
        public int MaximumPoints { get; set; }
        public bool UseNearestPoints { get; set; }
        public int MinimumCount { get; set; }
        public double Orientation { get; set; }
        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: sectors not applied, 4 sectors, 4 to 100 points, nearest points off, a minimum
        /// count of 1 and no rotation.
        /// </summary>
        public RasterInterpolationIDWSectors()
        {
            Apply = false;
            Count = 4;
            MinimumPoints = 4;
            MaximumPoints = 100;
            UseNearestPoints = false;
            MinimumCount = 1;
            Orientation = 0.0;
        }

        public RasterInterpolationIDWSectors(bool apply, int count, int minimumPoints, int maximumPoints,
                                             bool useNearest,
                                             int minimumCount, double orientation)
        {
            Apply = apply;
            Count = count;
            MinimumPoints = minimumPoints;
            MaximumPoints = maximumPoints;
            UseNearestPoints = useNearest;
            MinimumCount = minimumCount;
            Orientation = orientation;
        }
        internal RasterInterpolationSectorInternal GetMarshalData()
        {
            // Values are copied as they stand, without range checks, e.g. a MaximumPoints below
            // MinimumPoints goes across unchanged; the lock only serialises concurrent marshal
            // calls on this instance.
            lock (_lockable)
            {

                RasterInterpolationSectorInternal clip = new RasterInterpolationSectorInternal()
                {
                    bApply = Apply,
                    nCount = Count,
                    nMinimumPoints = MinimumPoints,
                    nMaximumPoints = MaximumPoints,
                    bNearestPoints = UseNearestPoints,
                    nMinimumCount = MinimumCount,
                    dOrientation = Orientation
                };
                return clip;
            }
        }
    }
}
