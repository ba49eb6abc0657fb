/*
 * Presents a WPF list of ribbon gallery group elements as a list of ITeltaTroControl proxies that
 * can be used across application domains. The indexers map an element to a proxy by reusing one
 * from _proxyObjectList with the same Name, or else by building one with GetProxyControl and
 * caching it, while enumeration builds a fresh set each time. Writes accept only
 * TeltaTroRibbonGalleryGroup proxies and put their ActualControl into the wrapped list. Elements
 * are matched by Name rather than by reference, and Clear and RemoveAt touch only elements flagged
 * with IsUserAddedProperty. Remoting failures are swallowed and reported as false, -1 or no
 * change.
 */
using TeltaTro.Types.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    internal class TeltaTroGalleryGroupCollection : CrossAppDomainObject, ITeltaTroGalleryGroupCollection
    {
        /// <summary>
        /// Stored by reference, so adds and removes act directly on the caller's list.
        /// </summary>
        [NonSerialized]
        private readonly IList _collection;
        /// <summary>
        /// Cache of proxies handed out by Create and the indexers, looked up by Name; Remove and
        /// RemoveAt dispose and drop entries, and Dispose releases what is left.
        /// </summary>
        [NonSerialized]
        private readonly IList<ITeltaTroControl> _proxyObjectList;
        /// <summary>
        /// Proxies from the latest enumeration, kept so that the next GetEnumerator call or Dispose
        /// can release them.
        /// </summary>
        private IList<ITeltaTroControl> _enmrList;
        /// <summary>
        /// Prefix passed to every proxy built here and stored on groups made by Create; blank input
        /// becomes an empty string.
        /// </summary>
        private string _fullNamePrefix;
        private bool _disposed;

        public TeltaTroGalleryGroupCollection(IList collection, string fullNamePrefix = "")
        {
            _collection = collection;
            _proxyObjectList = new List<ITeltaTroControl>();
            _fullNamePrefix = String.IsNullOrWhiteSpace(fullNamePrefix) ? "" : fullNamePrefix;
        }

        #region IEnumerable Methods
        public IEnumerator<ITeltaTroControl> GetEnumerator()
        {
            // Each call disposes the proxies of the previous enumeration, so a proxy taken from an
            // earlier foreach must not be used after enumerating again.
            if (_enmrList != null)
            {
                for (int i = 0; i < _enmrList.Count; i++)
                {
                    (_enmrList[i] as CrossAppDomainObject)?.Dispose();
                }
                _enmrList = null;
            }

            // ToList makes a snapshot, so later changes to the wrapped list do not affect a
            // running foreach.
            _enmrList = _collection.Cast<object>().Select(itm => itm.GetProxyControl(_fullNamePrefix)).ToList();
            return _enmrList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region ICollection methods
        public void Add(ITeltaTroControl item)
        {
            try
            {
                var grp = item as TeltaTroRibbonGalleryGroup;
                // Anything other than a TeltaTroRibbonGalleryGroup, including null, is rejected;
                // only that type exposes the WPF control to add.
                if (grp == null) throw new ArgumentNullException(nameof(item));
                // Only the WPF element is stored; the proxy is not added to _proxyObjectList here.
                _collection.Add(grp.ActualControl);
            }
            catch (RemotingException)
            {
            }
        }

        /// <summary>
        /// Removes only elements flagged as user added; every other group stays.
        /// </summary>
        public void Clear()
        {
            int count = _collection.Count;

            // i advances only when nothing is removed, because a removal shifts the next element
            // into slot i. With [A user, B, C user]: A goes and count is 2; B is kept and i
            // becomes 1; C goes and count is 1, leaving [B].
            for (var i = 0; i < count;)
            {
                var itm = _collection[i] as FrameworkElement;
                if (itm != null && (bool)itm.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty) == true)
                {
                    this.RemoveAt(i);
                    count--;
                }
                else i++;
            }
        }

        public bool Contains(ITeltaTroControl item)
        {
            try
            {
                var grp = item as TeltaTroRibbonGalleryGroup;
                if (grp == null) throw new ArgumentNullException(nameof(item));
                // Matching is by Name, so a different proxy that has the same Name counts as
                // contained.
                return _collection.Cast<FrameworkElement>().Where(itm => itm.Name == grp.Name).FirstOrDefault() != null;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        public void CopyTo(ITeltaTroControl[] array, int arrayIndex)
        {
            throw new NotSupportedException(Resources.Error_Method_NotSupported);
        }

        /// <summary>
        /// Only names of proxies already cached in _proxyObjectList are found; a group that was
        /// never reached through Create or an indexer gives false.
        /// </summary>
        public bool Remove(string name)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(name))
                    return false;
                var itemToRemove = _proxyObjectList.FirstOrDefault(item => item.Name == name);

                if (itemToRemove != null)
                {
                    return this.Remove(itemToRemove);
                }

                return false;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        public bool Remove(ITeltaTroControl item)
        {
            try
            {
                var grp = item as TeltaTroRibbonGalleryGroup;
                if (grp == null) throw new ArgumentNullException(nameof(item));
                var itemToRemove = _collection.Cast<FrameworkElement>().Where(itm => itm.Name == grp.Name).FirstOrDefault();

                if (itemToRemove != null)
                {
                    // After the element is removed, the proxy is flagged ToRemove, disposed and
                    // dropped from the cache, so the caller's reference must not be used again.
                    _collection.Remove(itemToRemove);

                    grp.ToRemove = true;
                    grp.Dispose();
                    _proxyObjectList.Remove(item);

                    return true;
                }
                return false;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
        #endregion

        #region IList Methods
        public int IndexOf(ITeltaTroControl item)
        {
            try
            {
                var grp = item as TeltaTroRibbonGalleryGroup;
                if (grp == null) throw new ArgumentNullException(nameof(item));

                var itemFound = _collection.Cast<FrameworkElement>().Where(itm => itm.Name == grp.Name).FirstOrDefault();
                if (itemFound != null)
                {
                    return _collection.IndexOf(itemFound);
                }
                return -1;
            }
            catch (RemotingException)
            {
                return -1;
            }
        }

        public void Insert(int index, ITeltaTroControl item)
        {
            try
            {
                // Only negative indexes are rejected here; an index past the end is left to the
                // wrapped list.
                if (index < 0) throw new ArgumentException(nameof(index));
                var grp = item as TeltaTroRibbonGalleryGroup;
                if (grp == null) throw new ArgumentNullException(nameof(item));
                _collection.Insert(index, grp.ActualControl);
            }
            catch (RemotingException)
            {
            }
        }

        /// <summary>
        /// An element not flagged as user added is left in place without any error.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0) throw new ArgumentException(nameof(index));
            var control = _collection[index] as FrameworkElement;
            if (control != null && (bool)control.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty) == true)
            {
                var itemToRemove = _proxyObjectList.FirstOrDefault(ctrl => ctrl.Name == control.Name);

                _collection.RemoveAt(index);

                // A user-added element with no cached proxy is still removed from the list; only
                // the proxy cleanup is skipped.
                if (itemToRemove is CrossAppDomainObject)
                {
                    (itemToRemove as CrossAppDomainObject).ToRemove = true;
                    (itemToRemove as CrossAppDomainObject).Dispose();
                    _proxyObjectList.Remove(itemToRemove);
                }
            }
        }

        public ITeltaTroControl this[int index]
        {
            get
            {
                // Looks for a cached proxy by the element's Name before building a new one.
                var ctrlName = (_collection[index] as FrameworkElement)?.Name;
                var ctrl = _proxyObjectList.FirstOrDefault(ctrl_ => ctrl_.Name == ctrlName);

                if (ctrl == null)
                {
                    ctrl = _collection[index].GetProxyControl(this._fullNamePrefix);
                    if (ctrl != null) _proxyObjectList.Add(ctrl);
                }
                return ctrl;
            }
            set
            {
                throw new NotSupportedException(Resources.Error_Property_Setter_Not_Supported);
            }
        }
        #endregion

        #region ITeltaTroGalleryGroupCollection methods
        /// <summary>
        /// Builds a detached group that is flagged user added, namespaced and cached, but is not
        /// placed in the wrapped list until Add or Insert is called. Caption defaults to name, and
        /// a blank name returns null.
        /// </summary>
        public ITeltaTroControl Create(string name, string caption = null)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                var grp = new RibbonGalleryGroup
                {
                    Name = name,
                    Label = caption ?? name
                };

                grp.SetValue(TeltaTroControlCustomProperties.IsUserAddedProperty, true);
                grp.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, this._fullNamePrefix);
                var newGroup = new TeltaTroRibbonGalleryGroup(grp);
                _proxyObjectList.Add(newGroup);
                return newGroup;
            }
            return null;
        }

        /// <summary>
        /// A blank name makes Create return null, which the typed Add then rejects with
        /// ArgumentNullException.
        /// </summary>
        public ITeltaTroControl Add(string name, string caption = null)
        {
            var newControl = Create(name, caption);
            this.Add(newControl);
            return newControl;
        }

        public ITeltaTroControl Insert(int index, string name, string caption = null)
        {
            var newControl = Create(name, caption);
            this.Insert(index, newControl);
            return newControl;
        }

        public ITeltaTroControl this[string name]
        {
            get
            {
                // The wrapped list is checked first, so a cached proxy whose element is gone is
                // not returned; an unknown name gives null.
                var grpInRibbon = _collection.Cast<FrameworkElement>().Where(ctrl => ctrl.Name == name).FirstOrDefault();
                if (grpInRibbon != null)
                {
                    var ctrl = this._proxyObjectList.FirstOrDefault(ctrl_ => ctrl_.Name == name);

                    if (ctrl == null)
                    {
                        ctrl = grpInRibbon.GetProxyControl(this._fullNamePrefix);
                        if (ctrl != null) this._proxyObjectList.Add(ctrl);
                    }

                    return ctrl;
                }
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Runs only once, and later calls return at once. Both proxy lists go to DisposeCollection
        /// only when disposing is true, and the base Dispose runs even if that throws.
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
