namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// MergeType
    /// </summary>
    public enum MergeType
    {
        /// <summary>
        /// Union
        /// </summary>
        Union = 0,
        /// <summary>
        /// UserRectangle
        /// </summary>
        UserRectangle = 1
    }
}
