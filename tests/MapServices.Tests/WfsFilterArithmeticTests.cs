using System.IO;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Wfs.Server;
using Xunit;
using WfsQuery = TeltaTro.Wfs.Client.Query;

namespace MapServices.Tests
{
    /// <summary>
    /// The WFS server (038) reads a GetFeature filter that computes with a property; the property names carry no
    /// prefix and take the queried type's namespace.
    /// </summary>
    public class WfsFilterArithmeticTests
    {
        [Fact]
        public void AnUnprefixedPropertyInAnAdditionBecomesAColumnOfTheWhereClause()
        {
            const string request =
                "<wfs:GetFeature service='WFS' version='1.0.0' xmlns:wfs='http://www.opengis.net/wfs'" +
                " xmlns:ogc='http://www.opengis.net/ogc' xmlns:sample='http://127.0.0.1/sample'>" +
                "<wfs:Query typeName='sample:roads'><ogc:Filter>" +
                "<ogc:PropertyIsGreaterThan><ogc:Add><ogc:PropertyName>lanes</ogc:PropertyName><ogc:Literal>1</ogc:Literal></ogc:Add>" +
                "<ogc:Literal>2</ogc:Literal></ogc:PropertyIsGreaterThan>" +
                "</ogc:Filter></wfs:Query></wfs:GetFeature>";
            Configuration settings;
            using (var reader = XmlReader.Create(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "web", "038", "wfs-config.xml")))
                settings = ConfigurationReader.ReadConfiguration(reader);
            var getFeature = GetFeatureReader.Read(XmlReader.Create(new StringReader(request)));

            var columns = new Columns();
            columns.Add(new Column("Lanes", MIDbType.Int));
            string where = new HttpHandler(settings).CreateWhereClause(((WfsQuery)getFeature.Queries[0]).Filter, columns, new Parameters(),
                (WfsTable)settings.Tables["roads"]);

            Assert.Equal("((\"lanes\" + 1) > 2)", where);
        }
    }
}
