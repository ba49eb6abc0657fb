using System.Linq;
using LandXmlLib;
using Xunit;

namespace LandXml.Tests
{
    /// <summary>
    /// A LandXML point list is a list of numbers separated by any whitespace: runs of spaces, tabs
    /// and line breaks export as single spaces do.
    /// </summary>
    public class PointListWhitespaceTests
    {
        [Fact]
        public void PointListsOverSeveralLinesExport()
        {
            var points = new ReaderContext("spaced.xml");
            new Api(points).CreatePointXyz();
            Assert.Equal(new[] { "100 200 10.5", "101 201 11", "5 5 7.5", "6 6 7.5" }, points.OutputLines());

            var lines = new ReaderContext("spaced.xml");
            new Api(lines).CreateIcmXyz();
            Assert.Equal(new[] { "1 1 5", "2 2 6", "ENDLINE" }, lines.OutputLines().Skip(5));

            var tin = new ReaderContext("spaced.xml");
            new Api(tin).CreateIcmTinFromDefinition();
            var vertices = tin.OutputLines().SkipWhile(l => l != "VERT").Skip(4).Take(6);
            Assert.Equal(new[] { "1 0 0 1", "2 10 0 2", "3 10 10 3", "4 0 0 0", "5 10 0 0", "6 10 10 0" }, vertices);
        }
    }
}
