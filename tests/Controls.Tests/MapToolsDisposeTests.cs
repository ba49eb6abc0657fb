using System.Drawing;
using System.Windows.Forms;
using Desktop.Tests;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Tools;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The map tools of a map control (part 025) when they are disposed, over a map of the engine session built
	/// behind its licence check, on a thread of its own.
	/// </summary>
	public class MapToolsDisposeTests
	{
		[Fact]
		public void MapTools_DisposedTwice_StayDisposed()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				Form host = new Form();
				MapControl mapControl = new MapControl(map);
				mapControl.Dock = DockStyle.Fill;
				host.Controls.Add(mapControl);
				ControlsTests.WithShown(host, () =>
				{
					MapTools tools = mapControl.Tools;
					tools.Dispose();
					tools.Dispose();
					Assert.Empty(tools);
				});
			});
		}
	}
}
