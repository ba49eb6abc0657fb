using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Raster Engine exception.
    /// </summary>
    public class RasterException : Exception
    {

        /// <summary>
        /// Raster Engine error code.
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="message">Exception message.</param>
        public RasterException(int errorCode, string message) : base(message)
        {
            // Keeps the native code so callers can tell errors apart without parsing the message.
            ErrorCode = errorCode;
        }
    }
}
