using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DriveTime;
using DriveTime.Model;
using DriveTimeServer = DriveTime.Model.ServerInfo;
using GeocodeServerInfo = TeltaTro.MelsaNex.MiGeocode.ServerInfo;
using DriveTime.ViewModel;
using DriveTimeApi;
using DriveTimeApi.Model;
using DriveTimeApi.Service;
using GeocodeAddin;
using GeocodeAddin.Model;
using GeocodeAddin.Services;
using TeltaTro.Data;
using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn;
using Xunit;

namespace AddinsB.Tests
{
    public class AddinJobTests
    {
        // 035: the add-in's geocoding utility needs the engine session for its output coordinate
        // system, so on the stand-in engine the batch stops at the licence check before anything
        // is sent. Below that stop, the batch it sends for the rows: each row becomes a request of
        // the mapped columns, and the geocoding client the add-in finds by its service name gets
        // a point for each of the two addresses and no candidate for the empty one.
        [Fact]
        public void GeocodesTwoRowsAndNothingForAnEmptyAddress()
        {
            using (var service = new GeocodeServer.GeocodeServer("http://127.0.0.1:18591/geocoder/", new[] { "USA" }))
            {
                var stop = Assert.Throws<TypeInitializationException>(() => new GeocodeAddInUtility(null));
                Assert.IsType<LicenseException>(stop.InnerException);

                var client = ManagedGeocodeClientFactory.GetClient(Constants.LiApiGeocodingServiceName);
                var names = new[] { "Name", "Address", "City", "Zip" };
                var mapping = new GeocodeRequest { AddressLine1 = "Address", Municipality = "City", PostalCode = "Zip", Country = GeocodeAddin.Properties.Resources.EmptyField_Text };
                var columns = new Columns();
                foreach (var name in names)
                {
                    columns.Add(new Column(name, MIDbType.String, 40));
                }
                var rows = new[]
                {
                    new object[] { "Office", "1 Main St", "Springfield", "01101" },
                    new object[] { "Depot", "20 Mill Rd", "Troy", "12180" },
                    new object[] { "Unknown", "", "", "" }
                };
                var taskParams = new GeocodingTaskParams { CountryCode = "USA" };
                var requests = rows.Select(r => new GeocodeRequest(mapping, new Feature(columns, r), taskParams)).ToArray();
                var answers = client.Geocode(new GeocodeServerInfo(IntPtr.Zero, "http://127.0.0.1:18591/geocoder", null, null, 60, 60, 60, true),
                    requests, new GeocodeConstriants { MustMatchCountry = true, MaxCandidates = 2 }).ToList();

                Assert.Equal(3, service.Addresses);
                Assert.Equal(new[] { "0", "1" }, answers.Select(a => a.InputKeyValue));
                Assert.Equal("1 MAIN ST", answers[0].AddressLine1);
                Assert.Equal("TROY 12180", answers[1].AdditionalFields["formattedLocationAddress"]);
                Assert.NotEqual(answers[0].X, answers[1].X);
            }
        }

        // 003: the drive-time client the add-in makes for a spatial server (its account, driving
        // database and travel-boundary address) asks the local server for a ten-minute region
        // around a point, as the regions task does for each row.
        [Fact]
        public void AsksTheSpatialServerForARegion()
        {
            using (var spatial = new SpatialServer.SpatialServer("http://127.0.0.1:18593/", "ann", "pw", new Dictionary<string, string> { ["US_DRIVE"] = "Driving" }))
            {
                var server = new DriveTimeServer
                {
                    ServiceType = ServiceType.SpatialServer,
                    Description = "local",
                    ServerName = "127.0.0.1",
                    Port = "18593",
                    UserId = "ann",
                    Password = "pw",
                    DrivingDb = "US_DRIVE",
                    ServiceUrl = "http://127.0.0.1:18593/rest/Spatial/erm/databases/{0}.json?q=travelBoundary"
                };
                var apiParam = new DriveTimeByTimeApiParam { DefaultAmbientSpeed = 60, AmbientSpeedUnit = SpeedUnit.KilometersPerHour };
                apiParam.Cost.Add(10);
                var input = new DriveTimeTaskInput { Service = new DriveTimeViewModel(null).GetService(server), ApiParam = apiParam };

                var region = input.Service.GetTravelBoundary(input.ApiParam, new Point(-73.9, 40.7)).Single();

                Assert.Equal(10, region._Cost);
                Assert.NotNull(region.Geometry);
                Assert.Equal("US_DRIVE", input.Service.DrivingDatabase);
            }
        }

        // 018: the bar's ground length snaps to a 1, 2, 2.5, 5 or 10 step of its power of ten, and
        // lengths convert between the bar's units.
        [Fact]
        public void ScaleBarLengthsSnapToRoundStepsAndConvert()
        {
            Assert.Equal(5000, TeltaTroProAddInUtilities.CalculateOptimizedScale(3700));
            Assert.Equal(2.5, TeltaTroProAddInUtilities.CalculateOptimizedScale(3.218688), 10);
            Assert.Equal(1, TeltaTroProAddInUtilities.CalculateOptimizedScale(1.2), 10);
            Assert.Equal(0, TeltaTroProAddInUtilities.CalculateOptimizedScale(0));
            Assert.Equal(5.08, TeltaTroProAddInUtilities.ConvertUnits(2, "cm", "in"), 10);
        }
    }
}
