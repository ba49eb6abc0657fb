using System.ComponentModel;
using LocationServicesServer;
using TeltaTro.Geocoding;
using TeltaTro.Routing;
using Xunit;

namespace LocationServices.Tests
{
    public class ClientTests
    {
        [Fact]
        public void GeocodeReachesTheServerAndStopsAtTheEngineLicenceCheck()
        {
            using (LocationServer server = new LocationServer("demo", "demo"))
            {
                server.AddStreet(new StreetRange { Street = "Main St", Municipality = "Springfield", PostalCode = "62701", CountryCode = "USA", LowNumber = 1, HighNumber = 201, StartX = -89.65, StartY = 39.80, EndX = -89.64, EndY = 39.80 });
                IGeocodeClient geocoder = GeocodeClientFactory.GetEnvinsaLocationUtilityService(server.Url + "LocationUtility", "demo", "demo");
                Address address = new Address(new StreetAddress(new Street("Main St"), new Building("151", null)), "USA");
                address.PlaceList = new[] { new Place("Springfield", NamedPlaceClassification.Municipality) };

                // The answer's point is turned into an engine point through Session.Current, whose licence check refuses.
                Assert.Throws<LicenseException>(() => geocoder.Geocode(new GeocodeRequest(new[] { address })));
                Assert.Contains("Geocode", server.Served);
            }
        }
    }
}
