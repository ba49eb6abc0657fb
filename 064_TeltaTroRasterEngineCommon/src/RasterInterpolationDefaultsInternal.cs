/*
 * Interpolation grid defaults: cell size, min/max extents, and row and column counts, in
 * sequential layout.
 */
namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationDefaultsInternal
    {
        public double dCellSize;
        public double dMinimumX;
        public double dMinimumY;
        public double dMaximumX;
        public double dMaximumY;
        public uint nRows;
        public uint nColumns;
    }
}
