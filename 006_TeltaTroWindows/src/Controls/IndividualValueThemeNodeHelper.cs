using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for LayerNode objects of type IndividualValueTheme
	/// </summary>
	[CLSCompliant(false)]
	public class IndividualValueThemeNodeHelper : LayerNodeHelper
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public IndividualValueThemeNodeHelper():base()
		{
			// The resource keys say IndividualTheme, not IndividualValueTheme, and must match the
			// resource table exactly.
			ToolTipText = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.IndividualTheme.ToolTip");
			RemovalPrompt = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.ConfirmRemove.Message.IndividualTheme");
			// Image list index for individual value theme nodes.
			Image = 7;
		}

		/// <summary>
		/// Gets the name of the IndividualValueTheme
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The name of the IndividualValueTheme or null if the object is not a <code>IndividualValueTheme</code>.</returns>
		public override string GetName(object obj)
		{
			// Anything not an IndividualValueTheme, including null, yields null rather than
			// throwing.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.IndividualValueTheme)
				return (obj as TeltaTro.Mapping.Thematics.IndividualValueTheme).Name;
			return null;
		}

		/// <summary>
		/// Sets the name of the IndividualValueTheme
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="name">The name.</param>
		public override void SetName(object obj, string name)
		{
			// Renaming only takes effect on an IndividualValueTheme; other objects are ignored.
			if (obj != null && obj is TeltaTro.Mapping.Thematics.IndividualValueTheme)
				(obj as TeltaTro.Mapping.Thematics.IndividualValueTheme).Name = name;
		}
	}
}
