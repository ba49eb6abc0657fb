using System.Reflection;
using TeltaTro.Wmts;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Matching a RESTful tile template against a url (076 WmtsClientUtilities.IsMatchingTemplateUrl).
    /// </summary>
    public class WmtsTemplateMatchTests
    {
        private static bool Match(string template, string url)
        {
            MethodInfo m = typeof(WmtsException).Assembly.GetType("TeltaTro.Wmts.WmtsClientUtilities")
                .GetMethod("IsMatchingTemplateUrl", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)m.Invoke(null, new object[] { template, url });
        }

        [Fact]
        public void UrlWithFewerSegmentsDoesNotMatch()
        {
            const string template = "http://h/wmts/{Layer}/{Style}/{TileMatrix}.png";
            Assert.True(Match(template, "http://h/wmts/lakes/default/3.png"));
            Assert.False(Match(template, "http://h/wmts/lakes"));
            Assert.False(Match(template, "http://h/wmts/lakes/default"));
        }
    }
}
