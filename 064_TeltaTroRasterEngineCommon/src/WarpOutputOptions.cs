namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Output cell size of WarpImage, used when setOutputCellSize is true.
    /// </summary>
    public class OutputCellSizeOptions
    {
        public bool setOutputCellSize;
        public double outputCellSizeX;
        public double outputCellSizeY;
    }

    /// <summary>
    /// Output origin of WarpImage, used when setOutputOriginOptions is true.
    /// </summary>
    public class OutputOriginOptions
    {
        public bool setOutputOriginOptions;
        public double originX;
        public double originY;
    }
}
