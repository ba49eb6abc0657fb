using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A list of layers of one map, read from the host's layer definitions. Each definition gets
    /// one proxy (Layer, GroupLayer or ThemeLayer), made on first use and kept until the layer
    /// goes away.
    /// </summary>
    internal abstract class LayersList : CrossAppDomainObject, ILayersList
    {
        [NonSerialized]
        protected IEnumerable<LayerDefinition> _layerDefinitions;
        protected readonly List<ILayer> _proxyObjectList = new List<ILayer>();
        protected IMap _map;
        protected int _windowId;
        private bool _disposed;

        protected LayersList(IEnumerable<LayerDefinition> layerDefinitions, IMap map)
        {
            _layerDefinitions = layerDefinitions ?? Enumerable.Empty<LayerDefinition>();
            _map = map;
            _windowId = map.WindowInfo.WindowId;
        }

        /// <summary>
        /// The definitions this list shows, in order.
        /// </summary>
        protected virtual IEnumerable<LayerDefinition> LayerDefinitions => _layerDefinitions;

        public ILayer this[int index] => GetProxy(LayerDefinitions.ElementAt(index));

        public ILayer this[string tableAlias] =>
            GetProxy(LayerDefinitions.FirstOrDefault(l => string.Equals(l.TableName?.Value, tableAlias, StringComparison.OrdinalIgnoreCase)));

        public int Count => LayerDefinitions.Count();

        public ILayer GetLayer(int layerId) =>
            GetProxy(_layerDefinitions.FirstOrDefault(l => l.Id == layerId && l.Type != LayerType.Group));

        public ILayer GetLayer(string layerName) =>
            GetProxy(_layerDefinitions.FirstOrDefault(l => string.Equals(l.TableName?.Value ?? l.Title?.Value, layerName, StringComparison.OrdinalIgnoreCase)));

        public virtual void RemoveLayer(ILayer layer)
        {
            if (layer != null)
            {
                RunMapBasicCommand(string.Format("Remove Map Window {0} Layer {1}", _windowId, layer.Id));
                _proxyObjectList.Remove(layer);
                (layer as IDisposable)?.Dispose();
            }
        }

        public void RemoveLayer(int layerId)
        {
            RemoveLayer(GetLayer(layerId));
        }

        public IEnumerator<ILayer> GetEnumerator()
        {
            return new TeltaTroCollectionEnumerator<ILayer>(LayerDefinitions.Select(GetProxy).ToList().GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Drops the proxy of a layer (or group) the host removed; called on its layer events.
        /// </summary>
        internal void DisposeProxyObject(int layerNumber, bool isGroupLayer)
        {
            foreach (var proxy in _proxyObjectList.Where(p => p.Id == layerNumber && (p.Type == LayerType.Group) == isGroupLayer).ToList())
            {
                _proxyObjectList.Remove(proxy);
                (proxy as IDisposable)?.Dispose();
            }
            foreach (var group in _proxyObjectList.OfType<GroupLayer>())
            {
                (group.Layers as LayersList)?.DisposeProxyObject(layerNumber, isGroupLayer);
            }
        }

        protected ILayer GetProxy(LayerDefinition definition)
        {
            if (definition == null)
            {
                return null;
            }
            var proxy = _proxyObjectList.OfType<Layer>().FirstOrDefault(p => p._layerDefinition == definition);
            if (proxy == null)
            {
                proxy = CreateProxy(definition);
                _proxyObjectList.Add(proxy);
            }
            return proxy;
        }

        protected virtual Layer CreateProxy(LayerDefinition definition)
        {
            switch (definition.Type)
            {
                case LayerType.Group:
                    return new GroupLayer(definition, _map, _layerDefinitions);
                case LayerType.Theme:
                    return new ThemeLayer(definition, _map);
                default:
                    return new Layer(definition, _map);
            }
        }

        protected void RunMapBasicCommand(string command)
        {
            CheckIfDisposed();
            try
            {
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, false, false);
            }
            catch (ExternalException e)
            {
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            try
            {
                if (disposing)
                {
                    foreach (var proxy in _proxyObjectList.OfType<IDisposable>())
                    {
                        proxy.Dispose();
                    }
                    _proxyObjectList.Clear();
                    _layerDefinitions = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// The top level of a map's layers (those in no group).
    /// </summary>
    internal sealed class Layers : LayersList, ILayers
    {
        public Layers(IEnumerable<LayerDefinition> layerDefinitions, IMap map) : base(layerDefinitions, map)
        {
        }

        protected override IEnumerable<LayerDefinition> LayerDefinitions => _layerDefinitions.Where(l => l.ParentGroup == 0);

        public ILayer TargetLayer => _proxyObjectList.FirstOrDefault(l => l.Active);

        public IGroupLayer GetGroupLayer(int groupLayerId) =>
            GetProxy(_layerDefinitions.FirstOrDefault(l => l.Id == groupLayerId && l.Type == LayerType.Group)) as IGroupLayer;

        public ILayer AddLayer(string tableAlias, int position = 0)
        {
            if (string.IsNullOrWhiteSpace(tableAlias))
            {
                return null;
            }
            RunMapBasicCommand(string.Format("Add Map Window {0} Layer {1}", _windowId, tableAlias) +
                               (position > 0 ? string.Format(" position {0}", position) : string.Empty));
            var added = Maps.LastLayerEvent;
            return added != null && added.EventType == LayerEventTypes.LayerAdd && !added.IsGroupLayer
                ? GetLayer(added.LayerNumber) : null;
        }

        public IGroupLayer AddGroup(string groupName, int position = 0)
        {
            if (string.IsNullOrWhiteSpace(groupName))
            {
                return null;
            }
            RunMapBasicCommand(string.Format("Add Map Window {0} GroupLayer(\"{1}\")", _windowId, groupName.Replace("\"", "\"\"")) +
                               (position > 0 ? string.Format(" position {0}", position) : string.Empty));
            var added = Maps.LastLayerEvent;
            return added != null && added.EventType == LayerEventTypes.LayerAdd && added.IsGroupLayer
                ? GetGroupLayer(added.LayerNumber) : null;
        }

        public ILayers MoveIntoGroup(IGroupLayer destGroupLayer, params ILayer[] layers)
        {
            foreach (var layer in layers ?? new ILayer[0])
            {
                MoveToGroup(layer, destGroupLayer?.Id ?? 0);
            }
            return this;
        }

        public ILayers MoveUp(ILayer layer) => Move(layer, -1);

        public ILayers MoveDown(ILayer layer) => Move(layer, 1);

        public void RemoveGroup(int groupId)
        {
            var group = GetGroupLayer(groupId);
            if (group != null)
            {
                RunMapBasicCommand(string.Format("Remove Map Window {0} GroupLayer {1}", _windowId, groupId));
                _proxyObjectList.Remove(group);
                (group as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Moves the group's layers to the group's parent, then removes the empty group.
        /// </summary>
        public void UnGroup(IGroupLayer groupLayer)
        {
            if (groupLayer == null)
            {
                return;
            }
            var parent = groupLayer.GroupId;
            foreach (var layer in groupLayer.Layers.ToList())
            {
                MoveToGroup(layer, parent);
            }
            RemoveGroup(groupLayer.Id);
        }

        public ILayer AddGridline(GridLineCreationProperties gridLineCreationProperties = null)
        {
            var properties = gridLineCreationProperties ?? new GridLineCreationProperties(autoSpacing: true);
            var command = string.Format("Add Map Window {0} Gridline", _windowId);
            if (!string.IsNullOrWhiteSpace(properties.CoordSys))
            {
                command += " " + properties.CoordSys;
            }
            if (properties.Spacing != null)
            {
                var unit = (properties.Unit ?? ReadOnlyLayerList.GetCurrentPaperUnits()).GetDescription();
                command += properties.AutoSpacing
                    ? string.Format(System.Globalization.CultureInfo.InvariantCulture, " Spacing Auto Horizontal {0} Units \"{1}\" Vertical {2} Units \"{1}\"", properties.Spacing.Horizontal, unit, properties.Spacing.Vertical)
                    : string.Format(System.Globalization.CultureInfo.InvariantCulture, " Spacing Horizontal {0} Vertical {1}", properties.Spacing.Horizontal, properties.Spacing.Vertical);
            }
            RunMapBasicCommand(command);
            var added = Maps.LastLayerEvent;
            return added != null && added.EventType == LayerEventTypes.LayerAdd && !added.IsGroupLayer
                ? GetLayer(added.LayerNumber) : null;
        }

        private void MoveToGroup(ILayer layer, int groupId)
        {
            if (layer != null)
            {
                RunMapBasicCommand(string.Format("Set Map Window {0} {1} {2} DestGroupLayer {3}", _windowId,
                    layer.Type == LayerType.Group ? "GroupLayer" : "Layer", layer.Id, groupId));
            }
        }

        /// <summary>
        /// Sends the new order of the top-level layers (Set Map Window … Order).
        /// </summary>
        private ILayers Move(ILayer layer, int step)
        {
            var ids = LayerDefinitions.Select(l => l.Id).ToList();
            var index = layer == null ? -1 : ids.IndexOf(layer.Id);
            var target = index + step;
            if (index >= 0 && target >= 0 && target < ids.Count)
            {
                ids[index] = ids[target];
                ids[target] = layer.Id;
                RunMapBasicCommand(string.Format("Set Map Window {0} Order {1}", _windowId, string.Join(", ", ids)));
            }
            return this;
        }
    }

    /// <summary>
    /// The style overrides of a layer.
    /// </summary>
    internal sealed class StyleOverrides : LayersList, IStyleOverrides
    {
        [NonSerialized]
        internal LayerDefinition _parentLayerDefinition;

        public StyleOverrides(LayerDefinition parentLayerDefinition, IEnumerable<LayerDefinition> layerDefinitions, IMap map)
            : base(layerDefinitions, map)
        {
            _parentLayerDefinition = parentLayerDefinition;
        }

        public void AddOverride(LayerZoomRange displayZoomRange = null)
        {
            if (displayZoomRange == null)
            {
                displayZoomRange = new LayerZoomRange(0, 100000, DistanceUnit.none);
            }
            var distUnit = displayZoomRange.Unit == DistanceUnit.none ? _map.DistanceUnits : displayZoomRange.Unit;
            RunMapBasicCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Set Map Window {0} Layer {1} Style Override Add Zoom({2}, {3}) Units \"{4}\"",
                _windowId, _parentLayerDefinition.Id, displayZoomRange.MinZoom, displayZoomRange.MaxZoom, distUnit.GetDescription()));
        }

        public override void RemoveLayer(ILayer layer)
        {
            if (layer != null && layer.ParentLayerId > 0)
            {
                try
                {
                    RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Style Override Remove {2}",
                        _windowId, layer.ParentLayerId, layer.Id));
                }
                finally
                {
                    _proxyObjectList.Remove(layer);
                    (layer as IDisposable)?.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// The categories (bins) of a theme layer; they cannot be added or removed.
    /// </summary>
    internal sealed class ReadOnlyLayerList : LayersList, IReadOnlyList<ILayer>
    {
        private readonly int _themeLayerId;
        private readonly ThemeType _themeType;

        public ReadOnlyLayerList(IEnumerable<LayerDefinition> layerDefinitions, IMap map, int themeLayerId, ThemeType themeType)
            : base(layerDefinitions, map)
        {
            _themeLayerId = themeLayerId;
            _themeType = themeType;
        }

        public override void RemoveLayer(ILayer layer)
        {
            throw new NotSupportedException(Properties.Resources.Error_Method_NotSupported);
        }

        /// <summary>
        /// The session's paper units (SessionInfo), as gridline spacing commands take them.
        /// </summary>
        internal static PaperUnits GetCurrentPaperUnits()
        {
            var units = TeltaTroProApplication.ApplicationInstance?.EvalMapBasicCommand("SessionInfo(SESSION_INFO_PAPER_UNITS)", false);
            return units.GetEnumFromDescription<PaperUnits>();
        }
    }
}
