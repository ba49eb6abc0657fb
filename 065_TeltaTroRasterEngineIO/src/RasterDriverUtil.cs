using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Queries about raster drivers that need no open dataset.
    /// </summary>
    public static class RasterDriverUtil
    {
        /// <summary>
        /// The capabilities of the driver with the given ID, such as its file extension.
        /// </summary>
        public static IRasterCapabilities GetDriverCapabilities(string driverId)
        {
            DriverCapabilitiesInternal caps;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetDriverCapabilitiesByID(driverId, out caps));
            return new RasterCapabilities(caps);
        }
    }
}
