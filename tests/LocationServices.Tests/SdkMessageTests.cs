using System.Globalization;
using System.Threading;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class SdkMessageTests
    {
        [Fact]
        public void NumbersInARequestKeepAPointUnderACommaCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var route = new Sdk.route.DetermineRouteRequest();
                route.RoutePlan = new Sdk.route.RoutePlan { StartPoint = SdkTests.At(1, 2), EndPoint = SdkTests.At(3, 4) };
                XLSType message = new ServiceMessageEx { ClientName = "demo", ClientPassword = "demo", TimeOut = "2.5", Request = new Request[] { route } }.toXLS();
                Assert.Equal(2.5m, ((RequestHeaderTypeEx)message._Header).timeOut);

                Assert.Equal("1.5 2.5 250000", new Sdk.presentation.ViewPoint(1.5, 2.5, 250000).toXLS().Value);
                Assert.Equal("0.5 -1.5", new Sdk.presentation.LabelPosition(0.5, -1.5).toXLS().Offset);
                Assert.Equal(new[] { 0.5, -1.5 }, new Sdk.presentation.LabelPosition(new LabelPositionType { Offset = "0.5 -1.5" }).Offset);

                var nearest = new Sdk.presentation.NearestFilter("near", GeometryUtils.newPoint(1, 2), 0, null, 0) { DistanceValues = new[] { 0.5, 1.5 } };
                Assert.Equal("0.5,1.5", nearest.toXLS().Property[0].Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void AReplyWithASessionAndAnUnknownPayloadStillReadsItsOtherResponses()
        {
            XLSType reply = new XLSType
            {
                _Header = new ResponseHeaderType { sessionID = "s1" },
                _Body = new AbstractBodyType[]
                {
                    new ResponseType { requestID = "1", version = "4.0", _ResponseParameters = new DomainResponseType() },
                    new ResponseType { requestID = "2", version = "4.0", _ResponseParameters = new GeocodeResponseType() }
                }
            };
            ServiceMessageEx message = new ServiceMessageEx(SdkTests.RoundTrip(reply));

            Assert.Null(message.Response[0]);
            Assert.IsType<Sdk.locationutility.GeocodeResponse>(message.Response[1]);
            Assert.Equal("s1", message.Response[1].SessionID);
        }

        [Fact]
        public void APointOfInterestWithReferenceCodesOfTwoKindsIsSent()
        {
            PointOfInterest poi = new PointOfInterest("poi1") { ReferenceSystem = new NamedReferenceSystem[] { new NAICS { Type = "722511" }, new SIC { Type = "5812" } } };
            var route = new Sdk.route.DetermineRouteRequest();
            route.RoutePlan = new Sdk.route.RoutePlan { StartPoint = SdkTests.At(1, 2), EndPoint = SdkTests.At(3, 4), AvoidList = new Sdk.route.AvoidList { Location = new Location[] { poi } } };

            XLSType sent = SdkTests.Send(route);

            AbstractNamedReferenceSystem[] codes = ((PointOfInterestType)((DetermineRouteRequestType)((RequestType)sent._Body[0])._RequestParameters).RoutePlan.AvoidList._Location[0]).POIAttributeList.ReferenceSystem;
            Assert.IsType<NAICSType>(codes[0]);
            Assert.IsType<SICType>(codes[1]);
        }
    }
}
