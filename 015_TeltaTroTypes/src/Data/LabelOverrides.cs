/*
 * Keeps the label overrides of one parent layer as a layer list and turns its add and remove calls
 * into MapBasic Set Map Window commands. AddOverride creates a new override under the parent layer
 * with a zoom range. RemoveLayer deletes an override, then drops its proxy from the list and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.MapBasicTools;
using TeltaTro.MelsaNex.Collections;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the LabelOverrides object type
    /// </summary>
    internal sealed class LabelOverrides : LayersList, ILabelOverrides
    {
        #region serializable fields
        /// <summary>
        /// Its Id is the layer number in the Add command; RemoveLayer uses each layer's own
        /// ParentLayerId instead.
        /// </summary>
        [NonSerialized]
        internal LayerDefinition _parentLayerDefinition; 
        #endregion

        private bool _disposed;

        // for apis and internal testing
        public LabelOverrides(LayerDefinition parentLayerDefinition, PropertyCollection<LayerDefinition> layerDefinitions, IMap map) :
            base(layerDefinitions, map)
        {
            _parentLayerDefinition = parentLayerDefinition;
        }

        #region ILabelOverrides implementation
        public void AddOverride(LayerZoomRange displayZoomRange)
        {
            if (displayZoomRange == null)
            {
                // With no range given, the override spans 0 to 100000 in the map's distance units,
                // since none is resolved just below.
                displayZoomRange = new LayerZoomRange(0, 100000, DistanceUnit.none);
            }
            var distUnit = displayZoomRange.Unit;
            if (displayZoomRange.Unit == DistanceUnit.none)
            {
                // DistanceUnit.none is replaced by the map's units, so the Units clause carries a
                // unit description.
                distUnit = _map.DistanceUnits;
            }
            try
            {
                this.RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Override " +
                    "Add Zoom({2}, {3}) Units \"{4}\"", _windowId, _parentLayerDefinition.Id,
                    displayZoomRange.MinZoom, displayZoomRange.MaxZoom, distUnit.GetDescription()));
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }


        }

        // remove the target label layer from its label override group layer
        public override void RemoveLayer(ILayer layer)
        {
            // Null layers, and layers whose ParentLayerId is 0 or less, are ignored, so only
            // override layers reach the command.
            if (layer != null && layer.ParentLayerId > 0)
            {
                try
                {
                    this.RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Override Remove {2}",
                           _windowId, layer.ParentLayerId, layer.Id));
                }
                catch (System.Runtime.InteropServices.ExternalException ex)
                {
                    throw new MapBasicException(ex.Message, ex.ErrorCode);
                }
                finally
                {
                    // Runs even when the command throws, so the proxy leaves the list and is
                    // disposed before the MapBasicException propagates.
                    _proxyObjectList.Remove(layer);
                    if (layer is IDisposable disposableLayer)
                    {
                        disposableLayer.Dispose();
                    }
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clears the parent reference only when disposing; the flag makes repeat calls return
            // at once, and base.Dispose runs in finally.
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    _parentLayerDefinition = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }

        }

    }


}
