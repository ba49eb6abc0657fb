namespace TeltaTro.RasterEngine.Common
{
	///<summary>
	/// Enumeration of different mode that can be used to generate and keep in memory raster cache over higher resolution imagery.
	///</summary>
	public enum RasterCacheMode
	{
        /// <summary>
        /// No caching, original resolution data will be used
        /// </summary>
        Native,
        /// <summary>
        /// Generation only from base imagery caches (not found on disk).
        /// For heavy performance & accurate quality requirements
        /// </summary>
        Base,
        /// <summary>
        /// Generation from base and other available imagery caches (not found on disk)
        /// For performance & quality equilibrium requirements
        /// </summary>
        Full,
        /// <summary>
        /// Same as Full, and it will generate cache if original is readonly and there is no cache on disk
        /// </summary>
        FullQuality,
        /// <summary>
        /// Same as Full, and it skips cache generation if original is readonly and cache is not on disk
        /// </summary>
        FullSpeed,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    Auto = 5,
	    CacheToMemory = 6,
	    Cache_By_ImageBlocks = 7,
	    Cached = 8,
	    Direct = 9,
	    Disable = 10,
	    FileBacked = 11,
	    Normal = 12
	}
}
