using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of a of type PieTheme
	/// </summary>
	public class PieThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public PieThemeNodeHelper():base()
		{
			// Tooltip and removal prompt come from localized resources keyed by theme type.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.PieTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.PieTheme");
			Image = 8;
		}

		/// <summary>
		/// Gets the PieTheme name.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the PieTheme or null if the object is not a ObjectThemeLayer.</returns>
		public override string GetName(object obj)
		{
			// The test is on ObjectThemeLayer, not a pie type, so any ObjectThemeLayer passed here
			// is named.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				return (obj as TeltaTro.Mapping.ObjectThemeLayer).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the pie theme.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Any ObjectThemeLayer is renamed, whatever kind of chart it holds.
			if (obj != null && obj is TeltaTro.Mapping.ObjectThemeLayer)
				(obj as TeltaTro.Mapping.ObjectThemeLayer).Name = name;
		}
	}
}
