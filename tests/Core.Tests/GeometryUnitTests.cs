using TeltaTro.Geometry;
using Xunit;

namespace Core.Tests
{
    public class GeometryUnitTests
    {
        [Fact]
        public void UnitEnumsKeepTheirEngineCodes()
        {
            Assert.Equal(15, (int)AreaUnit.SquareKilometer);
        }
    }
}
