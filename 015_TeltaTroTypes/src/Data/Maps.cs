using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// The open map windows, read from the host's map definitions (by window id). A Map proxy is
    /// made on first use and kept until its window closes.
    /// </summary>
    internal sealed class Maps : CrossAppDomainObject, IMaps
    {
        [NonSerialized]
        private readonly IDictionary<int, MapDefinition> _mapDefinitions;
        [NonSerialized]
        private readonly IWindowList _windows;
        private readonly Dictionary<int, Map> _proxies = new Dictionary<int, Map>();
        private bool _disposed;

        /// <summary>
        /// The last layer event the host reported; layer adds are looked up through it.
        /// </summary>
        internal static LayerEventArgs LastLayerEvent { get; set; }

        internal Maps(IDictionary<int, MapDefinition> mapDefinitions, IWindowList windows)
        {
            _mapDefinitions = mapDefinitions ?? new Dictionary<int, MapDefinition>();
            _windows = windows;
        }

        public IMap this[int index] => GetMapByWindowId(_mapDefinitions.Keys.ElementAt(index));

        public int Count => _mapDefinitions.Count;

        public IMap MostRecentMap =>
            _windows?.Where(w => w.WindowType == WindowType.ViewWindow && _mapDefinitions.ContainsKey(w.WindowId))
                .OrderByDescending(w => w.ActivatedTime).Select(w => GetMapByWindowId(w.WindowId)).FirstOrDefault();

        public IMap AddMap(params ITable[] tables) => AddMap(tables?.Select(t => t.Alias).ToArray());

        /// <summary>
        /// Opens a map window of the tables (Map From …) and returns the map of the new front
        /// window.
        /// </summary>
        public IMap AddMap(params string[] tableAliases)
        {
            if (tableAliases == null || tableAliases.Length == 0)
            {
                return null;
            }
            var app = TeltaTroProApplication.ApplicationInstance;
            app.RunMapBasicCommand("Map From " + string.Join(", ", tableAliases), false, false);
            int.TryParse(app.EvalMapBasicCommand("FrontWindow()", false), out var windowId);
            return GetMapByWindowId(windowId);
        }

        public IMap GetMapByWindowId(int windowId)
        {
            var existing = GetExistingMapByWindowId(windowId);
            if (existing != null)
            {
                return existing;
            }
            var windowInfo = _windows?.FromId(windowId);
            if (windowInfo == null || !_mapDefinitions.TryGetValue(windowId, out var definition))
            {
                return null;
            }
            var map = new Map(definition, windowInfo);
            _proxies[windowId] = map;
            return map;
        }

        internal IMap GetExistingMapByWindowId(int windowId)
        {
            return _proxies.TryGetValue(windowId, out var map) ? map : null;
        }

        public void RemoveMap(IMap map)
        {
            if (map != null)
            {
                RemoveMap(map.WindowInfo.WindowId);
            }
        }

        public void RemoveMap(int windowId)
        {
            TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(string.Format("Close Window {0}", windowId), false, false);
            DisposeProxyObject(windowId);
        }

        /// <summary>
        /// Drops the proxy of a map whose window has closed.
        /// </summary>
        internal void DisposeProxyObject(int windowId)
        {
            if (_proxies.TryGetValue(windowId, out var map))
            {
                _proxies.Remove(windowId);
                map.Dispose();
            }
        }

        public IEnumerator<IMap> GetEnumerator()
        {
            return new TeltaTroCollectionEnumerator<IMap>(_mapDefinitions.Keys.ToList().Select(GetMapByWindowId).Where(m => m != null).ToList().GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            try
            {
                if (disposing)
                {
                    foreach (var map in _proxies.Values)
                    {
                        map.Dispose();
                    }
                    _proxies.Clear();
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
