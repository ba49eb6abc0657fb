/*
 * Holds natural-neighbour integration settings: unit type, a maximum search distance, Gaussian
 * weighting, and the clip and smoothing objects. GetMarshalData copies the three Gaussian values
 * flat into a RasterInterpolationNaturalNeighbourIntegrationInternal and nests the clip and
 * smoothing structs that those objects build under their own locks.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationNaturalNeighbourIntegration
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public double MaximumSearchDistance { get; set; }
        public RasterInterpolationGaussian Gaussian { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: cell units with an undefined unit code, search distance 10, an unweighted
        /// Gaussian with automatic range 10, and default clip and smoothing.
        /// </summary>
        public RasterInterpolationNaturalNeighbourIntegration()
        {
            ParameterType = new RasterInterpolationParameterType();
            Gaussian = new RasterInterpolationGaussian();
            MaximumSearchDistance = 10;
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        /// <summary>
        /// maximumSearchDistance comes before gaussian in the parameter list, unlike the order of
        /// the properties; all objects are kept by reference.
        /// </summary>
        public RasterInterpolationNaturalNeighbourIntegration(RasterInterpolationParameterType parameterType,
                                                              double maximumSearchDistance,
                                                              RasterInterpolationGaussian gaussian,
                                                              RasterInterpolationClip clip,
                                                              RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Gaussian = gaussian;
            MaximumSearchDistance = maximumSearchDistance;
            Clip = clip;
            Smoothing = smoothing;
        }
        internal RasterInterpolationNaturalNeighbourIntegrationInternal GetMarshalData()
        {
            lock (_lockable)
            {

                // Gaussian must be non-null, since its properties are read directly. AutoRange and
                // Range are both sent, so the range value goes across even when the automatic
                // range flag is set.
                var clip = new RasterInterpolationNaturalNeighbourIntegrationInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    dMaxSearchDistance = MaximumSearchDistance,
                    bGaussianDistanceWeighted = Gaussian.DistanceWeighted,
                    bAutoGaussianRange = Gaussian.AutoRange,
                    dGaussianRange = Gaussian.Range,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;
            }
        }
    }
}
