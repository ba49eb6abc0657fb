using LandXmlLib;
using Xunit;

namespace LandXml.Tests
{
    public class IcmTinBoundaryEdgesTests
    {
        [Fact]
        public void CtinCountIsTheNumberOfBoundaryEdges()
        {
            var context = new ReaderContext("surface.xml");
            new Api(context).CreateIcmTinFromDefinition();

            // The boundary's three points make two edges, each four lines after the count.
            var lines = context.OutputLines();
            var ctin = System.Array.IndexOf(lines, "CTIN");
            Assert.Equal("2", lines[ctin + 3]);
            Assert.Equal("TRI", lines[ctin + 4 + 2 * 4]);
        }
    }
}
