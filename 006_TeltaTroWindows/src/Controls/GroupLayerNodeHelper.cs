namespace TeltaTro.Windows.Controls
{
	using System.Data;
	using TeltaTro.Mapping;

	/// <summary>
	/// GroupLayerNodeHelper is a Help class for IMapLayers added to a LayerControl treeview.	
	/// </summary>
	/// <remarks>
	/// GroupLayerNodeHelper implements support for naming, setting of tooltip text and prompting 
	/// for removal when layers are contained in the group for GroupLayers added to the LayerControl.
	/// </remarks>
	public class GroupLayerNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Standard constructor for a GroupLayerNodeHelper.
		/// </summary>
		public GroupLayerNodeHelper() : base()
		{
			ToolTipText =  GetResources().GetString("LayerControl.GroupLayer.ToolTip");
			RemovalPrompt = GetResources().GetString("LayerControl.ConfirmRemove.Message.GroupLayer");
			// Image index 2 is the group icon. Children are expanded because a group's member
			// layers are the nodes of interest.
			Image = 2;
			ExpandChildren = true;
		}

		/// <summary>
		/// Returns the name of a MapLayer object.
		/// </summary>
		/// <remarks>
		/// Returns the name of a IMapLayer object.
		/// </remarks>
		/// <param name="obj">The object to test for name.</param>
		/// <returns>the name of the object.</returns>
		public override string GetName(object obj)
		{
			if (obj != null && obj is GroupLayer)
			{
				return ((GroupLayer)obj).Name;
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
			if (obj != null && obj is GroupLayer)
			{
				((GroupLayer)obj).Name = name;
			}
		}
		
		/// <summary>
		/// Determines whether removal confirm is needed for the object.
		/// </summary>
		/// <remarks>
		/// Group layers that contain layers should be confirmed before allowing removal, but
		/// empty group layers should not require confirmation.
		/// </remarks>
		/// <param name="obj">The object to test for removal confirmation.</param>
		/// <returns>
		///		TRUE if removal is to be confirmed, FALSE otherwise.
		///	</returns>
		public override bool IsRemovalConfirmed(object obj)
		{
			//Are we supposed to confirm removal?
			if (!ConfirmRemoval)
			{
				// When confirmation is turned off for this type, nothing is confirmed, whether or
				// not the group has layers.
				return(false);
			}
			// Confirmation is the default; only an empty group skips it.
			bool okFlag = true;

			//Does object's asscoicated Layer have Layers Objects added
			GroupLayer layer = (GroupLayer)obj;
			// The direct cast throws InvalidCastException for anything that is not a GroupLayer.
			// Only a null obj gets past the check and keeps confirmation on.
			if (layer != null && layer.Count == 0)
			{
				okFlag = false;
			}
			return(okFlag);
		}
	
	}
}
