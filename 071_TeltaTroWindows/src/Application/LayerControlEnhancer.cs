/*
 * Adds context-menu items to a LayerControl for inserting a cosmetic layer, labelling the selected
 * features, and moving between feature layers and label sources that draw from the same table. The
 * LayerControl property must be set before any of the public Add methods runs, because each one
 * registers its items in the control's per-type menu lists. The handlers later read the control's
 * ContextMenuTargetObject and Map, and write SelectedObject to move the tree to a result.
 * Selection labelling goes through LabelSelectionsInFeatureLayer, which finds or creates a label
 * layer and label source, then stores label properties for each selected feature. The find
 * handlers walk visible layers in map order and wrap to the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using TeltaTro.Windows.Controls;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Tools;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.L10N;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Summary description for LayerControlEnhancer.
	/// </summary>
	public class LayerControlEnhancer
	{
		/// <summary>
		/// Null until AddLabelSelectionSupport runs; one instance is added to both the FeatureLayer
		/// and the Map menu lists.
		/// </summary>
		private ToolStripMenuItem _mnuLabelSelection;
		private ToolStripMenuItem _mnuAddCosmeticLayer;
		private ToolStripMenuItem _gotoLabelsMenuItem;

		private LayerControl _lc = null;
		private Resources _resources = null;

		public LayerControlEnhancer()
		{
			
		}

		/// <summary>
		/// Get/set the LayerControl that will harvest the enhancements.
		/// </summary>
		public LayerControl LayerControl
		{
			get
			{
				return _lc;
			}
			set
			{
				_lc = value;
			}
		}

		/// <summary>
		/// The <code>MenuItem</code> that will allow the user to label the selected
		/// features.
		/// </summary>
		public ToolStripMenuItem LabelSelectionMenuItem
		{
			get
			{
				return _mnuLabelSelection;
			}
		}

		/// <summary>
		/// The <code>MenuItem</code> that will allow the user to add a ceosmetic
		/// layer to the map.
		/// </summary>
		public ToolStripMenuItem AddCosmeticLayerMenuItem
		{
			get
			{
				return _mnuAddCosmeticLayer;
			}
		}

		/// <summary>
		/// The MenuItem that will allow the user to work on the label types
		/// </summary>
		public ToolStripMenuItem LabelSettingsMenuItem
		{
			get
			{
				return _gotoLabelsMenuItem;
			}
		}

		/// <summary>
		/// Call to add menu items via which a user can do the following:
		/// <list type="bullet">
		/// <item>Add a cosmetic layer to their Map</item>
		/// <item>Work on their cosmetic layer after creation</item>
		/// </list>
		/// </summary>
		public void AddCosmeticLayerSupport()
		{
			if (_lc == null)
			{
				throw new NullReferenceException("LayerControl property is null");
			}
			// The same item instance goes into three menu lists: the Map menu, the Map add menu
			// and the FeatureLayer add menu.
			_mnuAddCosmeticLayer = new ToolStripMenuItem(GetResources().GetString( "lc.menu.insertcosmetic"), null,
				new EventHandler(MenuItemInsertCosmetic), Keys.None);

			IList<ToolStripMenuItem> oNewItems = _lc.GetLayerTypeMenuItems(typeof(Map));
			// Position 4 in the Map menu, so that list needs at least four entries beforehand.
			oNewItems.Insert(4, _mnuAddCosmeticLayer);

			oNewItems = _lc.GetLayerTypeAddMenuItems(typeof(Map));
			// Placed before the last entry of the Map add menu.
			oNewItems.Insert(oNewItems.Count-1, _mnuAddCosmeticLayer);

			oNewItems = _lc.GetLayerTypeAddMenuItems(typeof(FeatureLayer));
			ToolStripMenuItem lcQueryMenu = null; // this layer control has no Query item
			int index = oNewItems.IndexOf(lcQueryMenu);
			if (lcQueryMenu != null && index != -1)
				oNewItems.Insert(index+1, _mnuAddCosmeticLayer);
			else
				oNewItems.Insert(oNewItems.Count-1, _mnuAddCosmeticLayer);
		}

		/// <summary>
		/// Call to add menu items via which a user can do the following:
		/// <list type="bullet">
		/// <item>Apply floating labels to layers selected features.</item>
		/// </list>
		/// </summary>
		/// <remarks>
		/// This method is used in conjunction with methods AddLayerToLabelEnhancement,
		/// for a better label editing in the product.
		/// </remarks>
		public void AddLabelSelectionSupport()
		{
			if (_lc == null)
			{
				throw new NullReferenceException("LayerControl property is null");
			}
			
			_mnuLabelSelection = new ToolStripMenuItem(GetResources().GetString( "lc.menu.labelselectedfeatures"), null,
				new EventHandler(MenuItemLabelSelection), Keys.None);
			IList<ToolStripMenuItem> oNewItems = _lc.GetLayerTypeMenuItems(typeof(FeatureLayer));
			// A "-" item is added ahead of the new entry as a divider.
			oNewItems.Add(new ToolStripMenuItem("-"));
			oNewItems.Add(_mnuLabelSelection);
			oNewItems = _lc.GetLayerTypeMenuItems(typeof(Map));
			oNewItems.Add(new ToolStripMenuItem("-"));
			oNewItems.Add(_mnuLabelSelection);

			// Each time the context menu changes, the label-selection item is enabled or disabled
			// to match the new target.
			_lc.ContextMenuChanged += new EventHandler(UpdateLabelSelectionMenuItem);
		}

		/// <summary>
		/// Only FeatureLayer targets change the item's state: raster tables disable it and other
		/// tables enable it. For any other target the last state is kept.
		/// </summary>
		private void UpdateLabelSelectionMenuItem(object source, EventArgs e)
		{
			object oTargetObj = _lc.ContextMenuTargetObject;
			if (oTargetObj is FeatureLayer)
			{
				_mnuLabelSelection.Enabled = ((FeatureLayer)oTargetObj).Table.TableInfo.IsRaster?false:true;
			}
		}

		/// <summary>
		/// Call to add menu items via which a user can do the following (with respect
		/// to the label settings of a specified layer):
		/// <list type="bullet">
		/// <item>Edit</item>
		/// <item>Add</item>
		/// </list>
		/// </summary>
		/// <param name="includeFindMatchingMenuItems">
		/// Whether or not to provide a means to locate the next matching layer in the map
		/// </param>
		/// <remarks>
		/// This method is used in conjunction with methods AddLabelSelectionSupport, for
		/// better labeling support in the product.
		/// </remarks>
		public void AddLayerToLabelEnhancement(bool includeFindMatchingMenuItems)
		{
			if (_lc == null)
			{
				throw new NullReferenceException("LayerControl property is null");
			}

			// The label-settings and find-similar-labels items share one handler.
			// PerformFindLabels then acts on the target type: from a FeatureLayer it selects or
			// creates a label source, and from a LabelSource it steps to the next source on that
			// table.
			_gotoLabelsMenuItem = new ToolStripMenuItem(GetResources().GetString( "lc.menu.labelsettings"), null,
				new EventHandler(MenuItemFindMatchingLabels), Keys.Control | Keys.L);
			ToolStripMenuItem mnuFindMatchingLabels = null;
			if (includeFindMatchingMenuItems)
			{
				mnuFindMatchingLabels = new ToolStripMenuItem(GetResources().GetString( "lc.menu.findsimilarlabels"), null,
					new EventHandler(MenuItemFindMatchingLabels), Keys.None);
			}

			ToolStripMenuItem mnuGotoLayer = new ToolStripMenuItem(GetResources().GetString( "lc.menu.layersettings"), null,
				new EventHandler(MenuItemFindMatchingLayer), Keys.Control | Keys.L);
			ToolStripMenuItem mnuGotoMatchingLayer = null;
			if (includeFindMatchingMenuItems)
			{
				mnuGotoMatchingLayer = new ToolStripMenuItem(GetResources().GetString( "lc.menu.findsimilarlayer"), null,
					new EventHandler(MenuItemFindMatchingLayer), Keys.None);
			}

			// The menus cross over: a LabelSource gets items that lead to its feature layer, and a
			// FeatureLayer gets items that lead to its labels.
			IList<ToolStripMenuItem> oNewItems = _lc.GetLayerTypeMenuItems(typeof(LabelSource));
			oNewItems.Add(new ToolStripMenuItem("-"));
			oNewItems.Add(mnuGotoLayer);
			if (includeFindMatchingMenuItems)
			{
				oNewItems.Add(mnuFindMatchingLabels);
			}
			oNewItems = _lc.GetLayerTypeMenuItems(typeof(FeatureLayer));
			oNewItems.Add(new ToolStripMenuItem("-"));
			oNewItems.Add(_gotoLabelsMenuItem);
			if (includeFindMatchingMenuItems)
			{
				oNewItems.Add(mnuGotoMatchingLayer);
			}
		}

		/// <summary>
		/// For a single FeatureLayer, the user is told when there is no selection or the layer is
		/// hidden. For a Map, each visible, non-raster normal layer is labelled without prompts,
		/// and a single message is shown if none got labels. The tree then moves to the parent of
		/// the last modifier created.
		/// </summary>
		private void MenuItemLabelSelection(object sender, EventArgs e)
		{
			LabelModifier oLabelModifier = null;
			object oTargetObj = _lc.ContextMenuTargetObject;
			if (oTargetObj is FeatureLayer)
			{
				oLabelModifier = LabelSelectionsInFeatureLayer((FeatureLayer)oTargetObj, true);
			}
			else if (oTargetObj is Map)
			{
				LayerType[] enabledLayers = {LayerType.Normal};
				IMapLayerFilter oFilter = new FilterByLayerType(enabledLayers);
				MapLayerEnumerator enumerator = ((Map)oTargetObj).Layers.GetMapLayerEnumerator(oFilter,
					MapLayerEnumeratorOptions.SkipInvisibleLayers);
				bool bLabelsAdded = false;
				FeatureLayer oFeatureLayer = null;
				foreach (IMapLayer layer in enumerator)
				{
					oFeatureLayer = layer as FeatureLayer;
					if (oFeatureLayer != null && !oFeatureLayer.Table.TableInfo.IsRaster)
					{
						// Passing verbose false means a hidden layer or an empty selection is
						// skipped without a message.
						LabelModifier oModifier = LabelSelectionsInFeatureLayer(oFeatureLayer, false);
						if (oModifier != null)
						{
							bLabelsAdded = true;
							oLabelModifier = oModifier;
						}
					}
				}
				if (!bLabelsAdded)
				{
					MessageBox.Show(GetResources().GetString( "lc.nolabelsadded"));
				}
			}
			if (oLabelModifier != null && oLabelModifier.Parent != null)
			{
				_lc.SelectedObject = oLabelModifier.Parent;
			}
		}

		/// <summary>
		/// Returns the new SelectionLabelModifier, or null when the layer has no selection in the
		/// default selection or is hidden and labelling was declined. In verbose mode a hidden
		/// layer produces a Yes/No prompt. In non-verbose mode a hidden layer is skipped.
		/// </summary>
		private LabelModifier LabelSelectionsInFeatureLayer(FeatureLayer featureLayer, bool verbose)
		{
			Table oTable = featureLayer.Table;
			ISession session = Session.Current;
			LabelSource oLS = null;
			SelectionLabelModifier oSLM = null;
			// Set whenever a layer, source or modifier is added, so that the tree is refreshed
			// once at the end.
			bool bFPM = false;

			IResultSetFeatureCollection oFC =
				session.Selections.DefaultSelection[oTable];
			if (oFC == null || oFC.Count == 0)
			{
				if (verbose)
				{
					MessageBox.Show(string.Format( GetResources().GetString( "lc.noselection"), featureLayer.Name));
				}
			}
			if (oFC != null && oFC.Count > 0)
			{
				bool bLabelSelectionsInFeatureLayer = true;
				if (featureLayer.IsVisible == false)
				{
					if (verbose)
					{
						string sMsg = string.Format( GetResources().GetString( "lc.layernotvisible"), featureLayer.Name);
						bLabelSelectionsInFeatureLayer = MessageBox.Show(sMsg, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes;
					}
					else
					{
						bLabelSelectionsInFeatureLayer = false;
					}
				}
				if (bLabelSelectionsInFeatureLayer)
				{
					// A new label layer is inserted at index 0 of the feature layer's parent,
					// which places it at the top of that collection. With no parent, the new layer
					// is left unattached.
					LabelLayer oLL = LocateLabelLayerAtOrAboveFeatureLayer(featureLayer);
					if (oLL == null)
					{
						oLL = new LabelLayer(GetResources().GetString ("lc.labellayerdefaultname"));
						LayersBase oParent = featureLayer.Parent;
						if (oParent != null)
						{
							oParent.Insert(0, oLL);
							bFPM = true;
						}
					}
					foreach (LabelSource ls in oLL.Sources)
					{
						// An existing source is reused only if it is visible, reads the same table
						// and has its default labels disabled. In that state only features with
						// their own properties get labels.
						if (ls.Visible && ls.Table == oTable &&
							ls.DefaultLabelProperties.Visibility.Enabled == false )
						{
							oLS = ls;
							break;
						}
					}
					if (oLS == null)
					{
						oLS = new LabelSource(oTable);
						// Default labels are turned off, so only the selected features will be
						// labelled.
						oLS.DefaultLabelProperties.Visibility.Enabled = false;
						oLL.Sources.Append(oLS);
						bFPM = true;
					}
					// oSLM is still null at this point, so each call inserts a new modifier at the
					// front of the source's modifier list.
					if (oSLM == null)
					{
						oSLM = new SelectionLabelModifier();
						oSLM.Name = GetResources().GetString( "lc.labelmodifierdefaultname");
						oLS.Modifiers.Insert(0, oSLM);
						bFPM = true;
					}
					SelectionLabelPropertiesDictionary oProperties = oSLM.Properties;
					IFeatureEnumerator oEnum = oFC.GetFeatureEnumerator();
					foreach (Feature f in oEnum)
					{
						// Each feature gets its own clone of the source defaults, with visibility,
						// overlap and duplicates turned on. Changing one feature's label therefore
						// leaves the others alone.
						LabelProperties props = oLS.DefaultLabelProperties.Clone() as LabelProperties;
						props.Attributes = LabelAttribute.VisibilityEnabled | LabelAttribute.VisibilityAllowOverlap;
						props.Visibility.AllowDuplicates = true;
						props.Visibility.AllowOverlap = true;
						props.Visibility.Enabled = true;
						// Keyed by feature key, so a feature that is already present has its entry
						// replaced.
						oProperties[f.Key] = props;
					}
				}
			}
			if (bFPM)
			{
				ForceLayerTreeToUpdate();
			}
			return oSLM;
		}

		/// <summary>
		/// Starts at the layer's parent and recursively searches that collection for a Label-type
		/// layer, taking the first one found. It then moves up one level while the parent is a
		/// GroupLayer and stops at the first parent that is not one. Sibling groups at each level
		/// are therefore searched too.
		/// </summary>
		private LabelLayer LocateLabelLayerAtOrAboveFeatureLayer(FeatureLayer layer)
		{
			LabelLayer oLayer = null;
			LayerType[] enabledLayers = {LayerType.Label};
			IMapLayerFilter oFilter = new FilterByLayerType(enabledLayers);
			// See if there is a LabelLayer in or above the FeatureLayer in the layer hierarchy
			LayersBase parentLayer = layer.Parent;
			while (oLayer == null && parentLayer != null)
			{
				MapLayerEnumerator enumerator = parentLayer.GetMapLayerEnumerator(oFilter,
					MapLayerEnumeratorOptions.Recurse);
				foreach (LabelLayer layerTemp in enumerator)
				{
					oLayer = layerTemp;
					break;
				}
				if (parentLayer is GroupLayer)
				{
					parentLayer = ((GroupLayer)parentLayer).Parent;
				}
				else
				{
					parentLayer = null;
				}
			}
			return oLayer;
		}

		private void MenuItemInsertCosmetic(object sender, EventArgs e) 
		{
			// Insert cosmetic layer.
			Table oCosmeticTable = null;
			// The suffix increases on each attempt, so the table names run name1, name2, and so
			// on.
			int nameSuffix = 1;
			// Try name + 1, name + 2, ... until a table name does not clash; a TableException is
			// swallowed and the next suffix is tried only when the name is already taken.
			while (oCosmeticTable == null)
			{
				string sTableName = GetResources().GetString ("lc.cosmeticlayerdefaultname") + nameSuffix++;
				try
				{
					oCosmeticTable = Session.Current.Catalog.CreateTable(
						TableInfoFactory.CreateTemp(
						sTableName,
						_lc.Map.GetDisplayCoordSys()),
						new TableSessionInfo());
				}
				catch (TableException)
				{
					// A clash on a name that is already taken moves on to the next suffix. Any
					// other TableException is rethrown.
					if (Session.Current.Catalog.GetTable(sTableName) == null)
					{
						throw;
					}
				}
			}

			FeatureLayer oFeatureLayer = new FeatureLayer(oCosmeticTable);
			// The layer gets the base name without the numeric suffix that the table name carries.
			oFeatureLayer.Name = GetResources().GetString( "lc.cosmeticlayerdefaultname");
			// Index 0 puts the cosmetic layer at the top of the map's layers.
			_lc.Map.Layers.Insert(0, oFeatureLayer);
			_lc.SelectedObject = oFeatureLayer;

			// Now add it support for it to the Tools
			ISelectMapToolProperties oSelectMapToolProperties = null;
			IAddMapToolProperties oAddMapToolProperties  = null;
			IMapToolProperties oMapToolProperties = null;
			// Tool settings come from the control's Tools when present. Otherwise they are read
			// from the map's custom properties under fixed keys, and any key that is missing
			// leaves that setting null and skipped.
			if (_lc.Tools != null)
			{
				oSelectMapToolProperties = _lc.Tools.SelectMapToolProperties;
				oAddMapToolProperties = _lc.Tools.AddMapToolProperties;
				oMapToolProperties = _lc.Tools.MapToolProperties;
			}
			else
			{
				oSelectMapToolProperties = _lc.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
				oAddMapToolProperties  = _lc.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;
				oMapToolProperties  = _lc.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as IMapToolProperties;
			}
			if (oAddMapToolProperties  != null)
			{
				// Explicitly included in the insertion filter so that the add tools can draw into
				// the new layer.
				ToolFilter oFilter = (ToolFilter)oAddMapToolProperties.InsertionLayerFilter;
				if (oFilter != null && !oFilter.IncludeLayer(oFeatureLayer))
				{
					oFilter.SetExplicitInclude(oFeatureLayer, true);
				}
			}
			if (oSelectMapToolProperties != null)
			{
				// Explicitly included in the editable filter so that the select tools can edit its
				// features.
				ToolFilter oFilter = (ToolFilter)oSelectMapToolProperties.EditableLayerFilter;
				if (oFilter != null && !oFilter.IncludeLayer(oFeatureLayer))
				{
					oFilter.SetExplicitInclude(oFeatureLayer, true);
				}
			}
			if (oMapToolProperties != null)
			{
				MapTool.SetInfoTipExpression(oMapToolProperties, oFeatureLayer, "@TableAlias");
			}
			// Redraw here to ensure that the cosmetic layer is added to the focus map,
			// not just invalidated.
			_lc.Map.Bounds = _lc.Map.Bounds;
		}

		private void MenuItemFindMatchingLabels(object sender, EventArgs e)
		{
			PerformFindLabels();
		}

		private void PerformFindLabels()
		{
			object oTargetObj = _lc.ContextMenuTargetObject;
			if (oTargetObj is FeatureLayer)
			{
				SelectOrCreateLabelSource((FeatureLayer)oTargetObj);
			}
			else if (oTargetObj is LabelSource)
			{
				SelectNextLabelSource((LabelSource)oTargetObj);
			}
		}

		private void MenuItemFindMatchingLayer(object sender, EventArgs e)
		{
			PerformFindLayer();
		}

		/// <summary>
		/// From a LabelSource there is no current layer, so the first visible matching layer is
		/// chosen. From a FeatureLayer the search moves to the next layer on the same table.
		/// </summary>
		private void PerformFindLayer()
		{
			object oTargetObj = _lc.ContextMenuTargetObject;
			if (oTargetObj is LabelSource)
			{
				Table oTable = ((LabelSource)oTargetObj).Table;
				SelectNextFeatureLayer(oTable, null);
			}
			else if (oTargetObj is FeatureLayer)
			{
				Table oTable = ((FeatureLayer)oTargetObj).Table;
				SelectNextFeatureLayer(oTable, (FeatureLayer)oTargetObj);
			}
		}

		private void SelectNextLabelSource(LabelSource currentLabelSource)
		{
			LabelSource oLabelSource = LocateNextLabelSource(_lc.Map,
				currentLabelSource.Table, currentLabelSource, true);
			_lc.SelectedObject = oLabelSource;

			// When the search wraps back to the same source, no other source exists, and the user
			// is told.
			if (currentLabelSource == oLabelSource)
			{
				MessageBox.Show( string.Format(GetResources().GetString( "lc.nootherlabels"), currentLabelSource.Table.TableInfo.Description));
			}
		}

		private void SelectOrCreateLabelSource(FeatureLayer featureLayer)
		{
			Table oSourceTable = featureLayer.Table;
			// With no current source, the first visible label source on the table is returned, or
			// null if there is none.
			LabelSource oLabelSource = LocateNextLabelSource(_lc.Map, oSourceTable, null, true);
			if (oLabelSource != null)
			{
				_lc.SelectedObject = oLabelSource;
				return;
			}

			string sMessage = string.Format(GetResources().GetString( "lc.nolabels"),
				oSourceTable.TableInfo.Description) + GetResources().GetString( "lc.createnewlabels");

			// On Yes, the new source is put in the nearest label layer at or above the feature
			// layer, or in a new label layer at the top of its parent.
			if (MessageBox.Show(sMessage, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				LabelLayer oLL = LocateLabelLayerAtOrAboveFeatureLayer(featureLayer);
				if (oLL == null)
				{
					oLL = new LabelLayer(GetResources().GetString ("lc.labellayerdefaultname"));
					LayersBase oParent = featureLayer.Parent;
					if (oParent != null)
					{
						oParent.Insert(0, oLL);
					}
				}
				LabelSource oLS = new LabelSource(oSourceTable);
				oLL.Sources.Append(oLS);
				ForceLayerTreeToUpdate();
				_lc.SelectedObject = oLS;
			}
		}

		/// <summary>
		/// Resetting Map to null and back rebuilds the tree. This is only needed when the control
		/// does not refresh itself on collection changes.
		/// </summary>
		private void ForceLayerTreeToUpdate()
		{
			// Force the layer tree to update (odd TeltaTro.Windows.Controls.LayerControl behaviour workaroung)
			// (Only for backward compatibility with old behaviour)
			if (!_lc.UpdateWhenCollectionChanges)
			{
				Map oMap = _lc.Map;
				_lc.Map = null;
				_lc.Map = oMap;
			}
		}

		/// <summary>
		/// Walks the sources of visible label layers in order. Before the current source is seen,
		/// matches are only recorded; the first match after it is returned. Example: with sources
		/// A, B and C on the table and current B, the walk records A, flags B and returns C. With
		/// current C, nothing follows, so the walk wraps to A. With current null, A is returned at
		/// once. If nothing matches, the result is null.
		/// </summary>
		private LabelSource LocateNextLabelSource(Map map, Table sourceTable,
			LabelSource currentLabelSource, bool wrapAround)
		{
			// Get the enumerator
			LayerType[] enabledLayers = {LayerType.Label};
			IMapLayerFilter oFilter = new FilterByLayerType(enabledLayers);
			MapLayerEnumerator enumerator = map.Layers.GetMapLayerEnumerator(oFilter,
				MapLayerEnumeratorOptions.SkipInvisibleLayers);

			LabelSource oLabelSource = null;
			LabelSource oFirstMatch = null;
			bool bHaveMatchedLabelSource = false;
			foreach (LabelLayer labelLayer in enumerator)
			{
				foreach (LabelSource labelSource in labelLayer.Sources)
				{
					if (labelSource.Table == sourceTable)
					{
						if (oFirstMatch == null)
						{
							oFirstMatch = labelSource;
						}
						// If currentLabelSource is never met among the matches, the loop returns
						// nothing and the result falls back to the wrap rules.
						if (currentLabelSource != null && !bHaveMatchedLabelSource)
						{
							if (labelSource == currentLabelSource)
							{
								bHaveMatchedLabelSource = true;
							}
						}
						else
						{
							oLabelSource = labelSource;
							break;
						}
					}
				}
				if (oLabelSource != null)
				{
					break;
				}
			}
			if (oLabelSource == null)
			{
				if (wrapAround)
				{
					oLabelSource = oFirstMatch;
				}
				else
				{
					oLabelSource = currentLabelSource;
				}
			}
			return oLabelSource;
		}

		private void SelectNextFeatureLayer(Table sourceTable,
			FeatureLayer currentFeatureLayer)
		{
			FeatureLayer oFeatureLayer = LocateNextFeatureLayer(_lc.Map,
				sourceTable, currentFeatureLayer, true);
			if (oFeatureLayer != null)
			{
				// The result equals the context target only when the search wrapped back to it,
				// meaning no other visible layer uses the table.
				if (_lc.ContextMenuTargetObject == oFeatureLayer)
				{
					MessageBox.Show(string.Format( GetResources().GetString( "lc.nootherlayers"),
						sourceTable.TableInfo.Description));
				}
				else
				{
					_lc.SelectedObject = oFeatureLayer;
				}
			}
			else
			{
				string sMessage = string.Format(GetResources().GetString( "lc.nolayer"),
					sourceTable.TableInfo.Description) + GetResources().GetString( "lc.createnewlayer");
				if (MessageBox.Show(sMessage, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The new layer is appended with Add, so it lands at the end of the map's
					// layers rather than at the top.
					oFeatureLayer = new FeatureLayer(sourceTable);
					_lc.Map.Layers.Add(oFeatureLayer);
					// Force the layer tree to update (odd LayerControl behaviour workaroung)
					// (Only for backward compatibility with old behaviour)
					if (!_lc.UpdateWhenCollectionChanges)
					{
						Map oMap = _lc.Map;
						_lc.Map = null;
						_lc.Map = oMap;
					}
					_lc.SelectedObject = oFeatureLayer;
				}
			}
		}

		/// <summary>
		/// Created on first use and then reused; strings are looked up in this assembly's
		/// resources.
		/// </summary>
		private Resources GetResources()
		{
			if (_resources == null)
			{
				_resources = new Resources(Assembly.GetExecutingAssembly());
			}
			return _resources;
		}

		/// <summary>
		/// Applies the same scan and wrap rules as LocateNextLabelSource, over visible layers of
		/// the listed types whose table is sourceTable. Hidden layers are skipped, so they count as
		/// absent.
		/// </summary>
		private FeatureLayer LocateNextFeatureLayer(Map map, Table sourceTable,
			FeatureLayer currentFeatureLayer, bool wrapAround)
		{
			LayerType[] enabledLayerTypes = {LayerType.Normal, LayerType.Grid, LayerType.Wms,
												LayerType.TileServer};
			IMapLayerFilter oFilter = new FilterByLayerType(enabledLayerTypes);
			MapLayerEnumerator enumerator = map.Layers.GetMapLayerEnumerator(oFilter,
				MapLayerEnumeratorOptions.SkipInvisibleLayers);

			FeatureLayer oFeatureLayer = null;
			FeatureLayer oFirstMatch = null;
			bool bHaveMatchedFeatureLayer = false;
			foreach (FeatureLayer layer in enumerator)
			{
				if (layer.Table == sourceTable)
				{
					if (oFirstMatch == null)
					{
						oFirstMatch = layer;
					}
					if (currentFeatureLayer != null && !bHaveMatchedFeatureLayer)
					{
						if (layer == currentFeatureLayer)
						{
							bHaveMatchedFeatureLayer = true;
						}
					}
					else
					{
						oFeatureLayer = layer;
						break;
					}
				}
			}
			if (oFeatureLayer == null)
			{
				if (wrapAround)
				{
					oFeatureLayer = oFirstMatch;
				}
				else
				{
					oFeatureLayer = currentFeatureLayer;
				}
			}
			return oFeatureLayer;
		}
	}
}
