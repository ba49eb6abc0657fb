/*
 * Kernel density settings; the first six fields match the distance and IDW structs in the same
 * order, and the clip and smoothing structs are embedded by value, so their sizes shift the offset
 * of the fields after them.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationDensityInternal
    {
        public uint nParameterUnitsType;
        public TeltaTroUnitCode nParameterUnitCode;
        public double dRadiusX;
        public double dRadiusY;
        [MarshalAs(UnmanagedType.I1)]
        public bool bElliptical;
        public double dOrientation;
        public int nKernel;
        [MarshalAs(UnmanagedType.I1)]
        public bool bBiasByInput;
        [MarshalAs(UnmanagedType.I1)]
        public bool bNormalise;
        public RasterInterpolationClipInternal cClip;
        public RasterInterpolationSmoothingInternal cSmoothing;

        public double GaussianSharpeningLevel;
    }
}
