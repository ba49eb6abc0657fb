/*
 * Clip settings laid out sequentially with Unicode strings; the polygon path is an inline fixed
 * 1024-character buffer, and the bool takes one byte.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationClipInternal
    {
        public uint nMethod;
        public double dNear;
        public double dFar;
        [MarshalAs(UnmanagedType.I1)]
        public bool bKeepWithinPolygon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string sPolygonTabFile;
    }
}
