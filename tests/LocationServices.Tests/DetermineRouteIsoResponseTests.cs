using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class DetermineRouteIsoResponseTests
    {
        [Fact]
        public void AnIsoResponseReadsTheRouteHandleItCarries()
        {
            XLSType reply = new XLSType
            {
                _Header = new ResponseHeaderType(),
                _Body = new AbstractBodyType[] { new ResponseType { requestID = "7", version = "4.0",
                    _ResponseParameters = new DetermineRouteIsoResponseType { RouteHandle = new RouteHandleType { serviceID = "svc", routeID = "r7" } } } }
            };

            var iso = (Sdk.route.DetermineRouteIsoResponse)new ServiceMessageEx(SdkTests.RoundTrip(reply)).Response[0];

            Assert.Equal("r7", iso.routeHandle.RouteID);
            Assert.Equal("svc", iso.routeHandle.ServiceID);
        }
    }
}
