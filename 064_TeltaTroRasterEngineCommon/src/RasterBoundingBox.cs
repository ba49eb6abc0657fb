namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A rectangle of cells, from the minimum to the maximum cell in each direction.
    /// </summary>
    public class RasterBoundingBox
    {
        public long XMin { get; set; }
        public long YMin { get; set; }
        public long XMax { get; set; }
        public long YMax { get; set; }

        public RasterBoundingBox(long xMin, long yMin, long xMax, long yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }
    }
}
