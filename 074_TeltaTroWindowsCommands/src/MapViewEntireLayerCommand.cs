/*
 * Fits the active map view to the full extent of one feature layer and enables the command only
 * while the map has at least one feature layer. A change of active view unhooks handlers from the
 * old map's layers and hooks the new map's layers, group layers and feature-layer modifier
 * collections. Each layer add or remove and each modifier change then re-checks whether a feature
 * layer is present. When a layer is added or removed, the same handlers are hooked onto it or
 * unhooked from it, so nested group layers stay tracked.
 */
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using TeltaTro.CoreTypes;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Dialogs;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command for setting a map view to show the entire extent of a selected layer
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
	public sealed class MapViewEntireLayerCommand : MapCommandBase
	{
        /// <summary>
        /// Map view whose layer collections are currently hooked; kept so the handlers can be
        /// removed from that view even after the active view has changed.
        /// </summary>
        private IMapDocumentView _currentMapView;

		/// <summary>
		/// Static shared instance
		/// </summary>
		public static readonly MapViewEntireLayerCommand Instance = new MapViewEntireLayerCommand();

		MapViewEntireLayerCommand() : base(false)
		{
			// Changing the view is not recorded on the undo stack.
			SetUndoStatus(UndoStatus.None);
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute()
		{
			if (ActiveMapView != null)
			{

				// count the featurelayers in the map.  If only one, it is the current feature layer, 
				// so we set the mapview to that layer's bounds.  Otherwise, popup selection dialog.
				FeatureLayer currentLayer = null;
				Map currentMap = ActiveMapView.MapControl.Map;
				MapLayerEnumerator featureLayers = currentMap.Layers.GetMapLayerEnumerator();
				int fLayerCount = 0;
				// After the loop, currentLayer is the last feature layer found. With layers
				// [raster, A] the count is 1, so the view fits A; with [A, B] the count is 2, so
				// the dialog opens.
				while (featureLayers.MoveNext())
				{
					if (featureLayers.Current is FeatureLayer)
					{
						currentLayer = featureLayers.Current as FeatureLayer;
						fLayerCount++;
					}
				}

				// Any count other than one, zero included, leads to the dialog.
				if (fLayerCount == 1 && currentLayer != null)
				{
					currentMap.SetView(currentLayer);
				}
				else
				{
					ViewEntireLayerDlg viewEntireLayerDlg = new ViewEntireLayerDlg(currentMap);
					TeltaTro.Windows.Application.IApplication wApp = Application.Application.GetApplication();
					// The application form is the dialog's owner.
					viewEntireLayerDlg.ShowDialog(wApp.ApplicationForm);
					viewEntireLayerDlg.Dispose();
				}
			}
		}
	

        /// <summary>
        /// Whether the active map contains at least one feature layer.
        /// </summary>
        private bool HasaFeatureLayer
        {
            // Only the count matters here; the layer returned through the out parameter is
            // discarded.
            get
            {
                FeatureLayer currentLayer;
                if (FeatureLayerCount(out currentLayer) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads ActiveMapView without a null check, so callers must make sure a map view is
        /// active. Returns 0 for a map with no feature layers, in which case featureLayer stays
        /// null.
        /// </summary>
        private int FeatureLayerCount(out FeatureLayer featureLayer)
        {
            featureLayer = null;
            Map currentMap = ActiveMapView.MapControl.Map;
            MapLayerEnumerator featureLayers = currentMap.Layers.GetMapLayerEnumerator();
            int fLayerCount = 0;
            while (featureLayers.MoveNext())
            {
                if (featureLayers.Current is FeatureLayer)
                {
                    featureLayer = featureLayers.Current as FeatureLayer;
                    fLayerCount++;
                }
            }
            return fLayerCount;
        }

        /// <summary>
        /// Overrides the MapCommandBase handler; the delegate that base class subscribes calls this
        /// override in its place.
        /// </summary>
        protected override void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
        {

            if (_currentMapView != null &&
                _currentMapView.MapControl != null &&
                _currentMapView.MapControl.Map != null)
            {

                // Unhooks the old map before _currentMapView is replaced, because after this point
                // the old map can no longer be reached.
                UnsubscribeFromLayersBaseEvents(_currentMapView.MapControl.Map.Layers);
            }

            _currentMapView = ActiveMapView;

            if (_currentMapView != null &&
                _currentMapView.MapControl != null &&
                _currentMapView.MapControl.Map != null)
            {
                SubscribeToLayersBaseEvents(_currentMapView.MapControl.Map.Layers);
                // Enabled only when the new map has at least one feature layer.
                SetEnabled(HasaFeatureLayer);
            }
            else
            {
                SetEnabled(false);
            }
        }

        private void SubscribeToFeatureLayerEvents(FeatureLayer lyr)
        {
            // Adding, removing or clearing a feature layer's modifiers also re-checks the enabled
            // state.
            lyr.Modifiers.Added += Map_ModifiersChanged;
            lyr.Modifiers.Removed += Map_ModifiersChanged;
            lyr.Modifiers.RemovedAll += Map_ModifiersChanged;
        }
        private void UnsubscribeFromFeatureLayerEvents(FeatureLayer lyr)
        {
            lyr.Modifiers.Added -= Map_ModifiersChanged;
            lyr.Modifiers.Removed -= Map_ModifiersChanged;
            lyr.Modifiers.RemovedAll -= Map_ModifiersChanged;
        }
        private void UnsubscribeFromLayersBaseEvents(LayersBase layers)
        {
            // unhook GroupLayer event members:

            layers.Added -= Map_LayerAdded;
            // Removes the same handlers that SubscribeToLayersBaseEvents added, layer by layer.
            layers.Removed -= Map_LayerRemoved;

            MapLayerEnumerator layerEnumerator = layers.GetMapLayerEnumerator();
            foreach (IMapLayer lyr in layerEnumerator)
            {
                if (lyr is FeatureLayer)
                {
                    UnsubscribeFromFeatureLayerEvents((FeatureLayer)lyr);
                }
                else if (lyr is GroupLayer)
                {
                    // Group layers have their own Added and Removed events, which send layer
                    // changes inside a group to the same handlers.
                    GroupLayer gl = lyr as GroupLayer;
                    gl.Added -= Map_LayerAdded;
                    gl.Removed -= Map_LayerRemoved;
                }
            }
        }

        private void SubscribeToLayersBaseEvents(LayersBase layers)
        {
            layers.Added += Map_LayerAdded;
            layers.Removed += Map_LayerRemoved;

            // Hooks the collection's own events first, then each feature layer's modifiers and
            // each group layer's add and remove events.
            MapLayerEnumerator layerEnumerator = layers.GetMapLayerEnumerator();
            foreach (IMapLayer lyr in layerEnumerator)
            {
                if (lyr is FeatureLayer)
                {
                    SubscribeToFeatureLayerEvents((FeatureLayer)lyr);
                }
                else if (lyr is GroupLayer)
                {
                    GroupLayer gl = lyr as GroupLayer;
                    gl.Added += Map_LayerAdded;
                    gl.Removed += Map_LayerRemoved;
                }
            }
        }

        void Map_ModifiersChanged(object sender, CollectionEventArgs e)
        {
            // The && stops evaluation when no map view is active, so HasaFeatureLayer, which needs
            // one, is never reached in that case.
            SetEnabled((ActiveMapView != null) &&
            HasaFeatureLayer);
        }

        void Map_LayerAdded(object sender, CollectionEventArgs e)
        {
            // The enabled state is set before the new layer is hooked; the check reads the whole
            // map each time.
            SetEnabled((ActiveMapView != null) &&
            HasaFeatureLayer);
            if (e.Item is FeatureLayer)
            {
                SubscribeToFeatureLayerEvents(e.Item as FeatureLayer);
            }
            else if (e.Item is GroupLayer)
            {
                // A new group layer is handled as a collection of its own, so its contents get
                // hooked too.
                SubscribeToLayersBaseEvents(e.Item as GroupLayer);
            }
        }

        void Map_LayerRemoved(object sender, CollectionEventArgs e)
        {
            SetEnabled((ActiveMapView != null) &&
            HasaFeatureLayer);
            if (e.Item is FeatureLayer)
            {
                UnsubscribeFromFeatureLayerEvents(e.Item as FeatureLayer);
            }
            else if (e.Item is GroupLayer)
            {
                // A removed group layer has its own events and those of its contents unhooked.
                UnsubscribeFromLayersBaseEvents(e.Item as GroupLayer);
            }
        }

        
    }
}
