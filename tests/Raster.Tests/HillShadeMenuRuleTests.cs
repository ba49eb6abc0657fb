using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.ViewModels;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// The sun shading menu of the raster tools (067) on a raster with no saved shading settings.
    /// </summary>
    public class HillShadeMenuRuleTests
    {
        [Fact]
        public void PickingASunDirectionWithoutSavedSettingsShowsIt()
        {
            var menu = new HillShadeMenuVm(null);
            menu.OnChangeAzimuth(new KeyValuePair<string, int>("Azimuth_East", 90));

            Assert.Equal(90, menu.SelectedAzimuth?.Value);
            Assert.True(menu.IsSunShadeEnabled);
        }
    }
}
