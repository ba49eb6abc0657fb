using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of type DotDensityTheme
	/// </summary>
	[CLSCompliant(false)]
	public class DotDensityThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DotDensityThemeNodeHelper():base()
		{
			// The cast assumes GetResources returns an TeltaTro.L10N.Resources; any other type
			// throws InvalidCastException.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.DotDensityTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.DotDensityTheme");
			// Image list index for dot density theme nodes; it must stay within the tree's image
			// list.
			Image = 11;
		}

		/// <summary>
		/// Gets the name of the dot density theme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the dot density theme or null if the object is not a <code>DotDensityTheme</code>.</returns>
		public override string GetName(object obj)
		{
			// Null and objects of other types both fall through to a null name.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.DotDensityTheme)
				return (obj as TeltaTro.Mapping.Thematics.DotDensityTheme).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the dot density theme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Renaming only takes effect on a DotDensityTheme; other objects are left unchanged.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.DotDensityTheme)
				(obj as TeltaTro.Mapping.Thematics.DotDensityTheme).Name = name;
		}
	}
}
