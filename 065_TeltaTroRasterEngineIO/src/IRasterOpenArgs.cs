using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Public interface representing the arguments used when opening a raster band file.
    /// </summary>
    public interface IRasterOpenArgs
    {
        /// <summary>
        /// Read or write access mode for the opened band file.
        /// </summary>
        RasterAccessMode AccessMode { get; set; }

        /// <summary>
        /// Caching mode for tile caching when repeatedly accessing the opened band file.
        /// </summary>
        RasterCacheMode CacheMode { get; set; }

        /// <summary>
        /// Field type of tiles when new tiles are created after opening the band file.
        /// </summary>
        RasterFieldType MountAs { get; set; }

        /// <summary>
        /// A user-level object which implements the IRasterProgressTracker interface,
        /// which is used to report progress while opening individually mounted band files.
        /// </summary>
        IRasterProgressTracker ProgressTracker { get; set; }
    }
}
