/*
 * Shared LAS filter settings embedded in each tree canopy struct. Each class list is a count plus
 * a raw byte pointer, which must address that many bytes while the struct is used.
 */
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct LiDAR_TreeCanopyCommonInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bExtendedClassification;
        [MarshalAs(UnmanagedType.I1)] public bool bEmptyIsZero;
        public uint nSuppliedClassRule;
        public uint nGroundClassCount;
        public unsafe byte* pvnGroundClass;
        public uint nVegetationClassCount;
        public unsafe byte* pvnVegetationClass;
        public RasterInterpolationClipInternal cCellClip;
    }
}
