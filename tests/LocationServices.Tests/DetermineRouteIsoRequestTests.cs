using com.teltatro.miaware.clientsdk.stub;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class DetermineRouteIsoRequestTests
    {
        [Fact]
        public void AnIsoRequestSendsTheRouteHandleItWasGiven()
        {
            var iso = new Sdk.route.DetermineRouteIsoChroneRequest { RouteHandle = new Sdk.route.RouteHandle("svc", "r7") };

            RouteHandleType handle = ((DetermineRouteIsoRequestType)((RequestType)SdkTests.Send(iso)._Body[0])._RequestParameters).RouteHandle;

            Assert.Equal("r7", handle.routeID);
            Assert.Equal("svc", handle.serviceID);
        }
    }
}
