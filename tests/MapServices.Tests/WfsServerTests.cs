using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Wfs.Server;
using Xunit;
using WfsQuery = TeltaTro.Wfs.Client.Query;

namespace MapServices.Tests
{
    /// <summary>
    /// The WFS server (038) on its own site settings (web/wfs-config.xml). Every request first takes the session's
    /// WGS 84 coordinate system and stops there at the licence check; the GetFeature filter, read from the request,
    /// becomes the where clause of the table search for real.
    /// </summary>
    [Collection("Site domains")]
    public class WfsServerTests
    {
        private static Configuration Settings()
        {
            using (var reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "038", "wfs-config.xml")))
                return ConfigurationReader.ReadConfiguration(reader);
        }

        [Theory]
        [InlineData("SERVICE=WFS&VERSION=1.0.0&REQUEST=GetCapabilities")]
        public void EachRequestStopsAtTheLicenceCheck(string query)
        {
            using (var site = new SiteDomain("038"))
            {
                HandlerResult result = site.Get("TeltaTro.Wfs.Server.HttpHandler, TeltaTro.Wfs.Server", "http://127.0.0.1/wfs.ashx?" + query);
                Assert.True(result.Errors.Length == 1 && result.Errors[0] == typeof(LicenseException).FullName, result.Message);
            }
        }

        [Fact]
        public void AGetFeatureFilterBecomesTheWhereClause()
        {
            const string request =
                "<wfs:GetFeature service='WFS' version='1.0.0' outputFormat='GML3' xmlns:wfs='http://www.opengis.net/wfs'" +
                " xmlns:ogc='http://www.opengis.net/ogc' xmlns:sample='http://127.0.0.1/sample'>" +
                "<wfs:Query typeName='sample:roads'><ogc:Filter><ogc:And>" +
                "<ogc:PropertyIsEqualTo><ogc:PropertyName>sample:Name</ogc:PropertyName><ogc:Literal>O'Brien Road</ogc:Literal></ogc:PropertyIsEqualTo>" +
                "<ogc:PropertyIsGreaterThan><ogc:PropertyName>sample:lanes</ogc:PropertyName><ogc:Literal>2</ogc:Literal></ogc:PropertyIsGreaterThan>" +
                "</ogc:And></ogc:Filter></wfs:Query></wfs:GetFeature>";
            Configuration settings = Settings();
            var getFeature = GetFeatureReader.Read(XmlReader.Create(new StringReader(request)));
            Assert.Equal("GML3", getFeature.OutputFormat);

            var columns = new Columns();
            columns.Add(new Column("Name", MIDbType.Char));
            columns.Add(new Column("Lanes", MIDbType.Int));
            var parameters = new Parameters();
            string where = new HttpHandler(settings).CreateWhereClause(((WfsQuery)getFeature.Queries[0]).Filter, columns, parameters,
                (WfsTable)settings.Tables["roads"]);

            Assert.Equal("((\"Name\" = 'O''Brien Road') and (\"lanes\" > 2))", where);
        }
    }
}
