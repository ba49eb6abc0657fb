using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Desktop.Tests;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The layer control's tree and property pages and the map tool strip buttons of part 006, over a map of the
	/// engine session built behind its licence check (the session always refuses it), on a thread of its own.
	/// </summary>
	public class LayerControlAndMapToolStripTests
	{
		/// <summary>Runs the steps on a new user-interface thread with the engine session built, then ends the session there.</summary>
		internal static void OnSessionThread(Action steps)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					BehindLicenceCheck.BuildSession();
					steps();
				}
				catch (Exception e)
				{
					failure = e;
				}
				finally
				{
					typeof(Session).GetMethod("Deactivate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new AggregateException(failure);
		}

		[Fact]
		public void OverrideStylePage_ClearedBySetupNull_IgnoresAClickOnItsRasterButton()
		{
			Form host = new Form();
			FeatureLayerOverrideStyleControl page = new FeatureLayerOverrideStyleControl();
			host.Controls.Add(page);
			ControlsTests.WithShown(host, () =>
			{
				// The layer control clears a page with Setup(null); the raster button stays on screen and
				// its handler, like the others, does nothing without a modifier.
				page.Setup(null);
				System.Windows.Forms.Button raster = ControlsTests.FindAll<System.Windows.Forms.Button>(page).Single(b => b.Name == "buttonRasterStyle");
				Assert.True(raster.Visible);
				raster.PerformClick();
				Application.DoEvents();
			});
		}

		[Fact]
		public void LayerControl_WithoutMapNode_InsertsAGroupAtTheClickedLayer_InTreeAndMapAlike()
		{
			OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				map.Layers.InsertGroup(0, "roads", "Roads");
				map.Layers.InsertGroup(1, "towns", "Towns");
				Form host = new Form();
				LayerControl layerControl = new LayerControl();
				layerControl.ShowMapNode = false;
				layerControl.Dock = DockStyle.Fill;
				host.Controls.Add(layerControl);
				ControlsTests.WithShown(host, () =>
				{
					layerControl.Map = map;
					Application.DoEvents();
					// The user clicks the second top-level layer, Towns, and inserts a group there.
					layerControl.SelectedObject = map.Layers[1];
					Application.DoEvents();
					Assert.Same(map.Layers[1], layerControl.SelectedObject);
					layerControl.GetMenuItem(LayerControl.LayerControlMenuItem.InsertGroupLayer).PerformClick();
					Application.DoEvents();

					// The new group stands above Towns in the map, and the tree shows the map's order.
					string[] inMap = map.Layers.Cast<IMapLayer>().Select(l => l.Alias).ToArray();
					Assert.Equal(3, inMap.Length);
					Assert.Equal(new[] { "Roads", "Towns" }, new[] { inMap[0], inMap[2] });
					System.Windows.Forms.TreeView tree = ControlsTests.FindAll<System.Windows.Forms.TreeView>(layerControl).Single();
					Assert.Equal(inMap, tree.Nodes.Cast<TreeNode>().Select(n => ((IMapLayer)n.Tag).Alias).ToArray());
				});
			});
		}

		[Fact]
		public void ToolStripButton_FindsTheFormsMapControl_AndFollowsItsLayersAndTool()
		{
			OnSessionThread(() =>
			{
				Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
				Form host = new Form();
				MapControl mapControl = new MapControl(map);
				mapControl.Dock = DockStyle.Fill;
				ToolStrip strip = new ToolStrip();
				host.Controls.Add(mapControl);
				host.Controls.Add(strip);
				ControlsTests.WithShown(host, () =>
				{
					LabelToolStripButton button = new LabelToolStripButton();
					strip.Items.Add(button);
					Assert.Same(mapControl, button.MapControl);
					// No layer yet: the tool has nothing to work on.
					Assert.False(button.Enabled);

					map.Layers.InsertGroup(0, "roads", "Roads");
					Assert.True(button.Enabled);
					mapControl.Tools.LeftButtonTool = button.Name;
					Assert.True(button.Checked);
				});
			});
		}
	}
}
