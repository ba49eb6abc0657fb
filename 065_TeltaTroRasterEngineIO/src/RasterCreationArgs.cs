/*
 * Holds options for creating a raster; the default constructor selects base cache mode and leaves
 * progress tracking unset.
 */
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    public class RasterCreationArgs:IRasterCreationArgs
    {
        public RasterCacheMode CacheMode { get; set; }
        public IRasterProgressTracker ProgressTracker { get; set; }

        public RasterCreationArgs()
        {
            CacheMode = RasterCacheMode.Base;
            ProgressTracker = null;
        }
    } 
}
