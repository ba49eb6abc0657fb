namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Specifies the method used to create vector polygons from raster data during Polygonize().
	/// </summary>
	public enum PolygoniseType
	{
        /// <summary>
        /// (Default) Each vector region will consist of the area enclosing the same value cells. For example,
        /// when polygonizing a categorical raster of land classifications, each region of the same classification will be seperated
        /// into a distinct vector polygon.
        /// </summary>
        SameValueCells = 0,
        /// <summary>
        /// Among all of the valid cells of the input, all outer valid cells will be seperated into a
        /// vector region, while all inner invalid cells will be seperated into another region.
        /// </summary>
        ValidInvalid = 1,
        /// <summary>
        /// All regions are outlined without regard to the cell values of the input raster. The regions resulting
        /// from this method requires less memory and is processed more quickly than PolygoniseType.ValidInvalid or Polygoniesetype.SameValueCells because
        /// the raster data is not evalulated.
        /// </summary>
        RasterExtent = 2
	}
}
