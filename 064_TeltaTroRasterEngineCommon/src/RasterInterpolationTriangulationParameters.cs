/*
 * A plain pair of triangulation values, a patch multiplier defaulting to 3 and a long-triangle
 * value defaulting to 100, which RasterInterpolationTriangulation reads directly when marshalling.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationTriangulationParameters
    {
        public uint PatchMultiplier { get; set; }
        public double LongTriangle { get; set; }
        public RasterInterpolationTriangulationParameters()
        {
            PatchMultiplier = (uint)3;
            LongTriangle = 100.0;
        }

        public RasterInterpolationTriangulationParameters(uint patchMultiplier, double longTriangle)
        {
            PatchMultiplier = patchMultiplier;
            LongTriangle = longTriangle;
        }
    }
}
