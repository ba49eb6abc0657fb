namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// How to merge multi-resolution data (i.e. raster images from different tables at different sampling resolutions but same coordinate extents) 
    /// </summary>
    public enum MergeMultiResolutionMode
    {
        /// <summary>
        /// OptimumMinimum
        /// </summary>
        OptimumMinimum,
        /// <summary>
        /// OptimumMaximum
        /// </summary>
        OptimumMaximum,
        /// <summary>
        /// Stamp
        /// </summary>
        Stamp
    }
}
