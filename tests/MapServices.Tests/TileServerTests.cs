using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Schema;
using TeltaTro.Geometry;
using TeltaTro.TileServer;
using TeltaTro.Wmts;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Tile server definitions (069): written to XML, read back through the factory, and their tile URLs.
    /// </summary>
    public class TileServerTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public TileServerTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        private ITileServerInfo Reload(ITileServerInfo info, DRect extents = default(DRect))
        {
            info.WriteXml(_file);
            return TileServerInfo.TileServerInfoFactory(IntPtr.Zero, _file, "cache", extents);
        }

        [Fact]
        public void WmtsDefinitionGivesTheTileUrlOfTheServer()
        {
            string url = "http://127.0.0.1:" + Ports.Next() + "/wmts";
            using (new WmtsServer.WmtsServer(url + "/", 3, new WmtsServer.WmtsServer.Layer("lakes", "Lakes", 0, 40, 10, 50)))
            {
                var info = (WmtsInfo)TileServerInfo.TileServerInfoFactoryByType("wmts", url);
                info.Layer = "lakes";
                info.Style = "default";
                info.ImageFormat = "image/png";
                info.TileMatrixSet = "WorldCRS84";
                info.GetTileUrl();
                info.MaxLevel = 2;

                var loaded = (WmtsInfo)Reload(info);

                Assert.Equal("lakes", loaded.Layer);
                Assert.Equal(-180, loaded.TileMatrixSetInfo.Matrices.First().TopLeftCorner.X);
                string tileUrl = loaded.GetUrl(1, 2, 0);
                Assert.Contains("&tileMatrix=1&TileRow=0&TileCol=2", tileUrl);
                using (var image = new Bitmap(new MemoryStream(new WebClient().DownloadData(tileUrl))))
                    Assert.Equal(Color.Green.ToArgb(), image.GetPixel(10, 128).ToArgb());
                Assert.Throws<WmtsException>(() => loaded.GetUrl(3, 0, 0));
            }
        }

        [Fact]
        public void LevelRowColumnUrlCountsFromTheOriginAndStartTile()
        {
            ITileServerInfo info = TileServerInfo.TileServerInfoFactoryByType("levelrowcolumn", null);
            info.TileServerUrl = "http://tiles.example/{LEVEL}/{COL}/{ROW}.png";
            info.MaxLevel = 5;
            info.TileSize = new Size(256, 512);
            info.Origin = "sw";
            info.StartTileNum = 1;

            ITileServerInfo loaded = Reload(info);

            Assert.IsType<LevelRowColumnTileServerInfo>(loaded);
            Assert.Equal(new Size(256, 512), loaded.TileSize);
            // Level 3 has 8 rows: row 2 from the top is row 5 from the bottom, plus the start tile 1.
            Assert.Equal("http://tiles.example/4/6/6.png", loaded.GetUrl(3, 5, 2));
        }

        [Fact]
        public void MinLevelCanBeSetBackToItsDefault()
        {
            var info = (TileServerInfo)TileServerInfo.TileServerInfoFactoryByType("levelrowcolumn", null);
            info.MinLevel = 3;

            info.MinLevel = info.DefaultMinLevel;

            Assert.Equal(info.DefaultMinLevel, info.MinLevel);
        }

        [Fact]
        public void RequestTimeoutCanBeSetBackToItsDefault()
        {
            var info = (TileServerInfo)TileServerInfo.TileServerInfoFactoryByType("levelrowcolumn", null);
            info.RequestTimeout = info.DefaultRequestTimeout + 5;

            info.RequestTimeout = info.DefaultRequestTimeout;

            Assert.Equal(info.DefaultRequestTimeout, info.RequestTimeout);
        }

        [Fact]
        public void QuadKeyOnVirtualEarthBecomesBing()
        {
            ITileServerInfo info = TileServerInfo.TileServerInfoFactory("cache", "quadkey", "http://ecn.t{SUBDOMAIN}.tiles.virtualearth.net/tiles/r{QUADKEY}.png?mkt={CULTURE}");

            Assert.IsType<BingTileServerInfo>(info);
            Assert.Equal("http://ecn.t3.tiles.virtualearth.net/tiles/r213.png?mkt=en-US", info.GetUrl(3, 3, 5));
            Assert.Equal("213", info.GetBaseFilename());
        }

        [Fact]
        public void CustomLevelsKeepTheirResolutionsAndOrigins()
        {
            var xml = new System.Xml.XmlDocument();
            xml.LoadXml("<TileServerInfo Type=\"customlevelrowcolumn\"><Url>http://tiles.example/{LEVEL}/{ROW}/{COL}</Url><MaxLevel>1</MaxLevel>" +
                        "<TileSize Height=\"100\" /><Origin>sw</Origin></TileServerInfo>");
            xml.Save(_file);
            var loaded = (CustomLevelRowColumnTileServerInfo)TileServerInfo.TileServerInfoFactory(IntPtr.Zero, _file, "cache", new DRect(0, 0, 1000, 1000));
            loaded.CustomResolutions = new List<double> { 5, 2.5 };
            loaded.CustomTileOrigins = new List<Tuple<double, double>> { Tuple.Create(0.0, 1000.0), Tuple.Create(0.0, 1000.0) };

            var reloaded = (CustomLevelRowColumnTileServerInfo)Reload(loaded, new DRect(0, 0, 1000, 1000));

            Assert.Equal(new List<double> { 5, 2.5 }, reloaded.CustomResolutions);
            Assert.Equal(Tuple.Create(0.0, 1000.0), reloaded.CustomTileOrigins[1]);
            // Level 1 tiles are 250 units high: 4 rows, so row 0 from the top is row 3 from the bottom.
            Assert.Equal("http://tiles.example/1/3/2", reloaded.GetUrl(1, 2, 0));
        }

        [Fact]
        public void DefinitionAgainstItsSchemaIsRefused()
        {
            File.WriteAllText(_file, "<TileServerInfo Type=\"levelrowcolumn\"><Url>http://tiles.example/</Url><Resolutions /></TileServerInfo>");

            Assert.Throws<XmlSchemaException>(() => TileServerInfo.TileServerInfoFactory(IntPtr.Zero, _file, "cache", new DRect()));
        }
    }
}
