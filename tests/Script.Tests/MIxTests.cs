using System.ComponentModel;
using TeltaTro.MIx;
using Xunit;

namespace Script.Tests
{
    public class MIxTests
    {
        [Fact]
        public void RunCommandStopsAtTheEngineLicenceCheck()
        {
            // 071's Application hands itself to MIx, but its own constructor needs the engine session, so none is handed
            // here. MIx makes its MbEngine, whose constructor asks the session for a coordinate system: the check refuses.
            LicenseException ex = Assert.Throws<LicenseException>(
                () => new MIx(null).RunCommand("Dim n As Integer\r\nn = 2\r\nPrint n\r\n"));
            Assert.Contains("MbEngine..ctor", ex.StackTrace);
        }
    }
}
