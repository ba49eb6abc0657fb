using System;
using System.IO;
using Microsoft.Win32;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Operations;
using Xunit;

namespace Raster.Tests
{
    public class RasterCommonTests
    {
        [Fact]
        public void AnEntryIsLoggedAfterAnEarlierEntryFailedHalfway()
        {
            const string keyPath = @"Software\TeltaTro\TeltaTro\Raster\700";
            var folder = Path.Combine(Path.GetTempPath(), "rasterlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                {
                    key.SetValue("EnableLogger", 1);
                    key.SetValue("LogFilePath", folder);
                }
                // No preferences: writing this entry fails after its first lines.
                Assert.Throws<RasterException>(() => RasterInterpolation.InterpolateIDW(new RasterInterpolationOptions { Preferences = null }, new RasterInterpolationIDW()));
                Assert.Throws<RasterException>(() => RasterInterpolation.InterpolateIDW(new RasterInterpolationOptions(), new RasterInterpolationIDW()));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
            }
            var log = Directory.GetFiles(folder, "*_Raster.log", SearchOption.AllDirectories);
            Assert.Contains("AutoCacheSize", File.ReadAllText(Assert.Single(log)));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TwoHundredFiftySixGroupingValuesAreNotSentAsNone()
        {
            var input = new RasterInterpolationInputFileDetails { FileType = RasterInterpolationInputFileType.ASCII_CSV, FilePath = "points.csv" };
            input.Grouping.Apply = true;
            for (int i = 0; i < 256; i++)
                input.Grouping.AddValue((double)i);
            var options = new RasterInterpolationOptions();
            options.InputDetails.Add(input);

            Assert.Throws<InvalidOperationException>(() => RasterInterpolation.InterpolateIDW(options, new RasterInterpolationIDW()));
        }
    }
}
