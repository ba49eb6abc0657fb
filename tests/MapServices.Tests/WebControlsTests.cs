using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TeltaTro.Web.UI.WebControls;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The web controls (017) in a page, as web/Default.aspx holds them. The map control takes its map from the
    /// session when the page starts, and stops there at the licence check; the tools read the points that the
    /// browser posts back without it.
    /// </summary>
    public class WebControlsTests
    {
        private class MapPage : Page
        {
            protected override void FrameworkInitialize()
            {
                var form = new HtmlForm { ID = "MapForm" };
                Controls.Add(form);
                form.Controls.Add(new ZoomInToolControl { ID = "ZoomIn", MapID = "Map1" });
                form.Controls.Add(new PanToolControl { ID = "Pan", MapID = "Map1" });
                form.Controls.Add(new MapControl { ID = "Map1", MapAlias = "Map1", Width = 500, Height = 400 });
                form.Controls.Add(new LegendControl { ID = "Legend" });
                form.Controls.Add(new LayerControl { ID = "Layers", MapID = "Map1" });
            }
        }

        [Fact]
        public void AMapPageStopsAtTheLicenceCheck()
        {
            var context = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "Default.aspx", "", new StringWriter()));
            Exception e = Record.Exception(() => ((IHttpHandler)new MapPage()).ProcessRequest(context));
            while (e != null && !(e is LicenseException))
                e = e.InnerException;
            Assert.IsType<LicenseException>(e);
        }

        [Fact]
        public void ToolsReadThePostedPoints()
        {
            var tool = new PanMapTool();
            Assert.Equal(new[] { new Point(100, 100), new Point(130, 90) }, tool.ExtractPoints("2,100 100,130 90"));
            Assert.Empty(tool.ExtractPoints("0"));
            Assert.Throws<ArgumentOutOfRangeException>(() => tool.ExtractPoints("3,1 2,3 4"));
            Assert.Throws<ArgumentException>(() => tool.ExtractPoints("1,12"));
        }
    }
}
