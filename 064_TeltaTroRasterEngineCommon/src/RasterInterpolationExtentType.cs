namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// It represent different types of extents.
    /// </summary>
    public enum RasterInterpolationExtentType
    {
        /// <summary>
        /// Extent specified in the form of rows and columns of cells.
        /// </summary>
        Cells = 0,
        /// <summary>
        /// Extent specified in the form of Xmax Xmin Ymax Ymin
        /// </summary>
        Extents = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        ExtentOriginSize = 2,
        ExtentXY = 3
    }
}
