using System.IO;
using TeltaTro.Data;
using Xunit;

namespace Engine.Tests
{
    public class NamedConnectionLoaderTests
    {
        // A saved web map service connection keeps both its capabilities URL and its map URL.
        [Fact]
        public void WmsConnectionIsLoadedWithItsMapUrl()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file,
                    "<MapDefinitionNamedResources xmlns=\"http://www.teltatro.com/mxp\"><ConnectionSet><WMSConnection>" +
                    "<ConnectionName>Roads</ConnectionName>" +
                    "<WMSCapabilitiesURL>http://host/wms?request=GetCapabilities</WMSCapabilitiesURL>" +
                    "<WMSMapURL>http://host/wms?request=GetMap</WMSMapURL>" +
                    "</WMSConnection></ConnectionSet></MapDefinitionNamedResources>");
                NamedConnectionInfoCollection connections = new NamedConnectionInfoCollection();
                connections.Load(file);

                NamedConnectionInfo roads = connections.Get("Roads");
                Assert.Equal("http://host/wms?request=GetCapabilities", roads.WmsCapabilitiesRequestUrl);
                Assert.Equal("http://host/wms?request=GetMap", roads.WmsMapRequestUrl);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
