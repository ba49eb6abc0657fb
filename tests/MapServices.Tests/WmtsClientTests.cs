using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using TeltaTro.Wmts;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMTS client (076) against the local WMTS server in stubs/WmtsServer.
    /// </summary>
    public class WmtsClientTests : IDisposable
    {
        private readonly string _url = "http://127.0.0.1:" + Ports.Next() + "/wmts";
        private readonly WmtsServer.WmtsServer _server;

        public WmtsClientTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            _server = new WmtsServer.WmtsServer(_url + "/", 3, new WmtsServer.WmtsServer.Layer("lakes", "Lakes", 0, 40, 10, 50));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        // Level 1 tile at row 0, column 2 covers longitude 0..90 and latitude 0..90: the lakes fill its
        // pixels x 0..28, y 114..142.
        private static readonly GetTileRequest LakesTile = new GetTileRequest("lakes", "default", "image/png", "WorldCRS84", "1", 0, 2);

        private static void AssertLakesTile(byte[] png)
        {
            using (var image = new Bitmap(new MemoryStream(png)))
            {
                Assert.Equal(Color.Green.ToArgb(), image.GetPixel(10, 128).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(200, 128).ToArgb());
            }
        }

        [Fact]
        public void KvpCapabilitiesAndGetTile()
        {
            var client = new WmtsClient(_url, "1.0.0");

            IWmtsCapabilities capabilities = client.Capabilities;
            Assert.Equal("Local WMTS", capabilities.Title);
            IWmtsLayer layer = capabilities.LayerInfos.Single();
            Assert.Equal("lakes", layer.Identifier);
            Assert.Equal(3, capabilities.TileMatrixSets.Single().Matrices.Count());
            AssertLakesTile(client.GetTile(LakesTile));
        }

        [Fact]
        public void RestCapabilitiesAndGetTileFollowTheTemplate()
        {
            var client = new WmtsClient(_url + "/1.0.0/WMTSCapabilities.xml", "1.0.0", 5, WmtsServiceMode.Rest, WmtsServiceMode.Rest, WmtsServiceMode.Rest);

            Assert.Equal("4326", client.Capabilities.TileMatrixSets.Single().EpsgCode);
            AssertLakesTile(client.GetTile(LakesTile));
        }

        [Fact]
        public void GetFeatureInfoNamesTheLayerAtThePixel()
        {
            var client = new WmtsClient(_url, "1.0.0");

            byte[] info = client.GetFeatureInfo(new GetFeatureInfoRequest(LakesTile, 128, 10, "text/plain"));

            Assert.Contains("Layer lakes: Lakes", Encoding.UTF8.GetString(info));
        }

        [Fact]
        public void ExceptionReportBecomesWmtsException()
        {
            var client = new WmtsClient(_url, "1.0.0");

            var ex = Assert.Throws<WmtsException>(() => client.GetTile(new GetTileRequest("lakes", "default", "image/png", "WorldCRS84", "1", 5, 0)));

            Assert.Contains("TileOutOfRange", ex.Message);
        }

        [Fact]
        public void WmtsExceptionKeepsItsCodeLocatorAndMessage()
        {
            var client = new WmtsClient(_url, "1.0.0");
            var ex = Assert.Throws<WmtsException>(() => client.GetTile(new GetTileRequest("lakes", "default", "image/png", "WorldCRS84", "1", 5, 0)));

            WmtsException copy = OgcExceptionSerializationTests.RoundTrip(ex);

            Assert.Equal(ex.Message, copy.Message);
            Assert.Equal(ex.Code.Locator, copy.Code.Locator);
        }
    }
}
