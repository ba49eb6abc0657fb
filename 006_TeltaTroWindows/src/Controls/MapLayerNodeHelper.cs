namespace TeltaTro.Windows.Controls
{
	using System;
	using System.Data;
	using TeltaTro.Mapping;
	using TeltaTro.Mapping.Legends;
	using System.Windows.Forms;
	using TeltaTro.Data;
	using TeltaTro.L10N;
	/// <summary>
	/// MapLayerNodeHelper is a Help class for IMapLayers added to a LayerControl treeview.	
	/// </summary>
	/// <remarks>
	/// MapLayerNodeHelper implements support for naming, setting of tooltip text, prompting 
	/// for removal and selects the proper icon image for displaying IMapLayers.
	/// </remarks>
	public class MapLayerNodeHelper : LayerNodeHelper
	{		
		/// <summary>
		/// Standard constructor for a MapLayerNodeHelper.
		/// </summary>
		public MapLayerNodeHelper() : base()
		{
			// set the Tool Tip for this type
			ToolTipText = GetResources().GetString("LayerControl.MapLayer.ToolTip");
			// set the removal prompt for this type
			RemovalPrompt = GetResources().GetString("LayerControl.ConfirmRemove.Message.Layer");
			// set the image number for this layer type
			Image = 1;
			//This setting has to do with automatically expanding child-nodes for objects
			// a MapLayer has no childnodes of interest so this is set to false
			ExpandChildren = false;
		}
		/// <summary>
		/// Returns the name of a MapLayer object.
		/// </summary>
		/// <remarks>
		/// Returns the name of a MapLayer object.
		/// </remarks>
		/// <param name="obj">The object to test for name.</param>
		/// <returns>the name of the object.</returns>
		public override string GetName(object obj)
		{
			if (obj != null && obj is IMapLayer)
			{
				// Covers every IMapLayer, including group and grid layers, unless a more specific
				// helper handles them.
				return ((IMapLayer)obj).Name;
			}
			return null;
			
		}
		/// <summary>
		/// Returns the tool tip text of a MapLayer object.
		/// </summary>
		/// <remarks>
		/// Returns the tool tip text of a MapLayer object.
		/// </remarks>
		/// <param name="obj">The object to test for tool tip text.</param>
		/// <returns>the tool tip text of the object.</returns>
		public override string GetToolTipText(object obj)
		{
			// Only feature layers with a table get a detailed tooltip; every other layer falls
			// back to the type's generic tooltip at the end.
			FeatureLayer layer = obj as FeatureLayer;
			if (layer != null && layer.Table != null)
			{
				try
				{
					TableInfo tableInfo = layer.Table.TableInfo;

					// A view joins several tables, so its tooltip lists each component table's
					// file on its own line instead of one path.
					if (tableInfo.TableType == TableType.View)
					{
						TableInfoView viewTable = tableInfo as TableInfoView;
						if (viewTable != null)
						{
							string viewText = layer.Name;
							try
							{
								// The loop stops at the first ArgumentOutOfRangeException, so
								// whatever component lines were gathered before it are still
								// shown.
								for (int j = 0; j < viewTable.ComponentTableCount; j++)
								{
									ComponentTableInfo cti = viewTable.GetComponentTable(j);
									if (cti != null && cti.TabFilename != null)
									{
										viewText += "\n" + cti.TabFilename;
									}
								}
							}
							catch (ArgumentOutOfRangeException) { } // no component tables found
							// The description is added only when it differs from the layer name,
							// so the name does not show twice.
							if (tableInfo.Description != null && !tableInfo.Description.Equals(layer.Name))
							{
								viewText += "\n" + tableInfo.Description;
							}
							return viewText;
						}
					}

                    // An open dataset has no useful path, so its alias is shown instead. For
                    // example, layer "Roads" with alias "r1" gives "Roads\nr1".
                    if (tableInfo.TableType == TableType.OpenDataset )
                    {
                        return layer.Name +"\n" + tableInfo.Alias;
                    }

                    // Ordinary tables list the name, then the path if it is non-empty, then a
                    // description that differs from the name, one per line.
                    string text = layer.Name;
                    if (tableInfo.TablePath != null && tableInfo.TablePath.Length > 0)
					{
						text += "\n" + tableInfo.TablePath;
					}
					if (tableInfo.Description != null && !tableInfo.Description.Equals(layer.Name))
					{
						text += "\n" + tableInfo.Description;
					}
					return text;
				}
				catch (InvalidOperationException) { }
			}
			// Also reached when reading the table info throws InvalidOperationException, so a
			// failing table still gets the generic tooltip.
			return this.ToolTipText;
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
			if (obj != null && obj is IMapLayer)
			{
				((IMapLayer)obj).Name = name;
			}
		}
		/// <summary>
		/// Determines whether an object of this type is allowed to be removed from the LayerControl tree view.
		/// </summary>
		/// <remarks>
		/// Allows for special server connections to not be removed. 
		/// </remarks>
		/// <param name="obj">The object to test for removal.</param>
		/// <returns>
		///		TRUE if object can be removed; FALSE otherwise.
		///	</returns>
		public override bool IsRemovalAllowed(object obj)
		{
			//Base class has already set our AllowRemoval flag
			//we may choose to disallow removal from here
			if (!AllowRemoval)
			{
				// The base flag takes priority; this method can only narrow removal, never widen
				// it.
				return(false);
			}
			bool okFlag = true;

			// if this is a featurelayer
			FeatureLayer layer = (obj as FeatureLayer);
			if (layer != null)
			{
				// The feature layer's session can forbid the user from removing its layers from
				// the map. This assumes the layer's Table and SessionInfo are not null.
				if (!layer.Table.SessionInfo.UserRemoveMap)
				{
					okFlag = false;
				}
			}
			return(okFlag);
		}
	}
}
