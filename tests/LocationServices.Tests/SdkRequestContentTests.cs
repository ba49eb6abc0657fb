using System;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws;
using com.teltatro.miaware.clientsdk.services.webfeature;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;

namespace LocationServices.Tests
{
    public class SdkRequestContentTests
    {
        [Fact]
        public void ASqlServerConnectionUrlNamesItsDatabase()
        {
            ContentManager manager = new ContentManagerWS(new Uri("http://127.0.0.1/"), "demo", "demo");
            IDataBaseConnection connection = manager.NewDataBaseConnection("c1", "roads", "db1", "1433", null, "u", "p", null, DataBaseTypeConnection.SQLSERVER);

            Assert.Equal("jdbc:microsoft:sqlserver://db1:1433;DatabaseName=roads", connection.Url);
        }

        [Fact]
        public void AQueryAsksForItsColumnsOnly()
        {
            GetFeatureRequest request = new GetFeatureRequest(new[] { new Query("Roads", new[] { "Name", "Lanes" }) }, 10);

            GetFeatureType sent = ((GetFeatureRequestType)request.toXLS()._RequestParameters).GetFeature;

            Assert.Equal(new[] { "Name", "Lanes" }, sent.Query[0].PropertyName);
        }
    }
}
