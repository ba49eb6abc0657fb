using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of a of type BarTheme
	/// </summary>
	[CLSCompliant(false)]
	public class BarThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public BarThemeNodeHelper():base()
		{
			// Tooltip and removal prompt are read from localized resources when the helper is
			// built.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.BarTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.BarTheme");
			Image = 9;
		}

		/// <summary>
		/// Gets the name of the BarTheme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the BarTheme or null if the object is not a ObjectThemeLayer.</returns>
		public override string GetName(object obj)
		{
			// The test is on ObjectThemeLayer, so any such layer is named, not only bar themes.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				return (obj as TeltaTro.Mapping.ObjectThemeLayer).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the BarTheme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Any ObjectThemeLayer is renamed; other objects are left unchanged.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				(obj as TeltaTro.Mapping.ObjectThemeLayer).Name = name;
		}
	}
}
