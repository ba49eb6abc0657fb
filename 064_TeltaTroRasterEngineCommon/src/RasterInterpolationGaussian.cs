/*
 * Plain Gaussian weighting settings, defaulting to unweighted with an automatic range of 10.
 * RasterInterpolationNaturalNeighbourIntegration copies its three values into its own struct, so
 * it needs no marshal method.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationGaussian
    {
        public bool DistanceWeighted { get; set; }
        public bool AutoRange { get; set; }
        public double Range { get; set; }

        public RasterInterpolationGaussian()
        {
            DistanceWeighted = false;
            AutoRange = true;
            Range = 10.0;
        }

        public RasterInterpolationGaussian(bool distanceWeighted, bool autoRange, double range)
        {
            DistanceWeighted = distanceWeighted;
            AutoRange = autoRange;
            Range = range;
        }
    }
}
