using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// P/Invoke interface into Raster Engine.
    /// </summary>
    internal static partial class NativeMethods
    {
        /// <summary>
        /// Struct for marshalling point data when calling Raster Engine.
        /// </summary>
        private struct RegistrationPointInternal
        {
            /// <summary>
            /// Field order matters here, because the native side reads the four doubles in this
            /// sequence: world X and Y, then pixel X and Y.
            /// </summary>
            public double WorldX { get; set; }
            public double WorldY { get; set; }
            public double PixelX { get; set; }
            public double PixelY { get; set; }
        }
    }
}
