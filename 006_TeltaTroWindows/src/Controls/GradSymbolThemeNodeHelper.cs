using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of a of type GradSymbolTheme
	/// </summary>
	[CLSCompliant(false)]
	public class GradSymbolThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public GradSymbolThemeNodeHelper():base()
		{
			// The resource keys use GradTheme, not GradSymbolTheme, and must match the table.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.GradTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.GradTheme");
			Image = 10;
		}

		/// <summary>
		/// Gets the name of the GradSymbolTheme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the GradSymbolTheme or null if the object is not a ObjectThemeLayer.</returns>
		public override string GetName(object obj)
		{
			// Any ObjectThemeLayer is named here; the test does not narrow it to graduated symbol
			// themes.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				return (obj as TeltaTro.Mapping.ObjectThemeLayer).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the GradSymbolTheme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Any ObjectThemeLayer passed in is renamed.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				(obj as TeltaTro.Mapping.ObjectThemeLayer).Name = name;
		}
	}
}
