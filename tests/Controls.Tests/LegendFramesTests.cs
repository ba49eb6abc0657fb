using System;
using System.Collections;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Styles;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The frames of a legend (part 025), over a map of the engine session built behind its licence check.
	/// </summary>
	public class LegendFramesTests
	{
		private static LegendFrame Frame(string alias)
		{
			return LegendFrameFactory.CreateCustomLegendFrame(alias, alias, new[] { new CustomLegendFrameRow(new CompositeStyle(), "Roads") });
		}

		[Fact]
		public void ReplacingAFrameWithOneWhoseAliasIsTaken_LeavesTheOldFrameWorking()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				Legend legend = map.Legends.CreateLegend(new Size(100, 100));
				LegendFrame first = Frame("first");
				legend.Frames.Append(first);
				legend.Frames.Append(Frame("second"));

				Assert.Throws<ArgumentException>(() => ((IList)legend.Frames)[0] = Frame("second"));
				Assert.Same(first, legend.Frames[0]);
				first.SubTitle = "Towns";
			});
		}
	}
}
