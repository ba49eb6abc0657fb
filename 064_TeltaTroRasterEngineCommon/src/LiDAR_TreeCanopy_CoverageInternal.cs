/*
 * Coverage settings: the shared LAS filter, then a cell-integration flag, search radius and kernel
 * switch, each bool marshaled as one byte.
 */
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct LiDAR_TreeCanopy_CoverageInternal
    {
        public LiDAR_TreeCanopyCommonInternal cCommonLASFilter;
        [MarshalAs(UnmanagedType.I1)] public bool bIntegrateOverCell;
        public double dSearchRadius;
        [MarshalAs(UnmanagedType.I1)] public bool bQuarticKernel;
    }
}
