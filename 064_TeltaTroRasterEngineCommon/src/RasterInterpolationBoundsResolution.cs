namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// RasterInterpolationBoundsResolution
    /// </summary>
    public enum RasterInterpolationBoundsResolution
    {
        /// <summary>
        /// Tile is used when searching with Filter Extents.
        /// </summary>
        Full = 0,
        /// <summary>
        /// Sub-Tile-Tile is used when searching with Filter Extents.
        /// </summary>
        High = 1,
        /// <summary>
        /// Tile is used when searching with Filter Extents.
        /// </summary>
        Medium = 2,
        /// <summary>
        /// Tile is used when searching with Filter Extents.
        /// </summary>
        Low = 3
    }
}
