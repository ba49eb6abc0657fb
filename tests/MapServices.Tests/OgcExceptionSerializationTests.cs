using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Wms;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMS (075) and WMTS (076) client exceptions keep the server's codes and messages across serialization;
    /// the WMTS case, which needs the local WMTS server, is in WmtsClientTests.
    /// </summary>
    public class OgcExceptionSerializationTests
    {
        internal static T RoundTrip<T>(T exception)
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
    }
}
