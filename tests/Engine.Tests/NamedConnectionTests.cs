using System.Collections.Generic;
using TeltaTro.Data;
using Xunit;

namespace Engine.Tests
{
    public class NamedConnectionTests
    {
        // Connections that Equals calls equal (a WMS connection under another name, a file connection in
        // other letter case) are found in a hash set.
        [Fact]
        public void EqualConnectionsAreFoundInAHashSet()
        {
            NamedConnectionInfo wms = new NamedConnectionInfo("http://host/wms?request=GetCapabilities", "http://host/wms?request=GetMap") { Name = "Roads" };
            NamedConnectionInfo wmsRenamed = new NamedConnectionInfo("http://host/wms?request=GetCapabilities", "http://host/wms?request=GetMap") { Name = "Streets" };
            NamedConnectionInfo file = new NamedConnectionInfo("", ConnectionMethod.FilePath, @"C:\Data\World") { Name = "World" };
            NamedConnectionInfo fileOtherCase = new NamedConnectionInfo("", ConnectionMethod.FilePath, @"c:\data\WORLD") { Name = "world" };
            Assert.True(wms.Equals(wmsRenamed));
            Assert.True(file.Equals(fileOtherCase));

            HashSet<NamedConnectionInfo> set = new HashSet<NamedConnectionInfo> { wms, file };
            Assert.Contains(wmsRenamed, set);
            Assert.Contains(fileOtherCase, set);
        }
    }
}
