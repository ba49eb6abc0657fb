namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A world-coordinate rectangle.
    /// </summary>
    public class RasterEnvelope
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }

        public RasterEnvelope(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }
    }
}
