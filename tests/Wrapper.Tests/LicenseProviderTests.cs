using System;
using System.ComponentModel;
using TeltaTro.Licensing;
using Xunit;

namespace Wrapper.Tests
{
    public class LicenseProviderTests
    {
        // What the engine's session hands the provider: its host kind and data paths.
        private sealed class Session : ISessionInternalCallback
        {
            private readonly bool _isWeb;
            public Session(bool isWeb) { _isWeb = isWeb; }
            public bool IsWeb { get { return _isWeb; } }
            public string AppDataPaths { get { return "."; } }
        }

        private sealed class RuntimeContext : LicenseContext
        {
            public override LicenseUsageMode UsageMode { get { return LicenseUsageMode.Runtime; } }
        }

        [Fact]
        public void ADesktopSessionIsRefusedEveryLicence()
        {
            // At run time a desktop session tries the desktop licence, then the kit, then the trial:
            // with no licence server every checkout is refused.
            using (var provider = new TeltaTroLicenseProvider())
            {
                Assert.Throws<LicenseException>(() =>
                    provider.GetLicense(new RuntimeContext(), typeof(Session), new Session(false), true));
            }
        }

        [Fact]
        public void AWebSessionIsRefusedTheServerLicence()
        {
            using (var provider = new TeltaTroLicenseProvider())
            {
                Assert.Throws<LicenseException>(() =>
                    provider.GetLicense(new RuntimeContext(), typeof(Session), new Session(true), true));
            }
        }

        [Fact]
        public void OnlyTheEnginesSessionMayAsk()
        {
            // Any other caller is turned away before the licence server is asked at all.
            using (var provider = new TeltaTroLicenseProvider())
            {
                Assert.Throws<InvalidProgramException>(() =>
                    provider.GetLicense(new RuntimeContext(), typeof(object), new object(), true));
                Assert.Throws<InvalidProgramException>(() =>
                    provider.GetLicense(null, typeof(object), null, true));
            }
        }
    }
}
