#region Using directives

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using TeltaTro.CoreTypes;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Dialogs;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command for adding a new Grid Layer based on a graticule table to the map.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
	public sealed class MapGridLayerCommand : MapCommandBase
	{
		/// <summary>
		/// Static shared instance
		/// </summary>
		public static readonly MapGridLayerCommand Instance = new MapGridLayerCommand();

		MapGridLayerCommand() : base(false)
		{
		}

		/// <summary>
		/// Execute the command
		/// </summary>
		public override void Execute()
		{
			if (ActiveMapView != null)
			{
				// get the current map
				Map map = ActiveMapView.MapControl.Map;

				// create a new graticule layer
				GraticuleLayer graticuleLayer = new GraticuleLayer(
					CommandUtilities.Resources.GetString("GraticuleCommand.DefaultName"), null);

				// draw the major lines of the graticule layer
				graticuleLayer.DrawMajorLines = true;

				// draw the major labels of the graticule layer
				graticuleLayer.DrawMajorLabels = true;

				// do not draw the minor labels
				graticuleLayer.DrawMinorLabels = false;

				// do not draw the minor lines
				graticuleLayer.DrawMinorLines = false;

				// set the layer's range
				graticuleLayer.GridExtent = new GridExtents(-180,180,90,-90);

				// set the major grid line spacing type to degrees
				graticuleLayer.MajorGridLineSpacingType = GraticuleLayer.LINE_SPACING_TYPE_DEGREES;

				// set the value of the major layout parameters
				graticuleLayer.MajorGridLineSpacingValue = 15;

				// set the minor grid line spacing type to degrees
				graticuleLayer.MinorGridLineSpacingType = GraticuleLayer.LINE_SPACING_TYPE_DEGREES;

				// set the value of the minor layout parameters
				graticuleLayer.MinorGridLineSpacingValue = 5;

				// Add the graticule layer to the map
				map.Layers.Add(graticuleLayer);
			}
		}
	}
}
