using System.Linq;
using TeltaTro.TileServer;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// WMTS tile server info (069) built from its parameters (no definition file).
    /// </summary>
    public class WmtsInfoTests
    {
        [Fact]
        public void WithNoStoredMaxLevelTheLastMatrixIsTheMaxLevel()
        {
            string url = "http://127.0.0.1:" + Ports.Next() + "/wmts";
            using (new WmtsServer.WmtsServer(url + "/", 3, new WmtsServer.WmtsServer.Layer("lakes", "Lakes", 0, 40, 10, 50)))
            {
                var made = (WmtsInfo)TileServerInfo.TileServerInfoFactoryByType("wmts", url);
                made.Layer = "lakes";
                made.Style = "default";
                made.ImageFormat = "image/png";
                made.TileMatrixSet = "WorldCRS84";
                made.GetTileUrl();

                var info = (WmtsInfo)TileServerInfo.TileServerInfoFactory("cache", "wmts", made.TileServerUrl);
                info.CapabilitiesUrl = url;
                info.GetCooordSysBoundsInfoForTileMatrixSet(0, "WorldCRS84", "lakes", out _, out _);

                Assert.Equal(info.TileMatrixSetInfo.Matrices.Count() - 1, info.MaxLevel);
                Assert.Contains("&tileMatrix=1&TileRow=0&TileCol=2", info.GetUrl(1, 2, 0));
            }
        }
    }
}
