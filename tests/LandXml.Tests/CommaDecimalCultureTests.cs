using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using LandXmlLib;
using LandXMLLib;
using LandXMLLib.XMLClasses.Redx;
using Xunit;

namespace LandXml.Tests
{
    /// <summary>
    /// LandXML numbers always have a point for their decimal mark: a machine whose culture writes
    /// a comma reads and exports the same numbers as any other.
    /// </summary>
    public class CommaDecimalCultureTests
    {
        private static readonly CultureInfo Comma = new CultureInfo("de-DE");

        private static T Under<T>(CultureInfo culture, Func<T> job)
        {
            var thread = Thread.CurrentThread;
            var old = thread.CurrentCulture;
            thread.CurrentCulture = culture;
            try
            {
                return job();
            }
            finally
            {
                thread.CurrentCulture = old;
            }
        }

        private static string[] Export(string job, string outName = "out.txt")
        {
            var context = new ReaderContext("decimals.xml", outName);
            var api = new Api(context);
            switch (job)
            {
                case "points": api.CreatePointXyz(); break;
                case "lines": api.CreateIcmXyz(); break;
                case "tin": api.CreateIcmTinFromDefinition(); break;
                case "xpx": api.CreateXpx(); break;
            }

            Assert.Empty(api.ErrorMessages);
            return context.OutputLines();
        }

        [Theory]
        [InlineData("points", "100.5 200.25 10.5")]
        [InlineData("lines", "1.5 1.5 5.25")]
        [InlineData("tin", "4 0.5 0.5 0")]
        [InlineData("xpx", "NODE 134 \"S1\" 20.0025 10.005 ")]
        public void ExportsAreTheSameUnderACommaDecimalCulture(string job, string line)
        {
            var expected = Under(CultureInfo.InvariantCulture, () => Export(job, job == "xpx" ? "storm.xpx" : "out.txt"));

            Assert.Contains(line, expected);
            Assert.Equal(expected, Under(Comma, () => Export(job, job == "xpx" ? "storm.xpx" : "out.txt")));
        }

        [Fact]
        public void BoundaryAreaAndRainDepthsAreReadUnderACommaDecimalCulture()
        {
            var api = new Api(new ReaderContext("decimals.xml"));
            var boundary = Under(Comma, () => api.Reader).GetSurfaces()[0].Surface[0].GetSourceData()[0].GetBoundaries()[0];
            Assert.Equal(0.5, boundary.Area);

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "rainfall.xml");
            RainfallProfile profile = null;
            Assert.True(Under(Comma, () => new RedxXMLReader().InitRedxXML(file, out profile)));
            Assert.Equal(new[] { 1.5, 2.5 }, profile.RainfallData[0].RainDrops.Select(r => r.RainDepth));
        }
    }
}
