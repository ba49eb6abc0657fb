using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using TeltaTro.Geometry;
using TeltaTro.Wms;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// WMS client (075) definition files, and copies of a client, against the local WMS server in stubs/WmsServer.
    /// </summary>
    public class WmsClientDefinitionFileTests : IDisposable
    {
        private readonly string _url = "http://127.0.0.1:" + Ports.Next() + "/wms";
        private readonly WmsServer.WmsServer _server;

        public WmsClientDefinitionFileTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            _server = new WmsServer.WmsServer(_url + "/", new WmsServer.WmsServer.Layer("lakes", "Lakes", 0, 40, 10, 50));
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

        [Fact]
        public void DefinitionFileWithAnElementTheReaderDoesNotKnowLoads()
        {
            WmsClient client = Load("<Note>saved by hand</Note><SRS>EPSG:4326</SRS>" +
                "<Image bgcolor=\"-1\" transparent=\"false\" format=\"image/png\" />" +
                "<Layer><Name>lakes</Name><Style></Style><LatLonBoundingBox minx=\"0\" miny=\"40\" maxx=\"10\" maxy=\"50\" /></Layer>");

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
    }
}
