/*
 * Canopy height settings: the shared LAS filter plus a 16-bit patch multiplier.
 */
using Microsoft.Win32.SafeHandles;
using System;

namespace TeltaTro.RasterEngine.Common
{
    internal struct LiDAR_TreeCanopy_HeightInternal
    {
        public LiDAR_TreeCanopyCommonInternal cCommonLASFilter;
        public UInt16 nPatchMultiplier;
    }
}
