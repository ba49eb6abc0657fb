using System.ComponentModel;
using Briberio.Clients.Spotter.Plugin.MapXtremeControl;
using Xunit;

namespace Spotter.Tests
{
    public class MapControlTests
    {
        [Fact]
        public void MapControl_StopsAtTheLicenceCheckBeforeItCanLoadAMapFile()
        {
            // The map file is loaded into the control's map, which the engine's session makes first; the
            // plug-in's tab creates this control in its constructor and logs the refusal.
            LicenseException e = Assert.Throws<LicenseException>(() => new MapXControl(new Host()));
            Assert.Contains("CustomMapControl..ctor", e.StackTrace);
            Assert.Contains("TeltaTro.Windows.Controls.MapControl..ctor", e.StackTrace);
            Assert.Contains("TeltaTro.Engine.Session.get_Current", e.StackTrace);
        }
    }
}
