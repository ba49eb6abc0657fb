using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A point in cell or world coordinates, laid out as two doubles for the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RasterPoint
    {
        public double X;
        public double Y;
    }
}
