using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.UI.ViewModels.Preferences;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// View-model rules of the raster dialogs (067) that need neither WPF nor the engine: the rows
    /// the preference pages list.
    /// </summary>
    public class RasterSelectionAndPreferenceTests
    {
        private static List<string> RowsOf(System.Type page)
        {
            return TypeDescriptor.GetProperties(page).Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
        }

        [Fact]
        public void PreferencePagesAskedByTypeHideTheirDependentRows()
        {
            // No instance: both compression methods count as Default, which has no level row.
            List<string> output = RowsOf(typeof(OutputSettingsPreferencesViewModel));
            Assert.Contains("MrrCompressionMethodContinuous", output);
            Assert.DoesNotContain("MrrCompressionLevelContinuous", output);
            Assert.DoesNotContain("MrrCompressionLevelImagery", output);

            List<string> windows = RowsOf(typeof(WindowsPreferencesViewModel));
            Assert.Contains("RestrictDecimals", windows);
            Assert.DoesNotContain("DecimalPrecision", windows);

            List<string> display = RowsOf(typeof(DisplayPreferencesViewModel));
            Assert.Contains("EnableSunShade", display);
            Assert.DoesNotContain("SunAngle", display);
            Assert.DoesNotContain("DisplayCacheSize", RowsOf(typeof(MemoryAndPerfPreferencesViewModel)));
        }
    }
}
