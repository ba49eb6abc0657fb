using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// The user's raster preferences as MIRasterUtility reads, sets and saves them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct RasterPreferences
    {
    }
}
