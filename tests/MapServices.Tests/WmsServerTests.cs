using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using TeltaTro.Wms;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMS server (022) on its own site settings (web/wms-config.xml). The handler builds its request processor
    /// from the settings on the first request; the layer manager at the end of that takes the session's WGS 84
    /// coordinate system, so every request stops there at the licence check, before the request is read.
    /// </summary>
    [Collection("Site domains")]
    public class WmsServerTests
    {
        private static string Settings()
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "022", "wms-config.xml"));
        }

        [Theory]
        [InlineData("SERVICE=WMS&REQUEST=GetCapabilities&VERSION=1.3.0")]
        public void EachRequestStopsAtTheLicenceCheckWhenTheLayersAreSetUp(string query)
        {
            using (var site = new SiteDomain("022"))
            {
                HandlerResult result = site.Get("TeltaTro.Wms.WmsHttpHandler, TeltaTro.Wms.Server", "http://127.0.0.1/wms.ashx?" + query);
                Assert.Equal(new[] { typeof(TypeInitializationException).FullName, typeof(LicenseException).FullName }, result.Errors);
            }
        }

        [Theory]
        [InlineData("<OnlineResource>http://127.0.0.1:8022/wms.ashx</OnlineResource>", "ConfigurationMissingBaseURL")]
        [InlineData("<WmsRasterFormatExcludeSet type=\"exclude\" />", "ConfigurationMissingMapFormats")]
        [InlineData("<Title>Roads</Title>", "LayerMissingTitle")]
        public void SettingsLackingAPartAreRefused(string part, string message)
        {
            string settings = Settings();
            Assert.Contains(part, settings);
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(settings.Replace(part, "")));
            ConfigurationException e = Assert.Throws<ConfigurationException>(() => ConfigurationReader.Build(stream));
            Assert.Equal(WmsResourceManager.GetString(message), e.Message);
        }
    }
}
