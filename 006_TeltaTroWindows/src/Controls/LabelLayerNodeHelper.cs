/*
 * Gives the layer tree what it needs to show a label layer. The constructor loads a localized
 * tooltip and removal prompt, sets the label layer image and turns off ExpandChildren. Names are
 * read and written only on LabelLayer objects; any other object yields a null name or is left
 * unchanged.
 */
using System;
using System.Windows.Forms;
 
namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for the TeltaTro LabelLayer object.
	/// </summary>
	public class LabelLayerNodeHelper : LayerNodeHelper
	{
		public LabelLayerNodeHelper() : base()
		{
			ToolTipText  = GetResources().GetString("LayerControl.LabelLayer.ToolTip");
			RemovalPrompt= GetResources().GetString("LayerControl.ConfirmRemove.Message.LabelLayer");
			Image = (int)LayerControl.LayerControlImage.LabelLayerImageNumber; 
			ExpandChildren = false;
		}

		#region LayerNodeHelper methods

		public override string GetName(object obj)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelLayer)
				return ((TeltaTro.Mapping.LabelLayer)obj).Name;
			else
				return null;
		}


		public override void SetName(object obj, string name)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelLayer)
				((TeltaTro.Mapping.LabelLayer)obj).Name = name;
		}


		public override bool IsRemovalConfirmed(Object obj)
		{
			// Asks for confirmation only when prompting is enabled and the layer is null or has
			// sources; a layer with zero sources is removed without asking.
			if (ConfirmRemoval)
				return !(obj != null && ((TeltaTro.Mapping.LabelLayer)obj).Sources.Count == 0);
			else
				return false;
		}
		#endregion
	}
}
