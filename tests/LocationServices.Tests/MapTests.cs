using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class MapTests
    {
        [Fact]
        public void AMapWritesItsScaleBarBesideItsImage()
        {
            Map map = new Map { URL = "http://127.0.0.1/map.png", Width = 640, Height = 480, ScaleBarContent = new Sdk.presentation.ScaleBarContent(100, 20, "image/png", "http://127.0.0.1/bar.png") };

            MapTypeEx written = (MapTypeEx)map.toXLS(new MapTypeEx());

            Assert.Equal("http://127.0.0.1/map.png", written.Content.URL);
            Assert.Equal("http://127.0.0.1/bar.png", written.ScaleBarContent.URL);
        }
    }
}
