/*
 * Holds engine preferences for interpolation runs: automatic cache sizing, an explicit cache size
 * and a temporary directory. GetMarshalData copies them into a
 * RasterInterpolationPreferencesInternal under a per-instance lock.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationPreferences
    {
        public bool AutoCacheSize { get; set; }
        public ulong CacheSize { get; set; }
        public string TemporaryDirectory { get; set; }
        /// <summary>
        /// Defaults: automatic sizing on, a cache size of 0 and an empty temporary directory; both
        /// cache values are sent whatever the flag says.
        /// </summary>
        public RasterInterpolationPreferences()
        {
            AutoCacheSize = true;
            CacheSize = 0;
            TemporaryDirectory = "";
        }
        private readonly object _lockable = new object();
        internal RasterInterpolationPreferencesInternal GetMarshalData()
        {
            lock (_lockable)
            {
                RasterInterpolationPreferencesInternal s = new RasterInterpolationPreferencesInternal()
                {
                    bAutoCacheSize = AutoCacheSize,
                    nTotalCache = CacheSize,
                    sTempDir = TemporaryDirectory
                };
                return s;
            }
        }
    }
}
