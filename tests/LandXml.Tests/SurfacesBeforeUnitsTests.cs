using LandXmlLib;
using Xunit;

namespace LandXml.Tests
{
    public class SurfacesBeforeUnitsTests
    {
        [Fact]
        public void SurfacesAheadOfTheUnitsAreRead()
        {
            var context = new ReaderContext("surfacesfirst.xml");
            new Api(context).CreatePointXyz();

            Assert.Equal(new[] { "100 200 10.5", "101 201 11" }, context.OutputLines());
        }
    }
}
