using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Operations;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Arguments the operations reject themselves, before any native call, with the engine's
    /// error codes.
    /// </summary>
    public class RasterRuleTests
    {
        [Fact]
        public void MissingArgumentsAreRejectedWithTheEngineErrorCodes()
        {
            var badArgument = Assert.Throws<RasterException>(() => RasterProcessing.ClipRasterToRaster(
                new RasterInputDetails("dem.tif"), null, new OutputRasterDetails("clipped.mrr", "MI_MRR"), true));
            Assert.Equal(7, badArgument.ErrorCode);

            var nullArgument = Assert.Throws<RasterException>(() => RasterAnalysis.Contour("dem.tif", "contours.tab", 0, null, false, new FieldBandFilter()));
            Assert.Equal(8, nullArgument.ErrorCode);
        }
    }
}
