using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Wms;
using TeltaTro.Wmts;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMS (075) and WMTS (076) client exceptions keep the server's codes and messages across serialization.
    /// </summary>
    public class OgcExceptionSerializationTests
    {
        private static T RoundTrip<T>(T exception)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, exception);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void WmsExceptionKeepsItsCodesAndMessages()
        {
            var ex = new WmsException(new[] { "Unknown layer roads" }, new[] { TeltaTro.Wms.ExceptionCode.LayerNotDefined });

            WmsException copy = RoundTrip(ex);

            Assert.Equal(ex.Message, copy.Message);
            Assert.Equal(ex.Codes, copy.Codes);
            Assert.Equal(ex.Messages, copy.Messages);
        }

        [Fact]
        public void WmtsExceptionKeepsItsCodeLocatorAndMessage()
        {
            string url = "http://127.0.0.1:" + Ports.Next() + "/wmts";
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            using (new WmtsServer.WmtsServer(url + "/", 3, new WmtsServer.WmtsServer.Layer("lakes", "Lakes", 0, 40, 10, 50)))
            {
                var client = new WmtsClient(url, "1.0.0");
                var ex = Assert.Throws<WmtsException>(() => client.GetTile(new GetTileRequest("lakes", "default", "image/png", "WorldCRS84", "1", 5, 0)));

                WmtsException copy = RoundTrip(ex);

                Assert.Equal(ex.Message, copy.Message);
                Assert.Equal(ex.Code.Locator, copy.Code.Locator);
            }
        }
    }
}
