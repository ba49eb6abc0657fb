namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Limits the input points of an interpolation to a rectangle or to a polygon file.
    /// </summary>
    public class RasterInterpolationCoordinateConditioning
    {
        public RasterInterpolationCoordinateConditioningMethod Method { get; set; }
        public double MinimumX { get; set; }
        public double MinimumY { get; set; }
        public double MaximumX { get; set; }
        public double MaximumY { get; set; }
        public bool KeepWithinPolygon { get; set; }
        public string PolygonFile { get; set; }

        public RasterInterpolationCoordinateConditioning()
        {
            Method = RasterInterpolationCoordinateConditioningMethod.None;
            KeepWithinPolygon = true;
            PolygonFile = "";
        }

        internal RasterInterpolationCoordinateConditioningInternal GetMarshalData()
        {
            return new RasterInterpolationCoordinateConditioningInternal
            {
                nMethod = (uint)Method,
                dMinimumX = MinimumX,
                dMaximumX = MaximumX,
                dMinimumY = MinimumY,
                dMaximumY = MaximumY,
                bKeepWithinPolygon = KeepWithinPolygon,
                sPolygonTabFile = PolygonFile
            };
        }
    }
}
