/*
 * Lets the user edit one existing theme of the active map, and keeps the command enabled only
 * while that map holds a theme. GetListOfThemes walks the map layers and collects object theme
 * layers, theme modifiers of feature layers, and ranged or individual-value label themes.
 * FindThemeToModify picks one of these and asks the user when there are several. Execute then
 * opens the dialog for that type and refreshes the layer concerned. The enabled state follows
 * collection events: when the active view changes, handlers leave the old map's layers and join
 * the new one, and each later change to layers, modifiers or label sources re-runs MapHasaTheme.
 */
namespace TeltaTro.Windows.Commands
{
	#region Namespace Imports
    using System;
    using System.Collections;
    using TeltaTro.Data;
    using TeltaTro.Engine;
	using TeltaTro.Geometry;
    using TeltaTro.Mapping;
    using TeltaTro.Windows;
    using TeltaTro.Windows.Application;
    using TeltaTro.Windows.Dialogs;
    using TeltaTro.Mapping.Thematics;
    using TeltaTro.L10N;
	#endregion
			
    /// <summary>
    /// Lets the user pick a theme of the active map and opens the matching dialog to modify it.
    /// </summary>
    public sealed class MapModifyThematicCommand  : MapCommandBase
    {
        public static readonly MapModifyThematicCommand Instance = new MapModifyThematicCommand();
        /// <summary>
        /// The view whose layer collections currently carry this command's handlers; it is kept so
        /// the handlers can be removed from that same map once another view becomes active.
        /// </summary>
        private TeltaTro.Windows.Application.IMapDocumentView _currentMapView;

        private MapModifyThematicCommand() : base(false) {}
	
        /// <summary>
        /// Returns the theme that should be modified; if there is more
        /// than one, the user will be asked to select one.
        /// </summary>
        /// <param name="map">The map of the currently active map window.</param>
        /// <returns>The theme you want to modify; null if there is none or the user cancelled.</returns>
        private object FindThemeToModify(Map map)
        {
            // The full list is built (acceptFirstMatch false) because the user may need to choose
            // among all the themes.
            ArrayList modifyPanes = GetListOfThemes(map, false);
            if (modifyPanes.Count == 0)
            {
                return null;
            }
            else if (modifyPanes.Count == 1)
            {
                // A single theme is returned directly, with no dialog.
                return modifyPanes[0];
            }
            else
            {
                // With two or more themes, a single-select list opens with the first entry
                // preselected. For example, a ranged theme and a pie theme layer appear as two
                // entries in the order they were found.
                ListDlg dlg = new ListDlg();
                dlg.SelectionMode = System.Windows.Forms.SelectionMode.One;
                dlg.Text = CommandUtilities.Resources.GetString("themelist.title");
                dlg.ListLabel = CommandUtilities.Resources.GetString("themelist.label");
                dlg.Items = modifyPanes;
                dlg.SelectedIndex = 0;

                System.Windows.Forms.DialogResult result = dlg.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the first selected item is used. A null selection or a cancelled dialog
                    // returns null, and Execute then does nothing.
                    modifyPanes = dlg.SelectedItems;
                    if (modifyPanes != null)
                        return modifyPanes[0];
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns a list of all themes; if acceptFirstMatch is true, as soon
        /// as one theme is found it is returned.
        /// </summary>
        private ArrayList GetListOfThemes(Map map, bool acceptFirstMatch)
        {
            // Items are added in layer order and, within a layer, in modifier or source order. The
            // list mixes layers, style modifiers and label modifiers, so callers must test each
            // item's type.
            ArrayList list = new ArrayList();

            MapLayerEnumerator enumerator = map.Layers.GetMapLayerEnumerator();
            foreach (IMapLayer layer in enumerator)
            {
                if (layer is ObjectThemeLayer)
                {
                    list.Add(layer);
                    // With acceptFirstMatch, the list is returned as soon as it holds one item,
                    // which is all MapHasaTheme needs.
                    if (acceptFirstMatch) return list;
                }
                else if (layer is FeatureLayer)
                {
                    FeatureLayer fl = layer as FeatureLayer;
                    for (int i = 0; i < fl.Modifiers.Count; i++)
                    {
                        FeatureStyleModifier fsm = fl.Modifiers[i];
                        // Only modifiers that implement ITheme count; the layer's other style
                        // modifiers are ignored.
                        if (fsm != null && fsm is ITheme)
                        {
                            list.Add(fsm);
                            if (acceptFirstMatch) return list;
                        }
                    }
                }
                else if (layer is LabelLayer)
                {
                    LabelLayer lyr = (LabelLayer)layer;
                    foreach (LabelSource source in lyr.Sources)
                    {
                        foreach (LabelModifier mod in source.Modifiers)
                        {
                            // Only these two label theme types are collected; any other label
                            // modifier is skipped.
                            if ((mod is TeltaTro.Mapping.Thematics.RangedLabelTheme) || (mod is TeltaTro.Mapping.Thematics.IndividualValueLabelTheme))
                            {
                                list.Add(mod);
                                if (acceptFirstMatch) return list;
                            }
                        }
                    }
                }
            }
            return list;
        }

        public override void Execute()
        {
            TeltaTro.Windows.Application.IMapDocumentView mixvActiveMapView = ActiveMapView;
            if (mixvActiveMapView != null)
            {
                object modifyPane = FindThemeToModify(mixvActiveMapView.MapControl.Map);

                // Style-modifier themes are edited in one of three dialogs chosen by subtype. A
                // FeatureStyleModifier of any other kind opens no dialog, but its layer is still
                // invalidated below.
                if (modifyPane != null && modifyPane is FeatureStyleModifier)
                {
                    if (modifyPane is DotDensityTheme)
                    {
                        DotDensityTheme dotDensityTheme = modifyPane as DotDensityTheme;
                        ModifyDotDensityThemeDlg modifyDotDensityTheme = new ModifyDotDensityThemeDlg(mixvActiveMapView.MapControl.Map, dotDensityTheme);
                        modifyDotDensityTheme.ShowDialog();
                    }
                    else if (modifyPane is RangedTheme)
                    {
                        RangedTheme rangedTheme = modifyPane as RangedTheme;
                        ModifyRangedThemeDlg modifyRangedThemeDlg = new ModifyRangedThemeDlg(mixvActiveMapView.MapControl.Map, rangedTheme);
                        modifyRangedThemeDlg.ShowDialog();
                    }
                    else if (modifyPane is IndividualValueTheme)
                    {
                        IndividualValueTheme indValTheme = modifyPane as IndividualValueTheme;
                        ModifyIndValueThemeDlg modifyIndValueTheme = new ModifyIndValueThemeDlg(mixvActiveMapView.MapControl.Map, indValTheme);
                        modifyIndValueTheme.ShowDialog();
                    }

                    // Invalidate the map to refresh the style.
                    FeatureStyleModifier fsm = modifyPane as FeatureStyleModifier;
                    // The owning feature layer is reached through the modifier's parent collection
                    // and then that collection's parent, so the layer redraws with the edited
                    // style.
                    FeatureStyleModifiers modifiers = fsm.Parent;
                    // Assumes the modifier collection belongs to a feature layer; Invalidate throws
                    // otherwise.
                    FeatureLayer fl = modifiers.Parent;
                    fl.Invalidate();
                }
                    

                // The three kinds are tested with separate as-casts. A null modifyPane fails all
                // of them, so a cancelled choice falls through with no effect.
                ObjectThemeLayer objThemeLayer = modifyPane as ObjectThemeLayer;
                if (objThemeLayer != null)
                {
                    if (objThemeLayer.Theme is GraduatedSymbolTheme)
                    {
                        GraduatedSymbolTheme grdSymTheme = objThemeLayer.Theme as GraduatedSymbolTheme;
                        ModifyGradSymbolThemeDlg modifyGrdSymTheme = new ModifyGradSymbolThemeDlg(mixvActiveMapView.MapControl.Map, grdSymTheme);
                        modifyGrdSymTheme.ShowDialog();
                    }
                    else if (objThemeLayer.Theme is BarTheme)
                    {
                        BarTheme barTheme = objThemeLayer.Theme as BarTheme;
                        ModifyBarThemeDlg modifyBarTheme = new ModifyBarThemeDlg(mixvActiveMapView.MapControl.Map, barTheme);
                        modifyBarTheme.ShowDialog();
                    }
                    else if (objThemeLayer.Theme is PieTheme)
                    {
                        PieTheme pieTheme = objThemeLayer.Theme as PieTheme;
                        ModifyPieThemeDlg modifyPieTheme = new ModifyPieThemeDlg(mixvActiveMapView.MapControl.Map, pieTheme);

                        modifyPieTheme.ShowDialog();
                    }
                    // The theme is rebuilt from its settings before the layer is invalidated, so
                    // the redraw uses the rebuilt theme. Both calls run whatever the theme type,
                    // and whatever result the dialog returned.
                    objThemeLayer.RebuildTheme();
                    objThemeLayer.Invalidate();
                }

                LabelModifier lblModifier = modifyPane as LabelModifier;
                if (lblModifier != null)
                {
                    // Label themes reuse the feature theme dialogs through the IRangedTheme and
                    // IModifierTheme casts; no layer is invalidated in this branch.
                    if (lblModifier is TeltaTro.Mapping.Thematics.RangedLabelTheme)
                    {
                        ModifyRangedThemeDlg modifyRangedThemeDlg = new ModifyRangedThemeDlg(mixvActiveMapView.MapControl.Map, (IRangedTheme) lblModifier);
                        modifyRangedThemeDlg.ShowDialog();
                    }
                    if (lblModifier is TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)
                    {
                        ModifyIndValueThemeDlg modifyIndValueTheme = new ModifyIndValueThemeDlg(mixvActiveMapView.MapControl.Map, (IModifierTheme) lblModifier);
                        modifyIndValueTheme.ShowDialog();
                    }
                }

            }

        } //end Execute

        /// <summary>
        /// Checks the currently active map view for a thematic layer.
        /// </summary>
        /// <returns>True if the current map has a theme; false otherwise.</returns>
        private bool MapHasaTheme 
        {
            get
            {
                TeltaTro.Windows.Application.IMapDocumentView mixvActiveMapView = ActiveMapView;
                if (mixvActiveMapView != null)
                {
                    // Stops at the first theme found, so a check for enablement walks only as far
                    // as the first match.
                    ArrayList list = GetListOfThemes(mixvActiveMapView.MapControl.Map, true);
                    return (list.Count > 0);
                }
                else
                {
                    return false;
                }
            }
        }

        #region Subclass Of CommandBase
        protected override void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
        {
            // Handlers are removed from the previously tracked map before the field is replaced;
            // otherwise that map would keep calling this command after it stops being the active
            // one.
            if (_currentMapView != null && _currentMapView.MapControl != null && _currentMapView.MapControl.Map != null)
            {
                UnsubscribeFromLayersBaseEvents(_currentMapView.MapControl.Map.Layers);
            }
            _currentMapView = ActiveMapView;
            if (_currentMapView != null && _currentMapView.MapControl != null && _currentMapView.MapControl.Map != null)
            {
                SubscribeToLayersBaseEvents(_currentMapView.MapControl.Map.Layers);
                // The command is enabled only if the newly active map already holds a theme;
                // without a map view it is disabled.
                SetEnabled(MapHasaTheme);
            }
            else
            {
                SetEnabled(false);
            }
        }

        #endregion

        #region Event Subscription and Handling
        private void SubscribeToFeatureLayerEvents(TeltaTro.Mapping.FeatureLayer lyr)
        {
            // Any add, remove or clear on a feature layer's modifiers rechecks the enabled state.
            lyr.Modifiers.Added += new CollectionEventHandler(Map_ModifiersChanged);
            lyr.Modifiers.Removed += new CollectionEventHandler(Map_ModifiersChanged);
            lyr.Modifiers.RemovedAll += new CollectionEventHandler(Map_ModifiersChanged);
        }

        private void UnsubscribeFromFeatureLayerEvents(TeltaTro.Mapping.FeatureLayer lyr)
        {
            // Removing with a new delegate works because C# delegate equality compares target and
            // method, so it matches the handler added earlier.
            lyr.Modifiers.Added -= new CollectionEventHandler(Map_ModifiersChanged);
            lyr.Modifiers.Removed -= new CollectionEventHandler(Map_ModifiersChanged);
            lyr.Modifiers.RemovedAll -= new CollectionEventHandler(Map_ModifiersChanged);
        }

        /// <summary>
        /// The source collection is watched here; sources already present at subscribe time
        /// get modifier handlers here, while sources added later get them via LabelSources_Added.
        /// </summary>
        private void SubscribeToLabelLayerEvents(LabelLayer labelLayer)
        {
            LabelSources sources = labelLayer.Sources;
            foreach (LabelSource source in sources)
            {
                SubscribeToLabelSourceEvents(source);
            }
            sources.Added += new CollectionEventHandler(this.LabelSources_Added);
            sources.Removed += new CollectionEventHandler(this.LabelSources_Removed);
            sources.RemovedAll += new CollectionEventHandler(this.LabelSources_RemovedAll);
        }

        private void UnsubscribeFromLabelLayerEvents(LabelLayer labelLayer)
        {
            LabelSources sources = labelLayer.Sources;
            foreach (LabelSource source in sources)
            {
                UnsubscribeFromLabelSourceEvents(source);
            }
            sources.Added -= new CollectionEventHandler(this.LabelSources_Added);
            sources.Removed -= new CollectionEventHandler(this.LabelSources_Removed);
            sources.RemovedAll -= new CollectionEventHandler(this.LabelSources_RemovedAll);
        }

        private void SubscribeToLabelSourceEvents(LabelSource labelSource)
        {
            labelSource.Modifiers.Added += new CollectionEventHandler(this.Map_ModifiersChanged);
            labelSource.Modifiers.Removed += new CollectionEventHandler(this.Map_ModifiersChanged);
            labelSource.Modifiers.RemovedAll += new CollectionEventHandler(this.Map_ModifiersChanged);
        }

        private void UnsubscribeFromLabelSourceEvents(LabelSource labelSource)
        {
            labelSource.Modifiers.Added -= new CollectionEventHandler(this.Map_ModifiersChanged);
            labelSource.Modifiers.Removed -= new CollectionEventHandler(this.Map_ModifiersChanged);
            labelSource.Modifiers.RemovedAll -= new CollectionEventHandler(this.Map_ModifiersChanged);
        }

        /// <summary>
        /// A new source gets modifier handlers at once, so a label theme added to it later updates
        /// the enabled state.
        /// </summary>
        private void LabelSources_Added(object sender, CollectionEventArgs e)
        {
            LabelSource labelSource = e.Item as LabelSource;
            SubscribeToLabelSourceEvents(labelSource);
        }

        private void LabelSources_Removed(object sender, CollectionEventArgs e)
        {
            LabelSource labelSource = e.Item as LabelSource;
            UnsubscribeFromLabelSourceEvents(labelSource);
        }

        private void LabelSources_RemovedAll(object sender, CollectionEventArgs e)
        {
            // Unsubscribes every source that the sender collection still enumerates when the event
            // fires.
            LabelSources sources = sender as LabelSources;
            foreach (LabelSource labelSource in sources)
            {
                UnsubscribeFromLabelSourceEvents(labelSource);
            }
        }

        private void UnsubscribeFromLayersBaseEvents(LayersBase layers)
        {
            // Mirrors SubscribeToLayersBaseEvents step by step, so each handler added there is
            // removed here.
            layers.Added -= new CollectionEventHandler(this.Map_LayerAdded);
            layers.Removed -= new CollectionEventHandler(this.Map_LayerRemoved);
            MapLayerEnumerator enumerator = layers.GetMapLayerEnumerator();
            foreach (IMapLayer layer in enumerator)
            {
                if (layer is FeatureLayer)
                {
                    UnsubscribeFromFeatureLayerEvents(layer as FeatureLayer);

                }
                else if (layer is GroupLayer)
                {
                    // For a group layer, only the group's own Added and Removed events are
                    // unhooked here.
                    GroupLayer groupLayer = layer as GroupLayer;
                    groupLayer.Added -= new CollectionEventHandler(this.Map_LayerAdded);
                    groupLayer.Removed -= new CollectionEventHandler(this.Map_LayerRemoved);
                }
                else if (layer is LabelLayer)
                {
                    LabelLayer labelLayer = layer as LabelLayer;
                    UnsubscribeFromLabelLayerEvents(labelLayer);
                }
            }
        }

        private void SubscribeToLayersBaseEvents(LayersBase layers)
        {
            // The collection's Added and Removed events are hooked first. Each existing layer is
            // then hooked by type: feature layers for modifier changes, group layers for children
            // being added or removed, and label layers for changes to sources and label modifiers.
            layers.Added += new CollectionEventHandler(this.Map_LayerAdded);
            layers.Removed += new CollectionEventHandler(this.Map_LayerRemoved);
            MapLayerEnumerator enumerator = layers.GetMapLayerEnumerator();
            foreach (IMapLayer layer in enumerator)
            {
                if (layer is FeatureLayer)
                {
                    SubscribeToFeatureLayerEvents(layer as FeatureLayer);

                }
                else if (layer is GroupLayer)
                {
                    GroupLayer groupLayer = layer as GroupLayer;
                    groupLayer.Added += new CollectionEventHandler(this.Map_LayerAdded);
                    groupLayer.Removed += new CollectionEventHandler(this.Map_LayerRemoved);
                }
                else if (layer is LabelLayer)
                {
                    LabelLayer labelLayer = layer as LabelLayer;
                    SubscribeToLabelLayerEvents(labelLayer);
                }
            }
        }

        private void Map_ModifiersChanged(object sender, CollectionEventArgs e)
        {
            // The state is recomputed from the map's current contents rather than from the event,
            // so it does not depend on which collection fired.
            SetEnabled(ActiveMapView != null && MapHasaTheme);
        }

        private void Map_LayerAdded(object sender, CollectionEventArgs e)
        {
            // The enabled state is recomputed before the new layer is hooked. A group layer goes
            // through SubscribeToLayersBaseEvents, which hooks the group's own collection and each
            // layer already inside it.
            SetEnabled(ActiveMapView != null && MapHasaTheme);
            if (e.Item is FeatureLayer)
            {
                SubscribeToFeatureLayerEvents(e.Item as FeatureLayer);
            }
            else if (e.Item is GroupLayer)
            {
                SubscribeToLayersBaseEvents(e.Item as GroupLayer);
            }
            else if (e.Item is LabelLayer)
            {
                SubscribeToLabelLayerEvents(e.Item as LabelLayer);
            }
        }

        private void Map_LayerRemoved(object sender, CollectionEventArgs e)
        {
            SetEnabled(ActiveMapView != null && MapHasaTheme);
            if (e.Item is FeatureLayer)
            {
                UnsubscribeFromFeatureLayerEvents(e.Item as FeatureLayer);
            }
            else if (e.Item is GroupLayer)
            {
                // A removed group is unhooked the same way, together with the layers already
                // inside it.
                UnsubscribeFromLayersBaseEvents(e.Item as GroupLayer);
            }
            else if (e.Item is LabelLayer)
            {
                UnsubscribeFromLabelLayerEvents(e.Item as LabelLayer);
            }
        }
        #endregion
    }
}
