using com.teltatro.miaware.clientsdk.stub;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class GatewayRequestTests
    {
        [Fact]
        public void AGatewayRequestCarriesItsMethodIdVersionAndLimit()
        {
            var gateway = new Sdk.gateway.GatewayRequest { MethodName = "SLIR", RequestID = "9", Version = "1.0", MaximumResponses = "3" };

            RequestType sent = gateway.toXLS();

            Assert.Equal("SLIR", sent.methodName);
            Assert.Equal("9", sent.requestID);
            Assert.Equal("1.0", sent.version);
            Assert.Equal("3", sent.maximumResponses);
        }
    }
}
