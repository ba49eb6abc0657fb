using TeltaTro.Mapping;
using Xunit;

namespace Engine.Tests
{
    // A tenth of a degree is six minutes, but its binary fraction falls slightly short of 0.1.
    public class DmsTextTests
    {
        [Theory]
        [InlineData(10.1, "10° 6' ")]
        [InlineData(-10.1, "-10° -6' ")]
        public void ATenthOfADegreeReadsAsSixMinutes(double degrees, string text)
        {
            Assert.Equal(text, new DMS(degrees).GetStringRep());
        }
    }
}
