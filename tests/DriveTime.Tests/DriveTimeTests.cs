using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using com.precisely.apis.Client;
using com.precisely.apis.Model;
using DriveTimeApi;
using DriveTimeApi.CapabilitiesModel;
using DriveTimeApi.Model;
using DriveTimeApi.Service;
using Newtonsoft.Json.Linq;
using TeltaTro.MelsaNex.MiLiApiClient;
using Xunit;

namespace DriveTime.Tests
{
    public class DriveTimeTests
    {
        static DriveTimeTests()
        {
            // Mono's System.Web, which RestSharp loads, hides appSettings in a test AppDomain from
            // then on: the cloud address setting is read before the first call.
            _ = CommerceCloudApiUris.BaseUri;
        }

        private const string Server = "http://127.0.0.1:18572/";
        private static readonly Dictionary<string, string> Databases = new Dictionary<string, string> { ["US_DRIVE"] = "Driving", ["US_WALK"] = "Walking" };

        /// <summary>Northward reach of a boundary's outer ring from the point, in meters.</summary>
        private static double Reach(Cost cost, double y)
        {
            var ring = (JArray)JObject.Parse(cost.Geometry.ToJson())["coordinates"][0];
            return (ring.Max(p => (double)p[1]) - y) * 111320;
        }

        [Fact]
        public void CapabilitiesDescribeEachDatabaseAndDataset()
        {
            using (new SpatialServer.SpatialServer(Server, "ann", "pw", Databases))
            {
                var service = new SpatialServerCapabilities();
                service.Configuration.Username = "ann";
                service.Configuration.Password = "pw";
                var capabilities = service.GetCapabilities("127.0.0.1", "18572").Data;

                Assert.Equal("GetTravelBoundary", capabilities.OperationsMetadata.Single().Name);
                Assert.Equal(Server + "rest/Spatial/erm/databases/&lt;DB_NAME&gt;.json?q=travelBoundary&version=2",
                    capabilities.OperationsMetadata[0].Dcp.Http.Post);
                var walk = Assert.IsType<Database>(capabilities.Databases[1]);
                Assert.Equal("US_WALK", walk.Name);
                Assert.Equal("Walking", Assert.IsType<DataSet>(walk.DataSets.Single()).Ext.Type);

                // A refused login is thrown to the caller, with the HTTP status.
                service.Configuration.Password = "wrong";
                Assert.Equal(401, Assert.Throws<ApiException>(() => service.GetCapabilities("127.0.0.1:18572")).ErrorCode);
            }
        }

        [Fact]
        public void SpatialServerGivesTravelBoundariesByDistanceAndByTime()
        {
            using (new SpatialServer.SpatialServer(Server, "ann", "pw", Databases))
            {
                var service = new DriveTimeService(_ => new ApiAuth { Username = "ann", Password = "pw" }, "local",
                    ServiceType.SpatialServer, Server + "rest/Spatial/erm/databases/{0}.json?q=travelBoundary", drivingDb: "US_DRIVE");
                var point = new Point(-73.9, 40.7);

                var byDistance = new DriveTimeByDistanceApiParam { DistanceUnit = DistanceUnit.Kilometer };
                byDistance.Cost.AddRange(new[] { 1.0, 2.5 });
                var distances = service.GetTravelBoundary(byDistance, point).ToList();
                Assert.Equal(new double?[] { 1, 2.5 }, distances.Select(c => c._Cost));
                Assert.Equal(2500, Reach(distances[1], point.Y), 0);

                // Ten minutes at the ambient speed of 60 km/h, sent in the request body.
                var byTime = new DriveTimeByTimeApiParam { DefaultAmbientSpeed = 60, AmbientSpeedUnit = SpeedUnit.KilometersPerHour };
                byTime.Cost.Add(10);
                var times = service.GetTravelBoundary(byTime, point).ToList();
                Assert.Equal(10, times.Single()._Cost);
                Assert.Equal(10000, Reach(times[0], point.Y), 0);

                // No walking database was given, so walking asks for nothing and gets nothing.
                byTime.CommuteMode = CommuteMode.Walking;
                Assert.Empty(service.GetTravelBoundary(byTime, point));
            }
        }

        [Fact]
        public void CloudApiRenewsAnExpiredTokenOnceOnly()
        {
            using (var cloud = new SpatialServer.SpatialServer("http://127.0.0.1:18571/", "", "", Databases))
            using (var tokens = new TokenServer.TokenServer("http://127.0.0.1:18573/"))
            {
                string token = null;
                var service = new DriveTimeService(newToken =>
                {
                    if (token == null || newToken) token = FetchToken();
                    return new ApiAuth { AccessToken = token };
                });
                Assert.Equal("http://127.0.0.1:18571/", service.BasePath);
                var param = new DriveTimeByDistanceApiParam();
                param.Cost.AddRange(new[] { 100.0, 200, 300, 400 });

                // The token held is past its lifetime: one new token, and the call goes through.
                cloud.TokenLifetime = TimeSpan.FromSeconds(1);
                service.GetApiAuthentication();
                System.Threading.Thread.Sleep(1500);
                var costs = service.GetTravelBoundary(param, new Point(2.35, 48.85)).ToList();
                Assert.Equal(2, tokens.Issued);
                // The cloud API is asked for three costs at most.
                Assert.Equal(new double?[] { 100, 200, 300 }, costs.Select(c => c._Cost));

                // Every token expired: one renewal only, then the expiry is thrown to the caller.
                cloud.TokenLifetime = TimeSpan.Zero;
                Assert.Throws<ApiException>(() => service.GetTravelBoundary(param, new Point(2.35, 48.85)));
                Assert.Equal(3, tokens.Issued);
                Assert.Equal(1, cloud.BoundaryRequests);
            }
        }

        /// <summary>What the host does for the add-in: a client-credentials token from the token endpoint.</summary>
        private static string FetchToken()
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("addin:secret"));
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return (string)JObject.Parse(client.UploadString("http://127.0.0.1:18573/oauth/token", "grant_type=client_credentials"))["access_token"];
            }
        }
    }
}
