using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Base;
using Xunit;

namespace AddinApi.Tests
{
    public class HostContractTests
    {
        // 010: paper units convert through inches; degrees split into whole minutes and seconds.
        [Fact]
        public void PaperUnitsAndDegreesConvert()
        {
            Assert.Equal(72.0, UnitConversion.ConvertUnits(2.54, PaperUnits.Centimeters, PaperUnits.Points), 9);
            Assert.Equal(6.0, UnitConversion.ConvertUnits(1, PaperUnits.Inches, PaperUnits.Picas), 9);

            Assert.Equal(30, UnitConversion.ConvertToMinutes(45.5 + 15.0 / 3600));
            Assert.Equal(15, UnitConversion.ConvertToSeconds(45.5 + 15.0 / 3600, 6, 2));
            Assert.Equal(45.5 + 15.0 / 3600, UnitConversion.ConvertToDecimalDegrees(45, 30, 15), 9);
        }
    }
}
