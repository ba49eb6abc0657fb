using System.Collections.Specialized;
using TeltaTro.Web.UI.WebControls;
using Xunit;

namespace MapServices.Tests
{
    public class LayerControlPostBackTests
    {
        // 017: a postback that reaches a layer control no render of this application filled (after a
        // restart, or on another server) reports no change instead of failing.
        [Fact]
        public void PostBackWithoutAnEarlierRenderReportsNoChange()
        {
            var control = new LayerControl { ID = "LayersNotRendered", MapID = "Map1" };
            var values = new NameValueCollection { { "LayersNotRendered_TreeStateData", "" } };
            Assert.False(((System.Web.UI.IPostBackDataHandler)control).LoadPostData("LayersNotRendered", values));
        }
    }
}
