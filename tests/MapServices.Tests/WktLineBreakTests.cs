using TeltaTro.Ogc;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Well-known text written with Windows line breaks (041's WKT reader).
    /// </summary>
    public class WktLineBreakTests
    {
        [Fact]
        public void CarriageReturnsBetweenKeywordsAndCoordinatesAreSkipped()
        {
            OgcGeometry read = new WktGeometryReader(new PointListStack()).ReadGeometry("POLYGON\r\n((0 0, 10 0,\r\n10 10, 0 0))");
            Assert.Equal("POLYGON ((0 0, 10 0, 10 10, 0 0))", WktGeometryWriter.WriteGeometry(read));
        }
    }
}
