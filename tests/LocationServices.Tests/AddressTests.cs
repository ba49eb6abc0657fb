using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;

namespace LocationServices.Tests
{
    public class AddressTests
    {
        [Fact]
        public void AnAddressWithTwoPlacesOfOneTypeIsRead()
        {
            var stub = new AddressType
            {
                countryCode = "US",
                Place = new[]
                {
                    new NamedPlaceType { type = NamedPlaceClassification.Municipality, Value = "Seattle" },
                    new NamedPlaceType { type = NamedPlaceClassification.MunicipalitySubdivision, Value = "Belltown" },
                    new NamedPlaceType { type = NamedPlaceClassification.MunicipalitySubdivision, Value = "Downtown" }
                }
            };

            Address address = new Address(stub);

            Assert.Equal("Seattle", address.Municipality);
            Assert.Equal("Downtown", address.MunicipalitySubdivision);
        }
    }
}
