/*
 * Presents one group layer's children as a layer list by keeping only definitions whose
 * ParentGroup equals the group's Id, and removes a child from the map's layer list and the proxy
 * cache before disposing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    internal sealed class GroupChildLayers : LayersList
    {
        [NonSerialized]
        internal LayerDefinition _groupLayer;

        public GroupChildLayers(LayerDefinition groupLayer,
            IEnumerable<LayerDefinition> layerDefinitions, IMap map) : base(layerDefinitions, map)
        {
            _groupLayer = groupLayer;
        }

        public override void RemoveLayer(ILayer layer)
        {
            if (layer != null)
            {
                _map.Layers.RemoveLayer(layer);
                _proxyObjectList.Remove(layer);
                if (layer is IDisposable)
                {
                    ((IDisposable) layer).Dispose();
                }
            }
        }


        protected override IEnumerable<LayerDefinition> LayerDefinitions
        {
            // The filter runs again on every read, so it reflects the current ParentGroup values.
            get { return _layerDefinitions.Where(l => l.ParentGroup == _groupLayer.Id).ToList(); }
        }
    }
}
