using RasterMapBasicInterface;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Each job runs from its entry point to the native call, where the engine stand-in fails; the
    /// failure must come back as a RasterException naming that entry point.
    /// </summary>
    public class RasterJobTests
    {
        private static void AssertStoppedAt(string entryPoint, System.Action job)
        {
            var ex = Assert.Throws<RasterException>(job);
            Assert.Equal(1, ex.ErrorCode);
            Assert.StartsWith(entryPoint + ":", ex.Message);
        }

        [Fact]
        public void OpeningARasterForItsInfoAndStatisticsReachesTheEngineOpen()
        {
            AssertStoppedAt("MIR_OpenRasterReadOnly", () => RasterDatasetFactory.Open("dem.tif").GetStatistics());
            AssertStoppedAt("MIR_GetInfo", () => RasterInfo.GetRasterInfo("dem.tif"));
        }

        [Fact]
        public void ClippingOneRasterByAnotherReachesTheEngineClip()
        {
            AssertStoppedAt("MIR_ClipRasterToRaster", () => RasterProcessing.ClipRasterToRaster(
                new RasterInputDetails("dem.tif"), new RasterInputDetails("mask.tif"),
                new OutputRasterDetails("clipped.mrr", "MI_MRR"), true));
        }

        [Fact]
        public void ScriptPolygonContourReachesTheEnginePolygonisation()
        {
            AssertStoppedAt("MIR_PolygonisationBegin", () => RasterMBInterface.ClassifiedPolygonContour("landuse.tif", "landuse.tab"));
        }

        [Fact]
        public void IdwInterpolationMarshalsItsOptionsAndReachesTheEngine()
        {
            var input = new RasterInterpolationInputFileDetails
            {
                FileType = RasterInterpolationInputFileType.ASCII_CSV,
                FilePath = "points.csv",
                HeaderRows = 1
            };
            input.DataFieldIndexes.Add(2);
            input.Grouping.Apply = true;
            input.Grouping.AddValue(5.0);
            var options = new RasterInterpolationOptions
            {
                LASFilter = new RasterInterpolationLASFilter { classNumbers = new byte[] { 2, 3 }, elevationBandpass = new BandPassFilter(0, 100) }
            };
            options.InputDetails.Add(input);
            options.DataConditioning.Add(new RasterDataConditioning());
            options.OutputDetails.FilePath = "surface.mrr";
            options.OutputDetails.DriverId = "MI_MRR";

            AssertStoppedAt("MIR_InterpolateIDW", () => RasterInterpolation.InterpolateIDW(options, new RasterInterpolationIDW()));
        }
    }
}
