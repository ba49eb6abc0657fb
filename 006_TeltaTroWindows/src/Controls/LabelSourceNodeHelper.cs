/*
 * Provides tree node helpers for label sources, label modifiers and label themes. Each helper is
 * set up with a localized tooltip, a localized removal prompt and an image index from
 * LayerControl. The source and modifier helpers read and write Name only on the matching object
 * type. The source helper also builds a tooltip for each object from its table's description and
 * falls back to the generic tooltip. The theme helper keeps the modifier helper's naming and
 * changes only its strings.
 */
using System;
using System.Windows.Forms;
 
namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Helper for the TeltaTro LabelSource class.
	/// </summary>
	public class LabelSourceNodeHelper : LayerNodeHelper
	{
		public LabelSourceNodeHelper() : base()
		{
			ToolTipText  = GetResources().GetString("LayerControl.LabelSource.ToolTip");
			RemovalPrompt= GetResources().GetString("LayerControl.ConfirmRemove.Message.LabelSource");
			Image = (int)LayerControl.LayerControlImage.LabelSourceImageNumber;
			ExpandChildren = false;
		}

		#region LayerNodeHelper methods

		public override string GetName(object obj)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelSource)
				return ((TeltaTro.Mapping.LabelSource)obj).Name;
			else
				return null;
		}

		public override string GetToolTipText(object obj)
		{
			string objToolTip = null;

			TeltaTro.Mapping.LabelSource ls = obj as TeltaTro.Mapping.LabelSource;
			// Each link from source to table description is checked, and a missing link leaves the
			// generic tooltip in place.
			if(ls != null && ls.Table != null && ls.Table.TableInfo != null && ls.Table.TableInfo.Description != null)
			{
				// If the resource string is missing or the description cannot fill its format, the
				// exception is swallowed and objToolTip stays null.
				try
				{
					// try to specializd tt text
					objToolTip = String.Format(GetResources().GetString("LayerControl.LabelSource.ToolTip.Specific"), ls.Table.TableInfo.Description);
				}
				catch(System.ArgumentNullException)
				{}
				catch(System.FormatException)
				{}
			}

			if(objToolTip!=null)
				return objToolTip;
			else
				return base.ToolTipText;
		}


		public override void SetName(object obj, string name)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelSource)
				((TeltaTro.Mapping.LabelSource)obj).Name = name;
		}

		#endregion
	}

	/// <summary>
	/// Helper for the TeltaTro LabelModifier class.
	/// </summary>
	public class LabelModifierNodeHelper : LayerNodeHelper
	{
		public LabelModifierNodeHelper() : base()
		{
			ToolTipText  = GetResources().GetString("LayerControl.LabelModifier.ToolTip.Generic");
			RemovalPrompt= GetResources().GetString("LayerControl.ConfirmRemove.Message.LabelModifier.Generic");
			Image = (int)LayerControl.LayerControlImage.LabelModifierImageNumber;
		}

		#region LayerNodeHelper methods

		public override string GetName(object obj)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelModifier)
				return ((TeltaTro.Mapping.LabelModifier)obj).Name;
			else
				return null;
		}

		
		public override void SetName(object obj, string name)
		{
			if(obj!=null && obj is TeltaTro.Mapping.LabelModifier)
				((TeltaTro.Mapping.LabelModifier)obj).Name = name;
		}

		#endregion
	}


	public class LabelThemeNodeHelper : LabelModifierNodeHelper
	{
		/// <summary>
		/// Runs after the LabelModifierNodeHelper constructor, so these strings replace the generic
		/// ones; the image index stays the same.
		/// </summary>
		public LabelThemeNodeHelper() : base()
		{
			ToolTipText  = GetResources().GetString("LayerControl.LabelModifier.ToolTip");
			RemovalPrompt= GetResources().GetString("LayerControl.ConfirmRemove.Message.LabelModifier");

			Image = (int)LayerControl.LayerControlImage.LabelModifierImageNumber;
		}
	}
}
