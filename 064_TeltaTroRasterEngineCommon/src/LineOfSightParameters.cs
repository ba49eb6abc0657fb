using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// An end of a line of sight: a world position and a height offset above the surface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ViewPoint
    {
        public double OriginX;
        public double OriginY;
        public double Offset;

        public ViewPoint(double originX, double originY, double offset)
        {
            OriginX = originX;
            OriginY = originY;
            Offset = offset;
        }
    }

    /// <summary>
    /// Settings of RasterAnalysis.LineOfSight, passed to the native side as they are laid out.
    /// A SampleCount of 0 lets the engine choose.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineOfSightParameters
    {
        public ViewPoint SourceViewPoint;
        public ViewPoint DestinationViewPoint;
        public uint SampleCount;
        public TeltaTroUnitCode ParameterUnits;
        public TeltaTroUnitCode RasterVerticalUnits;
        public TeltaTroUnitCode DistanceUnitCode;
        public EarthCurvatureModel EarthCurvatureModel;
        public LineOfSightOutputType OutputType;
    }

    /// <summary>
    /// Result of RasterAnalysis.LineOfSight: the sampled points along the line and whether the
    /// destination is visible from the source.
    /// </summary>
    public class LineOfSightOutput
    {
        public bool EndpointVisible { get; internal set; }
        public IList<LineOfSightPoint> SamplePoints { get; internal set; }

        public LineOfSightOutput()
        {
            SamplePoints = new List<LineOfSightPoint>();
        }
    }
}
