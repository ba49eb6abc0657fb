/*
 * Presents an untyped list of ribbon tab controls as a collection of IRibbonTab proxies usable
 * from another app domain. Proxies handed out by Create and the indexers are cached in
 * _proxyObjectList and found again by tab Name. GetEnumerator instead builds a separate fresh set
 * on each call and disposes the set from the call before. Removal through Remove, RemoveAt and
 * Clear only affects tabs flagged as user-added. Remove, IndexOf, Insert, Add and Contains swallow
 * RemotingException, turning a failed call into false, -1 or a no-op.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    internal class TeltaTroRibbonTabCollection : CrossAppDomainObject, IRibbonTabCollection
    {
        [NonSerialized]
        private readonly IList<IRibbonTab> _proxyObjectList;
        [NonSerialized]
        private readonly IList _tabsCollection;
        /// <summary>
        /// Holds the proxies built by the last GetEnumerator call; they are disposed on the next
        /// call and handed to DisposeCollection when this collection is disposed.
        /// </summary>
        [NonSerialized]
        private IList<IRibbonTab> _enmrList;
        private string _fullNamePrefix;

        internal TeltaTroRibbonTabCollection(IList tabsCollection, string fullNamePrefix = "")
        {
            _proxyObjectList = new List<IRibbonTab>();
            _tabsCollection = tabsCollection;
            // Blank or whitespace prefixes are stored as an empty string, so the namespace stamped
            // on tabs is never null or spaces.
            _fullNamePrefix = string.IsNullOrWhiteSpace(fullNamePrefix) ? "" : fullNamePrefix;
        }

        #region ICollection

        /// <summary>
        /// Matches the control by Name rather than by proxy identity, so the first tab with that
        /// name is the one removed. A tab that is not flagged as user-added stays in place and
        /// gives false.
        /// </summary>
        public bool Remove(IRibbonTab ribbonTab)
        {
            try
            {
                //First find the corresponding RibbonTab to remove based on the proxy object
                RibbonTab matchedTab = _tabsCollection.Cast<RibbonTab>().Where(itm => itm.Name == ribbonTab.Name).FirstOrDefault();
                if (matchedTab != null && ((bool)matchedTab.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty)))
                {
                    // Selection is read from the proxy before the control is removed. Afterwards,
                    // if at least two tabs remain, the first tab is checked.
                    var prevTabSelected = ribbonTab.IsSelected;
                    _tabsCollection.Remove(matchedTab);
                    if (prevTabSelected && _tabsCollection.Count > 1)
                    {
                        var tab = _tabsCollection[0] as RibbonTab;
                        if (tab != null) tab.IsChecked = true;
                    }
                    // Only a CrossAppDomainObject proxy is disposed and dropped from the cache;
                    // the control itself has already been removed from the list either way.
                    if(ribbonTab is CrossAppDomainObject)
                    {
                        (ribbonTab as CrossAppDomainObject).ToRemove = true; //this is to be set before Disposed.
                        (ribbonTab as CrossAppDomainObject).Dispose();
                        _proxyObjectList.Remove(ribbonTab);
                    }
                    return true;
                }
            }
            catch (RemotingException)
            { }
            return false;
        }

        /// <summary>
        /// Builds a detached, non-focusable tab flagged as user-added and tagged with the prefix,
        /// and caches its proxy. The control is not yet in the list; Add and Insert put it there. A
        /// null or whitespace name returns null, and the caption falls back to the name.
        /// </summary>
        public IRibbonTab Create(string name, string caption = null)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                var newRibTab = new RibbonTab { Name = name };
                newRibTab.Caption = caption ?? name;
                newRibTab.Focusable = false;
                newRibTab.SetValue(TeltaTroControlCustomProperties.IsUserAddedProperty, true);
                newRibTab.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                var newTab = new TeltaTroRibbonTab(newRibTab);
                _proxyObjectList.Add(newTab);
                return newTab;
            }
            return null;
        }

        /// <summary>
        /// With a blank name, Create returns null and Add(IRibbonTab) then throws
        /// ArgumentNullException, because null is not a TeltaTroRibbonTab.
        /// </summary>
        public IRibbonTab Add(string name, string caption)
        {
            var @tab = Create(name, caption);
            Add(@tab);
            return @tab;
        }
        public IRibbonTab Insert(int index, string name, string caption)
        {
            var @tab = Create(name, caption);
            Insert(index, @tab);
            return @tab;
        }

        /// <summary>
        /// Finds the first control with the given name and returns its cached proxy, creating,
        /// tagging and caching one on first access. An unknown name gives null.
        /// </summary>
        public IRibbonTab this[string name]
        {
            get
            {
                //Search for the RibbonTab first;
                var tab = _tabsCollection.Cast<RibbonTab>().Where(itm => itm.Name == name).FirstOrDefault();
                if (tab != null)
                {
                    var proxyTab = _proxyObjectList.FirstOrDefault(item => item.Name == name);
                    if (proxyTab == null)
                    {
                        proxyTab = new TeltaTroRibbonTab(tab);
                        tab.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                        //Track only initialized tabs
                        if (proxyTab != null)
                        {
                            _proxyObjectList.Add(proxyTab);
                        }
                    }
                    return proxyTab;
                }
                return null;
            }
        }

        #endregion

        #region IList<IRibbonTab>

        /// <summary>
        /// Accepts only TeltaTroRibbonTab proxies; anything else, including null, throws
        /// ArgumentNullException. A disconnected proxy gives -1.
        /// </summary>
        public int IndexOf(IRibbonTab item)
        {
            try
            {
                var ribbonTab = item as TeltaTroRibbonTab;
                if (ribbonTab == null)
                {
                    throw new ArgumentNullException("item");
                }
                return _tabsCollection.IndexOf(ribbonTab.Tab);
            }
            catch (RemotingException)
            {
                return -1;
            }
        }

        /// <summary>
        /// The argument checks are not caught, since only RemotingException is. A negative index
        /// gives ArgumentException, and an item that is not a TeltaTroRibbonTab gives
        /// ArgumentNullException.
        /// </summary>
        public void Insert(int index, IRibbonTab item)
        {
            try
            {
                if (index < 0)
                {
                    throw new ArgumentException("index");
                }
                var ribbonTab = item as TeltaTroRibbonTab;
                if (ribbonTab == null)
                {
                    throw new ArgumentNullException("item");
                }
                _tabsCollection.Insert(index, ribbonTab.Tab);
            }
            catch (RemotingException)
            { }
        }

        /// <summary>
        /// A negative index throws, and a tab at the index that is not user-added is silently kept.
        /// The cached proxy is looked up by name before the control is removed, then disposed and
        /// dropped from the cache.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0)
            {
                throw new ArgumentException("index");
            }

            var matchedTab = _tabsCollection[index] as RibbonTab;
            if (matchedTab != null && ((bool)matchedTab.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty)))
            {
                var matchedRibbonTab = _proxyObjectList.FirstOrDefault(tab => tab.Name == matchedTab.Name);
                _tabsCollection.RemoveAt(index);
                if(matchedRibbonTab is CrossAppDomainObject)
                {
                    (matchedRibbonTab as CrossAppDomainObject).ToRemove = true; //this is to be set before Disposed.
                    (matchedRibbonTab as CrossAppDomainObject).Dispose();
                    _proxyObjectList.Remove(matchedRibbonTab);
                }
            }
        }

        /// <summary>
        /// Finds the cached proxy by the name of the control at the index, creating and caching one
        /// if none exists. Items cannot be replaced through this indexer.
        /// </summary>
        public IRibbonTab this[int index]
        {
            get
            {
                var tab = _tabsCollection[index] as RibbonTab;
                var name = tab?.Name;
                var proxyTab = _proxyObjectList.FirstOrDefault(ctrl => ctrl.Name == name);
                if (proxyTab == null)
                {
                    tab = _tabsCollection[index] as RibbonTab;
                    proxyTab = new TeltaTroRibbonTab(tab);
                    tab.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                    //Track only initialized tabs
                    if (proxyTab != null)
                    {
                        _proxyObjectList.Add(proxyTab);
                    }
                }
                return proxyTab;
            }
            set
            {
                throw new NotSupportedException(Resources.Error_Property_Setter_Not_Supported);
            }
        }
        #endregion

        #region ICollection<IRibbonTab>

        public void Add(IRibbonTab item)
        {
            try
            {
                var ribbonTab = item as TeltaTroRibbonTab;
                if (ribbonTab == null)
                {
                    throw new ArgumentNullException("item");
                }
                _tabsCollection.Add(ribbonTab.Tab);
            }
            catch (RemotingException)
            { }
        }

        /// <summary>
        /// Removes only user-added tabs. After a removal, i stays put because the next tab shifts
        /// into slot i, and count drops by one. Example: [built-in, user, user, built-in] removes
        /// at index 1 twice, leaving [built-in, built-in], and the loop stops at i = 2.
        /// </summary>
        public void Clear()
        {
            var count = _tabsCollection.Count;
            var i = 0;
            while (i < count)
            {
                var matchedTab = _tabsCollection[i] as RibbonTab;
                if (matchedTab != null && ((bool)matchedTab.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty)))
                {
                    RemoveAt(i);
                    count--;
                }
                else
                    i++;
            }
        }

        public bool Contains(IRibbonTab item)
        {
            try
            {
                var ribbonTab = item as TeltaTroRibbonTab;
                if (ribbonTab == null)
                {
                    throw new ArgumentNullException("item");
                }
                return _tabsCollection.Contains(ribbonTab.Tab);
            }
            catch (RemotingException)
            { return false; }
        }

        public void CopyTo(IRibbonTab[] array, int arrayIndex)
        {
            throw new NotSupportedException(Resources.Error_Method_NotSupported);
        }

        /// <summary>
        /// Counts every control in the list, including built-in tabs that Remove and Clear leave
        /// alone.
        /// </summary>
        public int Count
        {
            get { return _tabsCollection.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion

        #region IEnumerable<IRibbonTab>

        /// <summary>
        /// Each call disposes the proxies from the previous enumeration, so a proxy obtained by
        /// enumerating must not be used after the next enumeration starts. These proxies are not
        /// added to the cache used by the indexers.
        /// </summary>
        public IEnumerator<IRibbonTab> GetEnumerator()
        {
            if (_enmrList != null)
            {
                for (int i = 0; i < _enmrList.Count; i++)
                {
                    var ctrl = _enmrList[i] as CrossAppDomainObject;
                    if (ctrl != null)
                    { ctrl.Dispose(); }
                }
                _enmrList = null;
            }
            _enmrList = new List<IRibbonTab>();
            foreach (RibbonTab tab in _tabsCollection)
            {
                tab.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                _enmrList.Add(new TeltaTroRibbonTab(tab));
            }
            return _enmrList.GetEnumerator();
        }

        #endregion

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private bool _disposed;
        /// <summary>
        /// Repeat calls return at once. The finally block sets the flag and calls the base even if
        /// disposing the proxy lists throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    DisposeCollection(_enmrList, _proxyObjectList);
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
