/*
 * Distance settings that share the unit, radius, ellipse and orientation prefix with the density
 * and IDW structs, followed by embedded clip and smoothing structs.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationDistanceInternal
    {
        public uint nParameterUnitsType;
        public TeltaTroUnitCode nParameterUnitCode;
        public double dRadiusX;
        public double dRadiusY;
        [MarshalAs(UnmanagedType.I1)]
        public bool bElliptical;
        public double dOrientation;
        public RasterInterpolationClipInternal cClip;
        public RasterInterpolationSmoothingInternal cSmoothing;
    }
}
