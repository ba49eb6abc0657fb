namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Raster Engine error codes.
    /// </summary>
    internal static class MIRasterError
    {
        /// <summary>Successful completion of the operation</summary>
        internal const int MIRSuccess = 0;
        /// <summary>Tile does not exist</summary>
        internal const int NoTile = 159;
        /// <summary>Invalid argument passed to TeltaTro Raster method.</summary>
        internal const int InvalidArgs = 7;
        /// <summary>Null pointer was passed in as a buffer to hold return value</summary>
        internal const int NullArgs = 8;
        /// <summary>TeltaTro Error : (24) File name cannot be an empty string</summary>
        internal const int EmptyFilename = 24;
        /// <summary>TeltaTro Raster Specific Error (143) : Invalid Band Index was specified</summary>
        internal const int InvalidBand = 143;
        /// <summary>Invalid File Extension was provided.</summary>
        internal const int InvalidFileExtensionError = 42;
        /// <summary>(143) An index was out of bounds; the same code as InvalidBand.</summary>
        internal const int MIR_E_OUTOFBOUNDS = InvalidBand;

        /// <summary>
        /// Error codes under their native names.
        /// </summary>
        internal static class StatusCode
        {
            /// <summary>(7) An argument was not valid; the same code as InvalidArgs.</summary>
            internal const int MIR_E_BAD_ARGUMENT = InvalidArgs;
        }

        /// <summary>
        /// Verify operation return values.
        /// </summary>
        /// <param name="iRetVal">Return value.</param>
        internal static void VerifyRetValue(int iRetVal)
        {
            // Any non-zero code is an error, including NoTile. Zero (MIRSuccess) is the only
            // success value.
            if (iRetVal != 0)
            {
                string errorText;
                // The message text is looked up from the native library for the same code.
                NativeMethods.MIR_GetErrorText(iRetVal, out errorText);
                throw new RasterException(iRetVal, errorText);
            }
        }

        /// <summary>
        /// Verify function return values.
        /// </summary>
        /// <param name="nResult">Result.</param>
        internal static void VerifyResult(int nResult)
        {
            // Kept as a separate name, but it applies exactly the same check.
            VerifyRetValue(nResult);
        }
    }
}
