/*
 * Presents a layer's hotlinks as an indexable, enumerable collection of IHotLinkDefinition
 * wrappers. It changes them by running MapBasic "Activate" commands against the stored window and
 * layer ids. Reads come from the model sequence passed in, and Count and the indexer re-walk that
 * sequence on each call. The indexer caches wrappers by Id in one list. Each enumeration disposes
 * the previous enumeration's wrappers and builds fresh ones. Dispose releases both lists and drops
 * the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    internal class HotLinkDefinitions : CrossAppDomainObject, IHotLinkDefinitions
    {
        [NonSerialized]
        private IEnumerable<HotlinkDefinition> _hotLinkDefinitions;
        [NonSerialized]
        private readonly IList<IHotLinkDefinition> _proxyObjectList;
        [NonSerialized]
        private IList<IHotLinkDefinition> _enmrList;
        private int _windowId;
        private int _layerId;
        private bool _disposed = false;

        public HotLinkDefinitions(IEnumerable<HotlinkDefinition> hotLinkDefinitions, int windowId, int layerId)
        {
            _hotLinkDefinitions = hotLinkDefinitions;
            _windowId = windowId;
            _layerId = layerId;
            _proxyObjectList = new List<IHotLinkDefinition>();
        }

        /// <summary>
        /// Builds one comma-separated Add list for all entries. Entries with a blank expression are
        /// skipped, and nothing is run for null, empty or all-blank input.
        /// </summary>
        public void AddHotlink(IHotLinkDefinition[] hotLinkDefinitions)
        {
            string cmd = "";
            if (hotLinkDefinitions != null && hotLinkDefinitions.Length > 0)
            {
                foreach (IHotLinkDefinition hDef in hotLinkDefinitions)
                {
                    if (string.IsNullOrWhiteSpace(hDef.Expression)) continue;
                    // Each entry reads "using <expression> on <mode description> relative path
                    // on|off enable on|off ", plus "Alias <alias>" when an alias is set, then a
                    // comma.
                    cmd += "using " + hDef.Expression + " on " + hDef.Mode.GetDescription() + " relative path " + (hDef.Relative ? "on" : "off") + " enable " + (hDef.Enabled ? "on" : "off") + 
                        " " + (string.IsNullOrWhiteSpace(hDef.Alias) ? "" : "Alias " + hDef.Alias) + ",";
                }
                // The trailing comma is removed before the command is built.
                cmd = cmd.TrimEnd(',');
                if (!string.IsNullOrWhiteSpace(cmd))
                {
                    RunMapBasicCommand(string.Format("set map window {0} layer {1} Activate Add {2}", _windowId, _layerId, cmd));
                }
            }
        }

        public void RemoveHotlink(Int32 id)
        {
            // The id is the one-based Id that the wrappers report.
            RunMapBasicCommand(string.Format("set map window {0} layer {1} Activate Remove {2}", _windowId, _layerId, id));
        }

        public void RemoveHotlink(IHotLinkDefinition hotLinkDefinition)
        {
            if (hotLinkDefinition != null)
            {
                RemoveHotlink(hotLinkDefinition.Id);
            }
        }

        public void Clear()
        {
            RunMapBasicCommand(string.Format("set map window {0} layer {1} Activate Remove All", _windowId, _layerId));
        }

        public IHotLinkDefinition this[int index]
        {
            // ElementAt walks the sequence each time, so an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            get { return GetProxyControl(_hotLinkDefinitions.ElementAt(index)); }
        }

        public int Count
        {
            get { return _hotLinkDefinitions.Count(); }
        }

        public IEnumerator<IHotLinkDefinition> GetEnumerator()
        {
            // Disposing the old wrappers here is why items from a previous enumeration become
            // unusable once GetEnumerator runs again.
            if (_enmrList != null)
            {
                for (int itr = 0; itr < _enmrList.Count; itr++)
                {
                    var proxyObject = _enmrList[itr] as CrossAppDomainObject;
                    proxyObject?.Dispose();
                }
                _enmrList = null;
            }

            _enmrList = _hotLinkDefinitions.Cast<HotlinkDefinition>().Select(itm => new HotLinkDefinition(itm)).ToList<IHotLinkDefinition>();
            return _enmrList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IHotLinkDefinition GetProxyControl(HotlinkDefinition htDef)
        {
            int id = htDef.Index + 1;
            // The cache is matched on wrapper Id, which is the zero-based Index + 1.
            IHotLinkDefinition control = _proxyObjectList.FirstOrDefault(ctrl => ctrl.Id == id);

            if (control == null)
            {
                control = new HotLinkDefinition(htDef);
                if (control != null)
                {
                    _proxyObjectList.Add(control);
                }
            }

            return control;
        }

        private void RunMapBasicCommand(string command)
        {
            // Every command checks disposal first. An ExternalException from the host is rethrown
            // as MapBasicException with the same message and error code.
            CheckIfDisposed();
            try
            {
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, false, false);
            }
            catch (ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            try
            {
                if (disposing)
                {
                    DisposeCollection(_enmrList, _proxyObjectList);
                    _enmrList?.Clear();
                    _enmrList = null;

                    _proxyObjectList.Clear();
                    _hotLinkDefinitions = null;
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
