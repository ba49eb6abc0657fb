using System;
using TeltaTro.Ogc;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// A TIN in WKB whose members are tagged as triangles, as the standard prescribes (041's WKB reader).
    /// </summary>
    public class WkbTinTests
    {
        [Fact]
        public void ATinOfTrianglesIsRead()
        {
            const string wkt = "TIN (((0 0, 1 0, 0 1, 0 0)))";
            var stack = new PointListStack();
            byte[] wkb = WkbGeometryWriter.WriteGeometry(new WktGeometryReader(stack).ReadGeometry(wkt));
            // The member's type code follows the TIN's byte order, type and count and the member's byte order.
            Assert.Equal(3, BitConverter.ToInt32(wkb, 10));
            BitConverter.GetBytes(17).CopyTo(wkb, 10);

            OgcGeometry read = new WkbGeometryReader(stack).ReadWkbGeometry(wkb);
            Assert.Equal(wkt, WktGeometryWriter.WriteGeometry(read));
        }
    }
}
