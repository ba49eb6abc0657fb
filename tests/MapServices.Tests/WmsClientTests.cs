using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TeltaTro.Geometry;
using TeltaTro.Wms;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMS client (075) against the local WMS server in stubs/WmsServer.
    /// </summary>
    public class WmsClientTests : IDisposable
    {
        private readonly string _url = "http://127.0.0.1:" + Ports.Next() + "/wms";
        private readonly WmsServer.WmsServer _server;

        public WmsClientTests()
        {
            // The coordinate system set that tells the 1.3.0 axis order is read from the current directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            _server = new WmsServer.WmsServer(_url + "/",
                new WmsServer.WmsServer.Layer("roads", "Roads", -10, 40, 0, 50),
                new WmsServer.WmsServer.Layer("lakes", "Lakes", 0, 40, 10, 50));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private WmsClient Load(string body)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><MI_WMS_MapDefinition version=\"1.0\" wms_version=\"1.1.1\">" +
                "<HTTP GetCapabilities=\"" + _url + "\" GetMap=\"" + _url + "\" />" + body + "</MI_WMS_MapDefinition>");
            try
            {
                Task<WmsClient> load = Task.Run(() => new WmsClient(new FileInfo(file)));
                Assert.True(load.Wait(TimeSpan.FromSeconds(10)), "the definition file was not read to its end");
                return load.Result;
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("1.0.0")]
        [InlineData("1.1.1")]
        [InlineData("1.3.0")]
        public void GetCapabilitiesReadsTheLayersOfEachVersion(string version)
        {
            ICapabilities capabilities = WmsClientUtilities.GetCapabilities(_url, version);

            Assert.Equal(version, capabilities.Version);
            Assert.Equal(_url, capabilities.MapRequestUrl);
            IWmsLayer lakes = capabilities.GetLayer("lakes");
            Assert.Equal("Lakes", lakes.Title);
            DRect box = lakes.GetBounds(version == "1.3.0" ? "CRS:84" : "epsg:4326").Bounds;
            Assert.Equal(new DRect(0, 40, 10, 50), box);
        }

        [Fact]
        public void GetMapDrawsTheRequestedLayerInTheBox()
        {
            var client = new WmsClient(WmsClientUtilities.GetCapabilities(_url, "1.3.0"));
            client.AddLayer("lakes");
            client.Srs = "EPSG:4326";

            byte[] png = client.GetMap(new DRect(-10, 40, 10, 50), 200, 100);

            using (var image = new Bitmap(new MemoryStream(png)))
            {
                Assert.Equal(new Size(200, 100), image.Size);
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(50, 50).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(150, 50).ToArgb());
            }
        }

        [Fact]
        public void GetFeatureInfoNamesTheLayerAtThePoint()
        {
            var client = new WmsClient(WmsClientUtilities.GetCapabilities(_url, "1.1.1"));
            client.AddLayer("roads");
            client.AddLayer("lakes");
            client.Srs = "EPSG:4326";

            byte[] info = client.GetFeatureInfo(new DRect(-10, 40, 10, 50), 200, 100, new[] { "roads", "lakes" },
                new System.Drawing.Point(150, 50), "text/plain");

            string text = Encoding.UTF8.GetString(info);
            Assert.Contains("Layer lakes: Lakes", text);
            Assert.DoesNotContain("roads", text);
        }

        [Fact]
        public void LayerDefinitionFileFetchesCapabilitiesAndMap()
        {
            var client = Load("<Exception format=\"application/vnd.ogc.se_xml\" /><SRS>EPSG:4326</SRS>" +
                "<Image bgcolor=\"-16777216\" transparent=\"false\" format=\"image/png\" />" +
                "<Layer><Name>roads</Name><Style></Style><LatLonBoundingBox minx=\"-10\" miny=\"40\" maxx=\"0\" maxy=\"50\" /></Layer>");

            Assert.Equal(new[] { "roads" }, client.LayerNames);
            Assert.Equal("Roads", client.Capabilities.GetLayer("roads").Title);
            using (var image = new Bitmap(new MemoryStream(client.GetMap(new DRect(-10, 40, 10, 50), 20, 10))))
            {
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(15, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void DefinitionFileWithAnElementTheReaderDoesNotKnowLoads()
        {
            WmsClient client = Load("<Note>saved by hand</Note><SRS>EPSG:4326</SRS>" +
                "<Image bgcolor=\"-1\" transparent=\"false\" format=\"image/png\" />" +
                "<Layer><Name>lakes</Name><Note>drawn in blue</Note><Style></Style><LatLonBoundingBox minx=\"0\" miny=\"40\" maxx=\"10\" maxy=\"50\" /></Layer>");

            Assert.Equal(new[] { "lakes" }, client.LayerNames);
        }

        [Fact]
        public void LayerTakesTheBoxOfTheClientSrs()
        {
            WmsClient client = Load("<SRS>EPSG:3857</SRS><Image bgcolor=\"-1\" transparent=\"false\" format=\"image/png\" />" +
                "<Layer><Name>lakes</Name><Style></Style><LatLonBoundingBox minx=\"0\" miny=\"40\" maxx=\"10\" maxy=\"50\" />" +
                "<BoundingBox SRS=\"EPSG:3857\" minx=\"0\" miny=\"4800000\" maxx=\"1100000\" maxy=\"6400000\" />" +
                "<BoundingBox SRS=\"EPSG:4326\" minx=\"0\" miny=\"40\" maxx=\"10\" maxy=\"50\" /></Layer>");

            Assert.Equal(new DRect(0, 4800000, 1100000, 6400000), client.BoundingBox);
        }

        [Fact]
        public void CopyDrawsTheMapBeforeItFetchesCapabilities()
        {
            var client = new WmsClient(WmsClientUtilities.GetCapabilities(_url, "1.1.1"));
            client.AddLayer("lakes");
            client.Srs = "EPSG:4326";

            WmsClient copy = client.Copy();

            using (var image = new Bitmap(new MemoryStream(copy.GetMap(new DRect(-10, 40, 10, 50), 20, 10))))
                Assert.Equal(new Size(20, 10), image.Size);
        }

        [Fact]
        public void ServerExceptionReportBecomesWmsException()
        {
            var client = new WmsClient(WmsClientUtilities.GetCapabilities(_url, "1.1.1"));
            client.AddLayer("roads");
            client.Srs = "EPSG:4326";
            client.MimeType = "image/tiff";

            var ex = Assert.Throws<WmsException>(() => client.GetMap(new DRect(-10, 40, 10, 50), 20, 10));
            Assert.Contains("image/tiff", ex.Message);
        }
    }
}
