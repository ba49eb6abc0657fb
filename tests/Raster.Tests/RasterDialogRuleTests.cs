using System.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Rules of the raster dialogs (067) that need no WPF: the break values of the colour tool's
    /// break options, and the names suggested for copied and derived rasters. The dialogs
    /// themselves cannot be created under Mono (no PresentationFramework).
    /// </summary>
    public class RasterDialogRuleTests
    {
        [Fact]
        public void BreakOptionsGiveTheirCountsAndBreakValues()
        {
            // The fixed options name their count; the N options take the count typed by the user.
            Assert.Equal(5, SimpleHistogramHelper.GetBreakInterval(BreakOptionsType.ValueBreak5));
            Assert.Equal(4, SimpleHistogramHelper.GetBreakInterval(BreakOptionsType.StdDevBreak4));
            Assert.Equal(-1, SimpleHistogramHelper.GetBreakInterval(BreakOptionsType.NaturalBreakN));

            // Equal intervals: the lower bound of each interval.
            Assert.Equal(new double[] { 0, 25, 50, 75 }, DataBreaks.GetEqualIntervalBreaks(0, 100, 4));
            // Mean: steps of (mean - min) from min, none at or past max.
            Assert.Equal(new double[] { 10, 20, 30 }, DataBreaks.GetMeanBreaks(10, 0, 35, 5));
            // Standard deviation: mean -/+ k deviations inside the data range, ascending.
            Assert.Equal(new double[] { 30, 40, 50, 60, 70 }, DataBreaks.GetStdDevBreaksNew(50, 10, 25, 72, 3));
            // Percentages: 0 to 100 in equal steps.
            Assert.Equal(new double[] { 0, 25, 50, 75, 100 }, DataBreaks.GetPercentageBreaks(4));
            // Natural breaks: the class boundary falls in the gap between the two clusters.
            Assert.Equal(new double[] { 3, 12 }, DataBreaks.GetNaturalBreaks(new double[] { 1, 2, 3, 10, 11, 12 }, 2, 1, 12));
        }

        [Fact]
        public void SuggestedNamesGetTheSuffixOnceAndThenANumber()
        {
            string folder = Path.Combine("data", "rasters");
            Assert.Equal(Path.Combine(folder, "dem_hillshade.tif"), Path.Combine(folder, "dem.tif").AppendSuffixToFileName("Hill Shade"));
            Assert.Equal(Path.Combine(folder, "dem_hillshade1.tif"), Path.Combine(folder, "dem_hillshade.tif").AppendSuffixToFileName("Hill Shade"));
            Assert.Equal(Path.Combine(folder, "dem_hillshade2.tif"), Path.Combine(folder, "dem_hillshade1.tif").AppendSuffixToFileName("Hill Shade"));
        }
    }
}
