using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using LocationServicesServer;
using Xunit;
using Sdk = com.teltatro.miaware.clientsdk.services;

namespace LocationServices.Tests
{
    public class SdkTests
    {
        // The message root as the SDK's SOAP proxy writes and reads it.
        static readonly XmlSerializer Xls = new XmlSerializer(typeof(XLSType), new XmlRootAttribute("XLS") { Namespace = "http://www.opengis.net/xls" });

        internal static XLSType RoundTrip(XLSType message)
        {
            StringWriter text = new StringWriter();
            Xls.Serialize(text, message);
            return (XLSType)Xls.Deserialize(new StringReader(text.ToString()));
        }

        internal static XLSType Send(Request request)
        {
            return RoundTrip(new ServiceMessageEx { ClientName = "demo", ClientPassword = "demo", Request = new[] { request } }.toXLS());
        }

        static Response Receive(AbstractResponseParametersType parameters)
        {
            XLSType reply = new XLSType
            {
                _Header = new ResponseHeaderType(),
                _Body = new AbstractBodyType[] { new ResponseType { requestID = "7", version = "4.0", _ResponseParameters = parameters } }
            };
            return new ServiceMessageEx(RoundTrip(reply)).Response[0];
        }

        internal static WayPoint At(double x, double y)
        {
            return new WayPoint(new Position(GeometryUtils.newPoint(x, y, "EPSG:4326")));
        }

        [Fact]
        public void EachServiceFamilyRequestSerialisesAndItsResponseReadsBack()
        {
            var route = new Sdk.route.DetermineRouteRequest();
            route.RoutePlan = new Sdk.route.RoutePlan { StartPoint = At(1, 2), EndPoint = At(3, 4) };
            var matrix = new Sdk.route.DetermineRouteMatrixRequest { StartPoints = new[] { At(1, 2) }, EndPoints = new[] { At(3, 4), At(5, 6) } };
            var cogo = new Sdk.cogo.CogoRequest();
            cogo.RequestCalculation = new[] { new Sdk.cogo.RequestCalculation { CogoCalculation = new Sdk.cogo.PointToPointDistance { StartPoint = GeometryUtils.newPoint(1, 2), EndPoint = GeometryUtils.newPoint(3, 4) } } };
            var coordSys = new Sdk.coordsys.CoordSysRequest { SourceCoordSys = "EPSG:4326", TargetCoordSys = "EPSG:3857", Point = new[] { GeometryUtils.newPoint(1, 2) } };
            var map = new Sdk.presentation.PortrayMapRequest { Output = new[] { new Sdk.presentation.Output(200, 100, "image/png") } };
            var directory = new Sdk.directory.DirectoryRequest { DirectoryType = "POI", NearestPosition = new Position(GeometryUtils.newPoint(1, 2)) };
            var feature = new Sdk.webfeature.GetFeatureRequest(new[] { new Sdk.webfeature.Query("Roads", new[] { "Name" }) }, 5);
            var refine = new Sdk.positionrefine.PositionRefineRequest { Position = new Position(GeometryUtils.newPoint(1, 2)) };
            Address address = new Address { Municipality = "Springfield" };
            var geocode = new Sdk.locationutility.GeocodeRequest(address);

            Assert.IsType<GeocodeRequestType>(((RequestType)Send(geocode)._Body[0])._RequestParameters);
            Assert.Equal("3 4", ((PositionType)((DetermineRouteRequestType)((RequestType)Send(route)._Body[0])._RequestParameters).RoutePlan.WayPointList.EndPoint._Location).Point.pos.Value);
            Assert.Equal(2, ((DetermineRouteMatrixRequestType)((RequestType)Send(matrix)._Body[0])._RequestParameters).RouteMatrixPoints.EndPoint.Length);
            Assert.IsType<CogoRequestType>(((RequestType)Send(cogo)._Body[0])._RequestParameters);
            Assert.IsType<CoordSysRequestType>(((RequestType)Send(coordSys)._Body[0])._RequestParameters);
            Assert.IsAssignableFrom<PortrayMapRequestType>(((RequestType)Send(map)._Body[0])._RequestParameters);
            Assert.IsAssignableFrom<DirectoryRequestType>(((RequestType)Send(directory)._Body[0])._RequestParameters);
            Assert.IsType<GetFeatureRequestType>(((RequestType)Send(feature)._Body[0])._RequestParameters);
            Assert.IsType<PositionRefineRequestType>(((RequestType)Send(refine)._Body[0])._RequestParameters);

            Assert.IsType<Sdk.locationutility.GeocodeResponse>(Receive(new GeocodeResponseType()));
            Assert.IsType<Sdk.cogo.CogoResponse>(Receive(new CogoResponseType()));
            Assert.IsType<Sdk.coordsys.CoordSysResponse>(Receive(new CoordSysResponseType()));
            Assert.IsType<Sdk.presentation.PortrayMapResponse>(Receive(new PortrayMapResponseType()));
            Assert.IsType<Sdk.directory.DirectoryResponse>(Receive(new DirectoryResponseType()));
            Assert.IsType<Sdk.webfeature.GetFeatureResponse>(Receive(new GetFeatureResponseType()));
            Assert.IsType<Sdk.positionrefine.PositionRefineResponse>(Receive(new PositionRefineResponseType()));
            Assert.IsType<Sdk.route.DetermineRouteMatrixResponse>(Receive(new DetermineRouteMatrixResponseType()));
        }
    
        [Fact]
        public void AServiceFaultBecomesMiAwareException()
        {
            using (LocationServer server = new LocationServer("demo", "demo"))
            {
                var map = new Sdk.presentation.PortrayMapRequest { MethodName = "PortrayMap", Output = new[] { new Sdk.presentation.Output(200, 100, "image/png") } };
                ServiceMessageEx message = new ServiceMessageEx { ClientName = "demo", ClientPassword = "demo", Request = new Request[] { map } };
                miAwareException e = Assert.Throws<miAwareException>(() => new ServiceFactory(server.Url + "Presentation").perform(message.toXLS()));
                Assert.Contains("PortrayMap is not served here", e.Message);
            }
        }
    }
}
