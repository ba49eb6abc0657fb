using TeltaTro.MelsaNex.Base;
using Xunit;

namespace AddinApi.Tests
{
    public class DegreesToMinutesTests
    {
        // 010: an angle whose fractional minutes are half or more keeps its whole minutes, and the
        // seconds come from those minutes: 10.51 degrees is 10° 30' 36".
        [Fact]
        public void MinutesAreTruncatedNotRounded()
        {
            Assert.Equal(30, UnitConversion.ConvertToMinutes(10.51));
            Assert.Equal(36, UnitConversion.ConvertToSeconds(10.51, 6, 2));
            Assert.Equal(-30, UnitConversion.ConvertToMinutes(-10.51));
            Assert.Equal(36, UnitConversion.ConvertToSeconds(-10.51, 6, 2));
        }
    }
}
