using System.ComponentModel;
using TeltaTro.Engine;
using Xunit;

namespace Engine.Tests
{
    public class SessionTests
    {
        // The session is the entry to every engine job; over the stand-in engine no licence is granted.
        [Fact]
        public void CurrentSessionIsRefusedByTheLicenceCheck()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => Session.Current);
            Assert.False(string.IsNullOrEmpty(e.Message));
            // The refused session is not left active: the next call asks again and is refused again.
            Assert.Throws<LicenseException>(() => Session.Current);
        }
    }
}
