namespace TeltaTro.Windows.Controls
{
	using System.Data;
	using TeltaTro.Mapping;
	
	/// <summary>
	/// GraticuleLayerNodeHelper is a Help class for IMapLayers added to a LayerControl treeview.	
	/// </summary>
	/// <remarks>
	/// GraticuleLayerNodeHelper implements support for tooltip text.
	/// </remarks>
	public class GraticuleLayerNodeHelper : MapLayerNodeHelper
	{
		/// <summary>
		/// Standard constructor for a GraticuleLayerNodeHelper.
		/// </summary>
		public GraticuleLayerNodeHelper() : base()
		{
			// Inherits naming, tooltip building and removal rules from MapLayerNodeHelper and
			// changes only the generic tooltip and icon.
			ToolTipText = GetResources().GetString("LayerControl.GraticuleLayer.ToolTip");
			// set the image number for this layer type
			Image = 18;
			
		}
	}
}
