using System.IO;
using System.Reflection;
using System.Text;
using TeltaTro.Geocoding;
using Xunit;

namespace LocationServices.Tests
{
    public class GeocodeReplyTests
    {
        [Fact]
        public void AnErrorInALaterGeocodeResultIsReported()
        {
            string reply = "<ResponseEnvelope><GeocodeResponse><ResponseCode>0</ResponseCode>"
                + "<RequestResult><ResponseCode>0</ResponseCode></RequestResult>"
                + "<RequestResult><ResponseCode>3</ResponseCode><Message>No dictionary</Message></RequestResult>"
                + "</GeocodeResponse></ResponseEnvelope>";
            object reader = typeof(GeocodeClientFactory).Assembly.GetType("TeltaTro.Geocoding.XML.GeocodeXMLReader")
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Stream) }, null)
                .Invoke(new object[] { new MemoryStream(Encoding.UTF8.GetBytes(reply)) });
            MethodInfo build = reader.GetType().GetMethod("Build", BindingFlags.NonPublic | BindingFlags.Instance);

            GeocodingException error = Assert.IsType<GeocodingException>(Assert.Throws<TargetInvocationException>(() => build.Invoke(reader, null)).InnerException);
            Assert.Equal(3, error.Code);
            Assert.Equal("No dictionary", error.Message);
        }
    }
}
