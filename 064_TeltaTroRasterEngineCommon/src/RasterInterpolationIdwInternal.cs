/*
 * IDW settings: the shared unit, radius, ellipse and orientation prefix, then an increment and
 * model code, power, nugget, range and scale values, a one-byte taper flag with its from, to and
 * background values, and embedded sector, clip and smoothing structs.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterInterpolationIdwInternal
    {
        public uint nParameterUnitsType;
        public TeltaTroUnitCode nParameterUnitCode;
        public double dRadiusX;
        public double dRadiusY;
        [MarshalAs(UnmanagedType.I1)]
        public bool bElliptical;
        public double dOrientation;
        public uint nIncrement;
        public uint nModel;
        public double dPower;
        public double dNugget;
        public double dRange;
        public double dScale;
        [MarshalAs(UnmanagedType.I1)]
        public bool bTaper;
        public double dTaperFrom;
        public double dTaperTo;
        public double dTaperBackground;
        public RasterInterpolationSectorInternal cSectors;
        public RasterInterpolationClipInternal cClip;
        public RasterInterpolationSmoothingInternal cSmoothing;
    }
}
