/*
 * Coordinate conditioning: a method code, an X/Y min/max rectangle, a one-byte flag, and a polygon
 * path stored inline as a fixed 1024-character Unicode buffer.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationCoordinateConditioningInternal
    {
        public uint nMethod;
        public double dMinimumX;
        public double dMaximumX;
        public double dMinimumY;
        public double dMaximumY;
        [MarshalAs(UnmanagedType.I1)]
        public bool bKeepWithinPolygon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string sPolygonTabFile;
    }
}
