using System;
using System.Collections;
using System.ComponentModel;
using TeltaTro.Wfs.Client;
using WfsServer;
using Xunit;

namespace Engine.Tests
{
    public class WfsFilterPropertyNameTests
    {
        // A property name with no namespace is sent bare in the GetFeature filter; reading the answer then stops at
        // the licence check, as in WfsClientTests.
        [Fact]
        public void GetFeatureSendsAnUnqualifiedPropertyNameBare()
        {
            FeatureTypeData roads = new FeatureTypeData("roads", "kind");
            roads.Features.Add(new object[] { 1.5, 2.5, "street" });
            using (LocalWfsServer server = new LocalWfsServer(roads))
            {
                IFilter filter = new PropertyIsEqualTo(new PropertyName("", "kind"), new Literal("street"));
                Assert.Throws<LicenseException>(() => WfsClient.GetFeature(server.Url, new ArrayList { "app:roads" },
                    new ArrayList { filter }, null, null, 0));
                string request = Uri.UnescapeDataString(server.LastRequest);
                Assert.Contains("PropertyName>kind</", request);
                Assert.DoesNotContain(":kind<", request);
            }
        }
    }
}
