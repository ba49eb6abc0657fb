/*
 * Pairs one contour level value with its ContourStyling.
 */
namespace TeltaTro.RasterEngine.Common
{
    internal struct ManualContourLevelInternal
    {
        public double dLevel;
        public ContourStyling cStyle;
    }
}
