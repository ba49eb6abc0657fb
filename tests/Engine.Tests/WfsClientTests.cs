using System.Collections;
using System.ComponentModel;
using System.Linq;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Wfs.Client;
using WfsServer;
using Xunit;

namespace Engine.Tests
{
    public class WfsClientTests
    {
        // Towns is a table without geometry: reading a geometry column's coordinate system needs the session.
        static LocalWfsServer NewServer()
        {
            FeatureTypeData roads = new FeatureTypeData("roads", "kind");
            roads.Features.Add(new object[] { 1.5, 2.5, "street" });
            return new LocalWfsServer(roads, new FeatureTypeData("towns", "name", "population") { Spatial = false });
        }

        [Fact]
        public void GetCapabilitiesListsTheServersFeatureTypes()
        {
            using (LocalWfsServer server = NewServer())
            {
                WfsCapabilities caps = WfsClient.GetCapabilities(RequestMethod.GET, server.Url, "1.0.0");
                string[] names = caps.FeatureTypeList.FeatureTypes.Cast<FeatureType>().Select(t => t.Name).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "app:roads", "app:towns" }, names);
                Assert.Equal("1.0.0", caps.Version);
                Assert.Contains("request=GetCapabilities", server.LastRequest);
            }
        }

        // Version 2.0.0 answers in the OWS/FES form, which the 2.0 reader reads.
        [Fact]
        public void GetCapabilities20ReadsTheOwsSectionsAndFeatureTypes()
        {
            using (LocalWfsServer server = NewServer())
            {
                WfsCapabilities caps = WfsClient.GetCapabilities(RequestMethod.GET, server.Url, "2.0.0");
                Assert.Equal("2.0.0", caps.Version);
                Assert.Equal("WFS", caps.ServiceIdentification.ServiceType);
                Assert.Equal(new[] { "GetCapabilities", "DescribeFeatureType", "GetFeature" },
                    caps.OperationsMetadata.Operations.Select(o => o.OperationName).ToArray());
                FeatureType roads = caps.FeatureTypeList.FeatureTypes.Cast<FeatureType>().Single(t => t.Name == "app:roads");
                Assert.Equal("urn:ogc:def:crs:EPSG::4326", roads.DefaultCRS);
                Assert.True(caps.FilterCapabilities.SpatialCapabilities.SpatialOperators.BBox);
            }
        }

        // The columns come from the server's schema of the asked type, in either version's GML.
        [Fact]
        public void DescribeFeatureTypeInColumnsReadsTheColumnsOfTheAskedTypes()
        {
            using (LocalWfsServer server = NewServer())
            {
                foreach (string version in new[] { "1.0.0", "2.0.0" })
                {
                    Hashtable table = WfsClient.DescribeFeatureTypeInColumns(server.Url, new ArrayList { "app:towns" }, version);
                    Assert.Equal(new[] { "app:towns" }, table.Keys.Cast<string>().ToArray());
                    Column[] columns = ((Columns)table["app:towns"]).Cast<Column>().ToArray();
                    Assert.Equal(new[] { "name", "population" }, columns.Select(c => c.Alias).ToArray());
                    Assert.All(columns, c => Assert.Equal(MIDbType.String, c.DataType));
                    Assert.Contains("version=" + version + "&request=DescribeFeatureType&typename=app:towns", server.LastRequest);
                }
            }
        }

        // A type the server does not hold: the server's exception report reaches the caller as the exception.
        [Fact]
        public void DescribeFeatureTypeOfAnUnknownTypeThrowsTheServersReport()
        {
            using (LocalWfsServer server = NewServer())
            {
                ServiceExceptionReport report = Assert.Throws<ServiceExceptionReport>(
                    () => WfsClient.DescribeFeatureType(server.Url, new ArrayList { "app:rivers" }));
                Assert.Contains("unknown feature type app:rivers", report.Message);
            }
        }

        // The features come back in the engine's own GML; building their columns needs the feature's coordinate
        // system from the session, so the job stops at the licence check.
        [Fact]
        public void GetFeatureStopsAtTheSessionWhenReadingTheFeatures()
        {
            using (LocalWfsServer server = NewServer())
            {
                Assert.Throws<LicenseException>(() => WfsClient.GetFeature(server.Url, new ArrayList { "app:roads" },
                    new DRect(0, 0, 10, 10), null, null, 0));
                Assert.Contains("request=getfeature", server.LastRequest.ToLowerInvariant());
                Assert.Contains("typename=app:roads", server.LastRequest.ToLowerInvariant());
            }
        }
    }
}
