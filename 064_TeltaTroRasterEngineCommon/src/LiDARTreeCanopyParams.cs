using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Point classes and cell clipping shared by the LiDAR tree canopy analyses. The class lists
    /// are copied into unmanaged memory by GetMarshalData and stay allocated until the next
    /// GetMarshalData or the finalizer.
    /// </summary>
    public class LIDAR_TreeCanopyCommonParams
    {
        private IntPtr _groundClassPtr = IntPtr.Zero;
        private IntPtr _vegetationClassPtr = IntPtr.Zero;

        public bool ExtendedClassification { get; set; }
        public bool EmptyIsZero { get; set; }
        public List<byte> GroundClass { get; set; }
        public List<byte> VegetationClass { get; set; }
        public RasterInterpolationClip CellClip { get; set; }

        public LIDAR_TreeCanopyCommonParams()
        {
            GroundClass = new List<byte>();
            VegetationClass = new List<byte>();
            CellClip = new RasterInterpolationClip();
        }

        ~LIDAR_TreeCanopyCommonParams()
        {
            FreeUnmanagedMemory();
        }

        /// <summary>
        /// Which class lists the analysis uses: ground only, vegetation only, or both.
        /// </summary>
        internal TreeCanopyClassRule GetSuppliedClassRule()
        {
            if (VegetationClass == null || VegetationClass.Count == 0)
            {
                return TreeCanopyClassRule.Ground;
            }
            if (GroundClass == null || GroundClass.Count == 0)
            {
                return TreeCanopyClassRule.Vegetation;
            }
            return TreeCanopyClassRule.GroundAndVegetation;
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _groundClassPtr)
            {
                Marshal.FreeHGlobal(_groundClassPtr);
                _groundClassPtr = IntPtr.Zero;
            }
            if (IntPtr.Zero != _vegetationClassPtr)
            {
                Marshal.FreeHGlobal(_vegetationClassPtr);
                _vegetationClassPtr = IntPtr.Zero;
            }
        }

        private static IntPtr CopyClasses(List<byte> classes)
        {
            if (classes == null || classes.Count == 0)
            {
                return IntPtr.Zero;
            }
            IntPtr ptr = Marshal.AllocHGlobal(classes.Count);
            Marshal.Copy(classes.ToArray(), 0, ptr, classes.Count);
            return ptr;
        }

        internal unsafe LiDAR_TreeCanopyCommonInternal GetMarshalData()
        {
            FreeUnmanagedMemory();
            _groundClassPtr = CopyClasses(GroundClass);
            _vegetationClassPtr = CopyClasses(VegetationClass);
            return new LiDAR_TreeCanopyCommonInternal
            {
                bExtendedClassification = ExtendedClassification,
                bEmptyIsZero = EmptyIsZero,
                nSuppliedClassRule = (uint)GetSuppliedClassRule(),
                nGroundClassCount = (uint)(GroundClass?.Count ?? 0),
                pvnGroundClass = (byte*)_groundClassPtr,
                nVegetationClassCount = (uint)(VegetationClass?.Count ?? 0),
                pvnVegetationClass = (byte*)_vegetationClassPtr,
                cCellClip = CellClip.GetMarshalData()
            };
        }
    }

    /// <summary>
    /// Settings of the tree canopy coverage analysis.
    /// </summary>
    public class LiDAR_TreeCanopy_CoverageParams
    {
        public LIDAR_TreeCanopyCommonParams CommonLASFilter { get; set; }
        public bool IntegrateOverCell { get; set; }
        public double SearchRadius { get; set; }
        public bool QuarticKernel { get; set; }

        public LiDAR_TreeCanopy_CoverageParams(LIDAR_TreeCanopyCommonParams commonLASFilter, bool integrateOverCell, double searchRadius, bool quarticKernel)
        {
            CommonLASFilter = commonLASFilter;
            IntegrateOverCell = integrateOverCell;
            SearchRadius = searchRadius;
            QuarticKernel = quarticKernel;
        }

        internal LiDAR_TreeCanopy_CoverageInternal GetMarshalData()
        {
            return new LiDAR_TreeCanopy_CoverageInternal
            {
                cCommonLASFilter = CommonLASFilter.GetMarshalData(),
                bIntegrateOverCell = IntegrateOverCell,
                dSearchRadius = SearchRadius,
                bQuarticKernel = QuarticKernel
            };
        }
    }

    /// <summary>
    /// Settings of the tree canopy density analysis.
    /// </summary>
    public class LiDAR_TreeCanopy_DensityParams
    {
        public LIDAR_TreeCanopyCommonParams CommonLASFilter { get; set; }
        public bool IntegrateOverCell { get; set; }
        public double SearchRadius { get; set; }
        public bool QuarticKernel { get; set; }

        public LiDAR_TreeCanopy_DensityParams(LIDAR_TreeCanopyCommonParams commonLASFilter, bool integrateOverCell, double searchRadius, bool quarticKernel)
        {
            CommonLASFilter = commonLASFilter;
            IntegrateOverCell = integrateOverCell;
            SearchRadius = searchRadius;
            QuarticKernel = quarticKernel;
        }

        internal LiDAR_TreeCanopy_DensityInternal GetMarshalData()
        {
            return new LiDAR_TreeCanopy_DensityInternal
            {
                cCommonLASFilter = CommonLASFilter.GetMarshalData(),
                bIntegrateOverCell = IntegrateOverCell,
                dSearchRadius = SearchRadius,
                bQuarticKernel = QuarticKernel
            };
        }
    }

    /// <summary>
    /// Settings of the tree canopy height analysis.
    /// </summary>
    public class LiDAR_TreeCanopy_HeightParams
    {
        public LIDAR_TreeCanopyCommonParams CommonLASFilter { get; set; }
        public ushort PatchMultiplier { get; set; }

        public LiDAR_TreeCanopy_HeightParams(LIDAR_TreeCanopyCommonParams commonLASFilter, ushort patchMultiplier)
        {
            CommonLASFilter = commonLASFilter;
            PatchMultiplier = patchMultiplier;
        }

        internal LiDAR_TreeCanopy_HeightInternal GetMarshalData()
        {
            return new LiDAR_TreeCanopy_HeightInternal
            {
                cCommonLASFilter = CommonLASFilter.GetMarshalData(),
                nPatchMultiplier = PatchMultiplier
            };
        }
    }
}
