/*
 * Field for field the same as the coverage struct: shared LAS filter, cell-integration flag,
 * search radius and kernel switch.
 */
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct LiDAR_TreeCanopy_DensityInternal
    {
        public LiDAR_TreeCanopyCommonInternal cCommonLASFilter;
        [MarshalAs(UnmanagedType.I1)] public bool bIntegrateOverCell;
        public double dSearchRadius;
        [MarshalAs(UnmanagedType.I1)] public bool bQuarticKernel;
    }
}
