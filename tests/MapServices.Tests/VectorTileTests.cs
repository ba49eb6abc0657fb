using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.VectorTile.Server;
using TeltaTro.VectorTiling;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Vector tiles: the generator and its disk cache (007) and the tile server (047). A tile is made from the
    /// tile set's tables, which the generator loads into the session's catalog: that stops at the licence check.
    /// </summary>
    [Collection("Site domains")]
    public class VectorTileTests : IDisposable
    {
        private readonly string _cacheDir = Path.Combine(Path.GetTempPath(), "vtcache-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_cacheDir))
                Directory.Delete(_cacheDir, true);
        }

        private static VtTileSet RoadsTileSet()
        {
            using (var reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "047", "vt-config.xml")))
                return ConfigurationReader.ReadConfiguration(reader).Tables["roads"];
        }

        [Fact]
        public void TheGeneratorStopsAtTheLicenceCheck()
        {
            VtTileSet roads = RoadsTileSet();
            Assert.Throws<LicenseException>(() => new MXT_TileGenerator(roads, 0.001, "MVT", _cacheDir, null));
        }

        [Fact]
        public void TheServerReadsItsTileSets()
        {
            VtTileSet roads = RoadsTileSet();
            Assert.Equal("roads", roads.Name);
            Assert.Equal("EPSG:3857", roads.SRSName);
            Assert.False(roads.CachingEnabled);
            Assert.Equal(20037508.34, roads.TileBounds.x2);
            Assert.Contains("roads_def", roads.DataSourceDefinitionSet);
        }

        [Fact]
        public void ATileRequestStopsAtTheLicenceCheck()
        {
            using (var site = new SiteDomain("047"))
            {
                HandlerResult result = site.Get("TeltaTro.VectorTile.Server.HttpHandler, TeltaTro.VectorTile.Server", "http://127.0.0.1/roads/3/5/2.mvt");
                Assert.Equal(new[] { typeof(LicenseException).FullName }, result.Errors);
            }
        }

        [Fact]
        public void TheCacheKeepsTheFirstTileOfEachPlaceUntilCleared()
        {
            string path = TileCache.GetTilePath(3, 5, 2, _cacheDir, ".mvt");
            TileCache.SaveTile(new byte[] { 1, 2, 3 }, path, 3, _cacheDir);
            TileCache.SaveTile(new byte[] { 9 }, path, 3, _cacheDir);

            Assert.Equal(new byte[] { 1, 2, 3 }, TileCache.GetImageStream(3, 5, 2, _cacheDir, ".mvt"));
            Assert.Null(TileCache.GetImageStream(3, 2, 5, _cacheDir, ".mvt"));

            TileCache.ClearCache(3, _cacheDir, ".mvt");
            Assert.False(TileCache.TileExists(path));
        }

        [Fact]
        public void PolygonsAreClippedToTheTile()
        {
            var square = new[] { new DPoint(-5, -5), new DPoint(5, -5), new DPoint(5, 5), new DPoint(-5, 5), new DPoint(-5, -5) };
            DPoint[] clipped = SutherlandHodgeman.clip(square, new DRect(0, 0, 10, 10));

            Assert.Equal(clipped.First(), clipped.Last());
            Assert.Equal(new[] { "0,0", "0,5", "5,0", "5,5" },
                clipped.Select(p => p.x + "," + p.y).Distinct().OrderBy(s => s).ToArray());
            Assert.Null(SutherlandHodgeman.clip(square, new DRect(20, 20, 30, 30)));
        }

        [Fact]
        public void TheTileSearchKeepsFeaturesPartlyInTheTile()
        {
            // The generator's search: a feature that intersects the tile or lies partly within it.
            var intersects = new IntersectFilter(null, IntersectType.Geometry);
            var partly = new ContainsFilter(null, ContainsType.Partial);
            string where = new LogicalFilter(LogicalOperation.Or, intersects, partly).GetSqlExpression();

            Assert.Equal("(MI_Geometry intersects " + intersects.ParameterName + ") or (MI_Geometry Intersects " + partly.ParameterName + ")", where);
        }
    }
}
