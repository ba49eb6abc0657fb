using System;
using System.IO;
using TeltaTro.VectorTiling;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The vector tile generator's disk cache (007): clearing one zoom level leaves the tiles of the other levels.
    /// </summary>
    public class VectorTileCacheLevelTests : IDisposable
    {
        private readonly string _cacheDir = Path.Combine(Path.GetTempPath(), "vtlevels-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_cacheDir))
                Directory.Delete(_cacheDir, true);
        }

        [Fact]
        public void ClearingALevelKeepsTheTilesOfOtherLevels()
        {
            string level3 = TileCache.GetTilePath(3, 5, 2, _cacheDir, ".mvt");
            string level4 = TileCache.GetTilePath(4, 5, 2, _cacheDir, ".mvt");
            TileCache.SaveTile(new byte[] { 3 }, level3, 3, _cacheDir);
            TileCache.SaveTile(new byte[] { 4 }, level4, 4, _cacheDir);

            TileCache.ClearCache(3, _cacheDir, ".mvt");

            Assert.False(TileCache.TileExists(level3));
            Assert.Equal(new byte[] { 4 }, TileCache.GetImageStream(4, 5, 2, _cacheDir, ".mvt"));
        }
    }
}
