using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.MelsaNex.MIGGAClient;
using Xunit;

namespace Geocoder.Tests
{
    // In a test assembly of its own: the factory loads every assembly beside it, and a type that fails to
    // load there stays failed for the other tests of the same process.
    public class GeocoderPluginTests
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
    }
}
