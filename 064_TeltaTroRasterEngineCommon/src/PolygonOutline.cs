namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Specifies the type of outline geometry drawn around polygons
    /// during polygonization.
    /// </summary>
    public enum PolygonOutline
    {
        /// <summary>
        /// Polygon outlines follow the classes of the output non-vector image.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Polygon outlines follow the classes of the source raster dataset.
        /// </summary>
        FromSourceRaster = 1
    }
}
