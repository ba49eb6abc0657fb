/*
 * Selects which statistics to compute along a line. Sequential layout keeps the declared order,
 * and each flag marshals as a single byte.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]

    public struct LineStatisticFlags
    {
        /// <summary>
        /// UnmanagedType.I1 overrides the default four-byte BOOL marshaling, so native code sees
        /// seven consecutive one-byte flags in this order.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Min;
        [MarshalAs(UnmanagedType.I1)]
        public bool Max;
        [MarshalAs(UnmanagedType.I1)]
        public bool Mean;
        [MarshalAs(UnmanagedType.I1)]
        public bool Range;
        [MarshalAs(UnmanagedType.I1)]
        public bool StartValue;
        [MarshalAs(UnmanagedType.I1)]
        public bool EndValue;
        [MarshalAs(UnmanagedType.I1)]
        public bool MiddleValue;
    }
}
