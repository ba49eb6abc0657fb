using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of type FeatureStyleModifier.
	/// </summary>
	[CLSCompliant(false)]
	public class FeatureStyleModifierNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public FeatureStyleModifierNodeHelper():base()
		{
			// The cast assumes GetResources returns an TeltaTro.L10N.Resources; any other type
			// throws InvalidCastException here.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.FeatureStyleModifier.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.FeatureStyleModifier");
			// Index into the layer tree's image list; changing it changes the icon shown for this
			// node type.
			Image = 17;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the feature style modifier or null if the object is not a <code>FeatureStyleModifier</code>.</returns>
		public override string GetName(object obj)
		{
			// The is test already rejects null, so anything not a FeatureStyleModifier gets a null
			// name.
			if (obj != null && obj is TeltaTro.Mapping.FeatureStyleModifier)
				return (obj as TeltaTro.Mapping.FeatureStyleModifier).Name;

			return null;
		}

		/// <summary>
		/// Sets the name of the feature style modifier.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Objects of any other type are ignored, so a rename on them does nothing.
			if (obj != null && obj is TeltaTro.Mapping.FeatureStyleModifier)
				(obj as TeltaTro.Mapping.FeatureStyleModifier).Name = name;
		}
	}
}
