using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using TeltaTro.Wfs.Server;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>The WFS server's (038) BBOX parameter of a GetFeature request on a server whose culture writes decimal commas.</summary>
    public class WfsBBoxCultureTests
    {
        [Fact]
        public void ABoxWithDecimalPointsIsTakenOnAGermanServer()
        {
            Configuration settings;
            using (var reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "038", "wfs-config.xml")))
                settings = ConfigurationReader.ReadConfiguration(reader);
            var query = new NameValueCollection
            {
                ["SERVICE"] = "WFS", ["VERSION"] = "1.0.0", ["REQUEST"] = "GetFeature",
                ["TYPENAME"] = "sample:roads", ["BBOX"] = "0.25,40.25,0.5,40.5"
            };
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The box is valid, so it goes on to the session's EPSG:4326, where the stand-in engine stops.
                Assert.Throws<LicenseException>(() => GetFeatureReader.Read(query, settings.NamespaceManager, settings));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
