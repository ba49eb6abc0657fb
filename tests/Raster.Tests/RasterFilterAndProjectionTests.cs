using System.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Raster dialog (067) rules that need no WPF: the file dialog filters and the projection
    /// lists. The colour (ghx) and kernel (ker) file classes load WPF types, which Mono lacks.
    /// </summary>
    public class RasterFilterAndProjectionTests
    {
        [Fact]
        public void WriteFilterLeavesTheStoredZipSuffixInPlace()
        {
            var list = new RasterExtensionList
            {
                new RasterExtension { Name = "GeoTIFF", Suffix = ".tif;.zip" },
                new RasterExtension { Name = "ECW", Suffix = ".ecw" }
            };

            Assert.Equal("GeoTIFF (*.tif)|*.tif|ECW (*.ecw)|*.ecw", list.ExtensionWriteFilter);
            Assert.Equal("GeoTIFF (*.tif;*.zip)", list[0].Filterlist);
            Assert.Contains(".zip", list.GetAllExtensions);
        }

        [Fact]
        public void SavedProjectionWithAccentsIsFoundByItsDescription()
        {
            string prj = Path.GetTempFileName();
            var utm = new ProjectionInfo("Réseau géodésique", new[] { "8", " 104", " \"m\"", " 3", " 0", " 0.9996", " 500000", " 0" });
            Assert.True(ProjectionManager.SaveProjections(prj, new[] { utm }));

            ProjectionInfo[] found = ProjectionManager.LoadMatchingProjections(prj, "Réseau géodésique");

            Assert.Single(found);
            File.Delete(prj);
        }
    }
}
