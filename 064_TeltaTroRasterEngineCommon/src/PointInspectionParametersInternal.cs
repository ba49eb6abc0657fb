using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    // ReSharper disable InconsistentNaming

    /// <summary>
    /// PointInspectionParameters struct
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct PointInspectionParametersInternal
    {
        /// <summary>
        /// OutputColumnName
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string OutputColumnName;
        /// <summary>
        /// DefaultNullVal
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal bool DefaultNullVal;
        /// <summary>
        /// NullVal
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string NullVal;
        /// <summary>
        /// DefaultNoCellVal
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal bool DefaultNoCellVal;
        /// <summary>
        /// NoCellVal
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string NoCellVal;
    }

    // ReSharper restore InconsistentNaming
}
