/*
 * Wraps a map-window group layer whose children are a GroupChildLayers list. New groups or layers
 * are added by running a command string, then found through the last layer event in Maps and
 * looked up by that event's layer number. Disposal releases the child list before the base layer.
 */
using System;
using System.Collections.Generic;
using TeltaTro.MelsaNex.Dialogs;


namespace TeltaTro.Types.Data
{
    internal class GroupLayer : Layer, IGroupLayer
    {
        bool _disposed = false;

        internal GroupLayer(LayerDefinition layerDefinition, IMap map, IEnumerable<LayerDefinition> layerDefinitions)
            : base(layerDefinition, map)
        {
            _layerDefinition = layerDefinition;
            Layers = new GroupChildLayers(_layerDefinition, layerDefinitions, map);
        }

        public ILayersList Layers { get; private set; }

        public IGroupLayer AddGroup(string groupName, int position = 0)
        {
            if (!string.IsNullOrWhiteSpace(groupName))
            {
                // Quotes in the name are doubled so it stays inside its quoted literal; the
                // position clause is added only above zero, e.g. 3 appends " position 3".
                RunMapBasicCommand(string.Format("Add Map Window {0} GroupLayer(\"{1}\") DestGroupLayer {2}", _windowId,
                    groupName.Replace("\"", "\"\""), Id)
                                   + (position > 0 ? string.Format(" position {0}", position) : string.Empty));
                // Success is judged only by the latest layer event being an add of a group layer;
                // otherwise, as for a blank name, null is returned.
                if (Maps.LastLayerEvent != null
                    && Maps.LastLayerEvent.EventType == LayerEventTypes.LayerAdd
                    && Maps.LastLayerEvent.IsGroupLayer)
                {
                    var layerNumber = Maps.LastLayerEvent.LayerNumber;
                    return Map.Layers.GetGroupLayer(layerNumber);
                }
            }
            return null;
        }

        public ILayer AddLayer(string tableAlias, int position = 0)
        {
            if (!string.IsNullOrWhiteSpace(tableAlias))
            {
                RunMapBasicCommand(string.Format("Add Map Window {0} Layer {1} DestGroupLayer {2}", _windowId,
                    tableAlias, Id) +
                                   (position > 0 ? string.Format(" position {0}", position) : string.Empty));

                // Same check as in AddGroup, except that the event must be for a plain layer, not
                // a group.
                if (Maps.LastLayerEvent != null
                    && Maps.LastLayerEvent.EventType == LayerEventTypes.LayerAdd
                    && !Maps.LastLayerEvent.IsGroupLayer)
                {
                    var layerNumber = Maps.LastLayerEvent.LayerNumber;
                    return Map.Layers.GetLayer(layerNumber);
                }
            }

            return null;
        }

        public void UnGroup()
        {
            Map.Layers.UnGroup(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    // Layers is set to null after disposal; the finally block still marks this
                    // object disposed and calls the base if that throws.
                    if (Layers is IDisposable)
                        ((IDisposable) Layers).Dispose();
                    Layers = null;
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
