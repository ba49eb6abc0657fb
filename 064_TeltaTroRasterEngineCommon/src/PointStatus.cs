namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// PointStatus
    /// </summary>
    public enum PointStatus
    {
        /// <summary>
        /// Valid
        /// </summary>
        Valid = 0,
        /// <summary>
        /// Null
        /// </summary>
        Null = 1,
        /// <summary>
        /// OffGrid
        /// </summary>
        OffGrid = 2
    }
}
