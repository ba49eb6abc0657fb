using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of type RangedTheme
	/// </summary>
	[CLSCompliant(false)]
	public class RangedThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public RangedThemeNodeHelper():base()
		{
			// Both strings come from the localized resource table, so the keys must exist there
			// for each culture.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.RangedTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.RangedTheme");
			// Index into the layer tree's image list; ranged theme nodes share this icon.
			Image = 6;
		}

		/// <summary>
		/// Gets the ranged theme name.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the ranged theme or null if the object is not a <code>RangedTheme</code></returns>
		public override string GetName(object obj)
		{
			// Anything not a RangedTheme, including null, yields null rather than throwing.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.RangedTheme)
				return (obj as TeltaTro.Mapping.Thematics.RangedTheme).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the ranged theme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// A name set on an object of another type is dropped silently.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.RangedTheme)
				(obj as TeltaTro.Mapping.Thematics.RangedTheme).Name = name;
		}
	}
}
