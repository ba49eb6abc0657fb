/*
 * Coincident-point settings: a uint method code, a one-byte auto-range flag and a range value.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationCoincidentPointInternal
    {
        public uint nMethod;
        [MarshalAs(UnmanagedType.I1)]
        public bool bAutoRange;
        public double dRange;
    }
}
