using System.ComponentModel;
using TeltaTro.Ogc;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Geometry to and from WKT, WKB and GeoJSON (041). The engine geometry is native: the factory takes the
    /// session's WGS 84 coordinate system when it is made, so every conversion stops there at the licence check;
    /// the OGC geometry model that the factory reads into and writes from runs for real.
    /// </summary>
    public class OgcConversionTests
    {
        [Fact]
        public void TheFactoryStopsAtTheLicenceCheck()
        {
            Assert.Throws<LicenseException>(() => new FeatureGeometryFactory(null));
        }

        [Theory]
        [InlineData("POINT (1 2)")]
        [InlineData("POINT Z (1 2 3)")]
        [InlineData("MULTIPOINT ((1 2),(3 4))")]
        [InlineData("LINESTRING M (0 0 1, 10 0 2, 10 10 3)")]
        [InlineData("MULTILINESTRING ((0 0, 1 1), (2 2, 3 3, 4 2))")]
        [InlineData("POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0), (2 2, 4 2, 4 4, 2 2))")]
        [InlineData("MULTIPOLYGON (((0 0, 1 0, 1 1, 0 0)), ((5 5, 6 5, 6 6, 5 5)))")]
        [InlineData("GEOMETRYCOLLECTION (POINT (1 2), LINESTRING (0 0, 1 1))")]
        public void WktAndWkbCarryTheGeometryThere(string wkt)
        {
            var stack = new PointListStack();
            OgcGeometry read = new WktGeometryReader(stack).ReadGeometry(wkt);
            Assert.Equal(wkt, WktGeometryWriter.WriteGeometry(read));

            byte[] wkb = WkbGeometryWriter.WriteGeometry(read);
            OgcGeometry back = new WkbGeometryReader(stack).ReadWkbGeometry(wkb);
            Assert.Equal(wkt, WktGeometryWriter.WriteGeometry(back));
        }

        [Fact]
        public void WkbIsWrittenLittleEndianWithTheTypeCode()
        {
            OgcGeometry point = new WktGeometryReader(new PointListStack()).ReadGeometry("POINT (1 2)");
            byte[] wkb = WkbGeometryWriter.WriteGeometry(point);
            Assert.Equal(21, wkb.Length);
            Assert.Equal(1, wkb[0]);
            Assert.Equal(1, System.BitConverter.ToInt32(wkb, 1));
            Assert.Equal(2.0, System.BitConverter.ToDouble(wkb, 13));
        }

        [Fact]
        public void WktOfAnUnknownTypeIsRefused()
        {
            OgcException e = Assert.Throws<OgcException>(() => new WktGeometryReader(new PointListStack()).ReadGeometry("CIRCLE (1 2)"));
            Assert.Contains("CIRCLE", e.Message);
        }

        [Fact]
        public void WkbOfAnUnknownTypeIsRefused()
        {
            byte[] wkb = WkbGeometryWriter.WriteGeometry(new WktGeometryReader(new PointListStack()).ReadGeometry("POINT (1 2)"));
            wkb[1] = 99;
            Assert.Throws<OgcException>(() => new WkbGeometryReader(new PointListStack()).ReadWkbGeometry(wkb));
        }
    }
}
