using System;
using System.Reflection;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;

namespace LocationServices.Tests
{
    public class CmcConnectionTests
    {
        // The add and update data source requests send a connection through this conversion.
        static CMCConnectionType Convert(IConnection connection)
        {
            MethodInfo convert = typeof(ContentManagerWS).Assembly.GetType("com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers.CMCWSUtils")
                .GetMethod("ConvertToCMCConnection", BindingFlags.NonPublic | BindingFlags.Static);
            return (CMCConnectionType)convert.Invoke(null, new object[] { connection });
        }

        [Fact]
        public void AFileConnectionIsSentWithItsOwnFileType()
        {
            ContentManager manager = new ContentManagerWS(new Uri("http://127.0.0.1/"), "demo", "demo");
            IFileConnection csv = manager.NewFileConnection("c1", "file:/data/roads.csv", null, FileTypeConnection.CSV);

            Assert.Equal(FileTypeEnumType.CSV, ((FileConnectionType)Convert(csv)).fileType);
        }
    }
}
