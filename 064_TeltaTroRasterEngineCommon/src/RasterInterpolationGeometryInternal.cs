/*
 * Output grid geometry: two one-byte auto flags, an origin, an extent type code with X/Y extents,
 * and X/Y cell sizes.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationGeometryInternal
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool bAutoGridExtents;
        [MarshalAs(UnmanagedType.I1)]
        public bool bAutoGridCellSize;
        public double dOriginX;
        public double dOriginY;
        public uint nExtentType;
        public double dExtentX;
        public double dExtentY;
        public double dCellSizeX;
        public double dCellSizeY;
    }
}
