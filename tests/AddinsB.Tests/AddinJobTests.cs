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
        // 035: the panel's Geocode button geocodes through the panel's view model, whose geocoding
        // utility needs the engine session for its output coordinate system, so on the stand-in
        // engine the panel stops at the licence check before anything is sent. Below that stop,
        // the batch it sends for the rows: each row becomes a request of the mapped columns, and
        // the geocoding client the add-in finds by its service name gets a point for each of the
        // two addresses and no candidate for the empty one.
        [Fact]
        public void GeocodesTwoRowsAndNothingForAnEmptyAddress()
        {
            using (var service = new GeocodeServer.GeocodeServer("http://127.0.0.1:18591/geocoder/", new[] { "USA" }))
            {
                var stop = Assert.Throws<TypeInitializationException>(() => new GeocodeAddin.ViewModel.GeoCodeControlViewModel(null));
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

        // 003: the panel's Process button makes the regions task's input from the panel's fields
        // (name column, output table, zones by time) and hands the task to the host. Under Mono the
        // task is not built: its task commands name System.AddIn.Contract, which Mono lacks. Below
        // that stop, the drive-time client of the input (the spatial server's account and driving
        // database) gets a region for each used zone around a point, as the task asks for each row.
        [Fact]
        public void ProcessMakesTheTaskInputOfThePanelsFields()
        {
            using (new SpatialServer.SpatialServer("http://127.0.0.1:18593/", "ann", "pw", new Dictionary<string, string> { ["US_DRIVE"] = "Driving" }))
            {
                DriveTimeViewModel.SelectedServer = new DriveTimeServer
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
                var panel = new DriveTimeViewModel(null) { UniqueId1 = "Name", OutputTablePath = "/data/StoreRegions.tab" };
                panel.Zones[0].Cost = 5;
                panel.Zones[2].Cost = 10;

                var input = panel.CreateTaskInput();

                Assert.Equal("/data/StoreRegions.tab", input.OutputTablePath);
                Assert.False(input.Append);
                Assert.Equal("Driving_Time_Abbr", input.DriveTimeType);
                Assert.Equal(TimeUnit.Minute, Assert.IsType<DriveTimeByTimeApiParam>(input.ApiParam).TimeUnit);
                Assert.Equal(2, input.ApiParam.Styles.Count);
                var regions = input.Service.GetTravelBoundary(input.ApiParam, new Point(-73.9, 40.7)).ToList();
                Assert.Equal(new double?[] { 5, 10 }, regions.Select(r => r._Cost));
                Assert.All(regions, r => Assert.NotNull(r.Geometry));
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
