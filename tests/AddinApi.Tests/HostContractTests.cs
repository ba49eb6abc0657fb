using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.MelsaNex.MIGGAClient;
using Xunit;

namespace AddinApi.Tests
{
    public class HostContractTests
    {
        // 024: the geocoder plug-in is found by the service name it exports, among the assemblies
        // beside the contract (assemblies that cannot load here, such as WPF ones, are passed over).
        [Fact]
        public void GeocoderPluginIsFoundByItsServiceName()
        {
            var client = ManagedGeocodeClientFactory.GetClient(" precisely global geocoder ");

            Assert.IsType<LiApiGgaClient>(client);
            Assert.Null(ManagedGeocodeClientFactory.GetClient("Unknown Geocoder"));
        }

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
