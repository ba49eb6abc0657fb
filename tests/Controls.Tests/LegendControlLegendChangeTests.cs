using System.Drawing;
using System.Windows.Forms;
using Desktop.Tests;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The legend control and the legend adornment control of part 025 when their map or legend changes, over maps
	/// of the engine session built behind its licence check, on a thread of its own.
	/// </summary>
	public class LegendControlLegendChangeTests
	{
		// A map's first legend is named Legend1.
		[Fact]
		public void LegendControl_WaitingForItsLegend_TakesItFromTheMapItIsOnNow()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				Map first = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				Map second = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				LegendControl control = new LegendControl("Legend1");
				control.Map = first;
				control.Map = second;

				first.Legends.CreateLegend(new Size(100, 100));
				Assert.Null(control.Legend);

				Legend legend = second.Legends.CreateLegend(new Size(100, 100));
				Assert.Same(legend, control.Legend);
				control.Dispose();
			});
		}

		[Fact]
		public void LegendControl_ClosedWhileWaitingForItsLegend_LeavesTheMapsNextLegendAlone()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				LegendControl control = new LegendControl("Legend1");
				control.Map = map;
				control.Dispose();

				Legend legend = map.Legends.CreateLegend(new Size(100, 100));
				Assert.Same(legend, map.Legends["Legend1"]);
				Assert.Null(control.Legend);
			});
		}

		[Fact]
		public void LegendAdornmentControl_GivenAnotherLegend_MovesWithThatLegend()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				Legend first = map.Legends.CreateLegend(new Size(100, 100));
				Legend second = map.Legends.CreateLegend(new Size(100, 100));
				LegendAdornmentControl control = new LegendAdornmentControl(first, map);
				control.Adornment = second;

				second.Location = new Point(40, 30);
				Assert.Equal(new Point(40, 30), control.Location);
				first.Location = new Point(5, 5);
				Assert.Equal(new Point(40, 30), control.Location);
				control.Dispose();
			});
		}
	}
}
