/*
 * One sample along a sight line, sequentially laid out: coordinates, value, distance, status,
 * visibility, required offset.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct LineOfSightPoint
    {
        public double X_Coord;

        public double Y_Coord;

        public double Value;

        public double Distance;

        public PointStatus PointStatus;

        public bool Visible;

        public double OffsetRequired;
    }
}
