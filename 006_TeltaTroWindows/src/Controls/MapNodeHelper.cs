namespace TeltaTro.Windows.Controls
{
	using System.Data;
	using TeltaTro.Mapping;
	using TeltaTro.Data;
	
	/// <summary>
	/// MapNodeHelper is a Helper class for Maps added to a LayerControl treeview. 
	/// </summary>
	/// <remarks>
	/// MapNodeHelper implements support for naming, setting of tooltip text, prompting 
	/// for removal and selects the proper icon image for displaying Map objects.
	/// </remarks>
	public class MapNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Standard constructor for a MapNodeHelper. 
		/// </summary>
		public MapNodeHelper() : base()
		{
			// Tooltip and removal prompt come from localized resources, so the text follows the UI
			// culture rather than being fixed here.
			ToolTipText =  GetResources().GetString("LayerControl.Map.ToolTip");
			RemovalPrompt =  GetResources().GetString("LayerControl.ConfirmRemove.Message.Map");				
			// Image index 0 in the layer tree's image list is the map icon; map layers use 1 and
			// group layers 2.
			Image = 0;
		}
		/// <summary>
		/// Returns the name of a Map object.
		/// </summary>
		/// <remarks>
		/// Returns the name of a Map object.
		/// </remarks>
		/// <param name="obj">The object to test for name.</param>
		/// <returns>the name of the object.</returns>
		public override string GetName(object obj)
		{
			// Any non-Map object gets a null name, so this helper never names layers or other node
			// types.
			if (obj != null && obj is Map)
			{
				return ((Map)obj).Name;
			}
			return null;
		}
		/// <summary>
		/// Sets the name of an object.
		/// </summary>
		/// <remarks>
		/// Sets the name of an object.
		/// </remarks>
		/// <param name="obj">The object to set the name of.</param>
		/// <param name="name">The name to set on the object.</param>
		public override void SetName(object obj, string name)
		{
			// Objects that are not a Map are ignored silently rather than raising an error.
			if (obj != null && obj is Map)
			{
				((Map)obj).Name = name;			
			}
			return;
		}		
	}
}
