using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Structure to hold a single valid RasterExpression input
    /// </summary>
    public struct RasterExpressionInputs
    {
        /// <summary>
        /// Table path
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string filePath;

        /// <summary>
        /// Table alias
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string alias;

        /// <summary>
        /// Band/field
        /// </summary>
        public uint field;
    }
}
