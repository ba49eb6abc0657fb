/*
 * Holds nearest-neighbour interpolation settings: unit type, clip, maximum search distance and
 * smoothing. GetMarshalData copies the unit values and distance into a
 * RasterInterpolationNearestNeighbourInternal and nests the clip and smoothing structs, each built
 * under that object's own lock.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationNearestNeighbour
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public double MaximumSearchDistance { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: cell units, search distance 10, a clip with method None and smoothing None at
        /// level 1.
        /// </summary>
        public RasterInterpolationNearestNeighbour()
        {
            ParameterType = new RasterInterpolationParameterType();
            Clip = new RasterInterpolationClip();
            MaximumSearchDistance = 10;
            Smoothing = new RasterInterpolationSmoothing();
        }
        public RasterInterpolationNearestNeighbour(RasterInterpolationParameterType parameterType, double maximumSearchDistance,
                                                   RasterInterpolationClip clip, RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Clip = clip;
            MaximumSearchDistance = maximumSearchDistance;
            Smoothing = smoothing;
        }
        internal RasterInterpolationNearestNeighbourInternal GetMarshalData()
        {
            lock (_lockable)
            {

                // Only the unit values, the distance and the two nested structs go across; the
                // distance is passed without a range check.
                var clip = new RasterInterpolationNearestNeighbourInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    dMaxSearchDistance = MaximumSearchDistance,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;

            }
        }
    }
}
