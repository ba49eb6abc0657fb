/*
 * Defines attached dependency properties that store extra metadata on WPF elements, and a list
 * wrapper that shows a live IList of WPF elements as a list of ITeltaTroControl proxies. The
 * wrapper matches proxies to elements by Name. It caches the proxies handed out by its indexers
 * and Create in _proxyObjectList. Add and Insert read the element out of a proxy's non-public
 * ActualControl field by reflection. Create builds a detached element and proxy, marks the element
 * IsUserAdded and registers it in AddInControlsEnumerator.Instance under a new ControlId. The
 * removal paths only take out IsUserAdded elements, unregister their id, dispose their proxy and
 * update the optional parent element's Tag flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    /// <summary>
    /// Each property has a static Set/Get pair that calls SetValue/GetValue on the given object. A
    /// getter returns the registered default until the matching setter has run on that object.
    /// </summary>
    internal static class TeltaTroControlCustomProperties
    {
		/// <summary>
		/// Untyped slot with a default of null.
		/// </summary>
		public static readonly DependencyProperty TeltaTroControlTagProperty = DependencyProperty.Register("TeltaTroControlTag", typeof(object), typeof(FrameworkElement), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty OwnerHandleProperty = DependencyProperty.Register("OwnerHandle", typeof(UIntPtr), typeof(FrameworkElement), new FrameworkPropertyMetadata(UIntPtr.Zero));

		/// <summary>
		/// Create writes the collection's name prefix here. A collection with a blank prefix
		/// therefore writes string.Empty, which is the same as the default.
		/// </summary>
		public static readonly DependencyProperty NamespaceProperty = DependencyProperty.Register("Namespace", typeof(string), typeof(FrameworkElement), new FrameworkPropertyMetadata(string.Empty));

		public static void SetNamespace(DependencyObject d, string value)
		{
			d.SetValue(NamespaceProperty, value);
		}
		public static string GetNamespace(DependencyObject d)
		{
			return (string)d.GetValue(NamespaceProperty);
		}

		public static void SetOwnerHandle(DependencyObject d, UIntPtr value)
		{
			d.SetValue(OwnerHandleProperty, value);
		}
		public static UIntPtr GetOwnerHandle(DependencyObject d)
		{
			return (UIntPtr)d.GetValue(OwnerHandleProperty);
		}

		public static void SetTeltaTroControlTag(DependencyObject d, object value)
		{
			d.SetValue(TeltaTroControlTagProperty, value);
		}
		public static object GetTeltaTroControlTag(DependencyObject d)
		{
			return d.GetValue(TeltaTroControlTagProperty);
		}

		/// <summary>
		/// Create sets this to true. Clear, Remove and RemoveAt only take out elements where it
		/// reads true, so elements put into the list by other code are left in place.
		/// </summary>
		public static readonly DependencyProperty IsUserAddedProperty = DependencyProperty.Register("IsUserAdded", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));
		public static void SetIsUserAdded(DependencyObject d, bool value)
		{
			d.SetValue(IsUserAddedProperty, value);
		}
		public static bool GetIsUserAdded(DependencyObject d)
		{
			return (bool)d.GetValue(IsUserAddedProperty);
		}

		public static readonly DependencyProperty IsQatItemProperty = DependencyProperty.Register("IsQatItem", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));
		public static void SetIsQatItem(DependencyObject d, bool value)
		{
			d.SetValue(IsQatItemProperty, value);
		}
		public static bool GetIsQatItem(DependencyObject d)
		{
			return (bool)d.GetValue(IsQatItemProperty);
		}

		/// <summary>
		/// Registered with SplitButton as owner type and a default of true, unlike most of the
		/// others, which use FrameworkElement.
		/// </summary>
		public static readonly DependencyProperty RememberLastCommandProperty = DependencyProperty.Register("RememberLastCommand", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(true));
		public static void SetRememberLastCommand(DependencyObject d, bool value)
		{
			d.SetValue(RememberLastCommandProperty, value);
		}
		public static bool GetRememberLastCommand(DependencyObject d)
		{
			return (bool)d.GetValue(RememberLastCommandProperty);
		}

		/// <summary>
		/// CallingId and CursorId both default to -1 rather than 0.
		/// </summary>
		public static readonly DependencyProperty CallingIdProperty = DependencyProperty.Register("CallingId", typeof(int), typeof(FrameworkElement), new FrameworkPropertyMetadata(-1));
		public static void SetCallingId(DependencyObject d, int value)
		{
			d.SetValue(CallingIdProperty, value);
		}
		public static int GetCallingId(DependencyObject d)
		{
			return (int)d.GetValue(CallingIdProperty);
		}

		public static readonly DependencyProperty CursorIdProperty = DependencyProperty.Register("CursorId", typeof(int), typeof(FrameworkElement), new FrameworkPropertyMetadata(-1));
		public static void SetCursorId(DependencyObject d, int value)
		{
			d.SetValue(CursorIdProperty, value);
		}
		public static int GetCursorId(DependencyObject d)
		{
			return (int)d.GetValue(CursorIdProperty);
		}

		/// <summary>
		/// The default (UIntPtr)0 is the same value as UIntPtr.Zero.
		/// </summary>
		public static readonly DependencyProperty CursorLibraryProperty = DependencyProperty.Register("CursorLibrary", typeof(UIntPtr), typeof(FrameworkElement), new FrameworkPropertyMetadata((UIntPtr)0));
		public static void SetCursorLibrary(DependencyObject d, UIntPtr value)
		{
			d.SetValue(CursorLibraryProperty, value);
		}
		public static UIntPtr GetCursorLibrary(DependencyObject d)
		{
			return (UIntPtr)d.GetValue(CursorLibraryProperty);
		}

		/// <summary>
		/// Defaults to 33, and nothing in this class changes it.
		/// </summary>
		public static readonly DependencyProperty DrawModeProperty = DependencyProperty.Register("DrawMode", typeof(int), typeof(FrameworkElement), new FrameworkPropertyMetadata(33));
		public static void SetDrawMode(DependencyObject d, int value)
		{
			d.SetValue(DrawModeProperty, value);
		}
		public static int GetDrawMode(DependencyObject d)
		{
			return (int)d.GetValue(DrawModeProperty);
		}

		/// <summary>
		/// Id taken from TeltaTroProApplicationImpl.GetControlId in Create. It is the key into
		/// AddInControlsEnumerator.Instance, so RemoveCommandControl needs it to drop the matching
		/// entry. Controls not made by Create keep the default of 0.
		/// </summary>
		public static readonly DependencyProperty ControlIdProperty = DependencyProperty.Register("ControlId", typeof(int), typeof(FrameworkElement), new FrameworkPropertyMetadata(0));
		public static void SetControlId(DependencyObject d, int value)
		{
			d.SetValue(ControlIdProperty, value);
		}
		public static int GetControlId(DependencyObject d)
		{
			return (int)d.GetValue(ControlIdProperty);
		}

		public static readonly DependencyProperty IsToolButtonProperty = DependencyProperty.Register("IsToolButton", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));
		public static void SetIsToolButton(DependencyObject d, bool value)
		{
			d.SetValue(IsToolButtonProperty, value);
		}
		public static bool GetIsToolButton(DependencyObject d)
		{
			return (bool)d.GetValue(IsToolButtonProperty);
		}

		/// <summary>
		/// Typed as bool and defaulting to false, like IsToolButton.
		/// </summary>
		public static readonly DependencyProperty ToolButtonModifierKeysProperty = DependencyProperty.Register("ToolButtonModifierKeys", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(false));
		public static void SetToolButtonModifierKeys(DependencyObject d, bool value)
		{
			d.SetValue(ToolButtonModifierKeysProperty, value);
		}
		public static bool GetToolButtonModifierKeys(DependencyObject d)
		{
			return (bool)d.GetValue(ToolButtonModifierKeysProperty);
		}

		/// <summary>
		/// Owner type is DockingManager and it uses UIPropertyMetadata. It holds an IWindowInfo and
		/// defaults to null.
		/// </summary>
		public static readonly DependencyProperty FrontDocumentWindowProperty = DependencyProperty.Register("FrontDocumentWindow", typeof(IWindowInfo), typeof(DockingManager), new UIPropertyMetadata(null));

		public static void SetFrontDocumentWindow(DependencyObject d, IWindowInfo value)
		{
			d.SetValue(FrontDocumentWindowProperty, value);
		}
		
		public static IWindowInfo GetFrontDocumentWindow(DependencyObject d)
		{
			return (IWindowInfo)d.GetValue(FrontDocumentWindowProperty);
		}

		/// <summary>
		/// Defaults to true. The accessors are named SetIsTabTrackedProperty and
		/// GetIsTabTrackedProperty, so callers must use those names.
		/// </summary>
		public static readonly DependencyProperty IsTabTrackedProperty = DependencyProperty.Register("IsTabTracked", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(true));
		public static void SetIsTabTrackedProperty(DependencyObject d, bool value)
		{
			d.SetValue(IsTabTrackedProperty, value);
		}
		public static bool GetIsTabTrackedProperty(DependencyObject d)
		{
			return (bool)d.GetValue(IsTabTrackedProperty);
		}
	}

    /// <summary>
    /// Does not copy the wrapped list. Count, indexing, adds and removes go straight to it, so
    /// changes made by other holders of the list show up here at once.
    /// </summary>
    internal class TeltaTroControlCollection : CrossAppDomainObject, ITeltaTroControlCollection
    {
        /// <summary>
        /// When not null, Add, Insert and Create throw NotSupportedException for a control type
        /// whose enum member lacks this attribute.
        /// </summary>
        [NonSerialized]
        private readonly Type _attrType;
        /// <summary>
        /// The underlying element list. It is stored by reference and read or written on every
        /// call.
        /// </summary>
        [NonSerialized]
        private readonly IList _collection;
        /// <summary>
        /// Holds the proxies handed out by the indexers and Create, searched by Name. Remove and
        /// RemoveAt dispose entries and drop them from this list, and Dispose disposes the whole
        /// list.
        /// </summary>
        [NonSerialized]
        private readonly IList<ITeltaTroControl> _proxyObjectList;
        /// <summary>
        /// Optional element whose Tag is set to true after adds and Create. It is set to false
        /// after Clear, or when a removal leaves one element. Dispose sets the field to null.
        /// </summary>
        [NonSerialized]
        private FrameworkElement _collectionParentElement;
        /// <summary>
        /// Proxies built by the latest GetEnumerator call. They are kept so that the next call or
        /// Dispose can dispose them.
        /// </summary>
        [NonSerialized]
        private IList<ITeltaTroControl> _enmrList;
        /// <summary>
        /// Passed to GetProxyControl for every proxy and written as the Namespace of every control
        /// that Create makes.
        /// </summary>
        private string _fullNamePrefix;
        /// <summary>
        /// Makes Dispose do its work only once.
        /// </summary>
        private bool _disposed;

        #region .Constructors

        /// <summary>
        /// A blank prefix is stored as string.Empty. For example, null or "  " both become "".
        /// </summary>
        public TeltaTroControlCollection(IList collection, string fullNamePrefix = "", Type attrType = null, FrameworkElement collectionParent = null)
        {
			_collection = collection;
            _attrType = attrType;
            _proxyObjectList = new List<ITeltaTroControl>();
            _collectionParentElement = collectionParent;
            _fullNamePrefix = string.IsNullOrWhiteSpace(fullNamePrefix) ? string.Empty : fullNamePrefix;
        }
        #endregion

        #region ITeltaTroControl Implementations

        /// <summary>
        /// Every call first disposes the proxies from the previous enumeration, then builds a fresh
        /// proxy for each element with GetProxyControl. These proxies are not added to
        /// _proxyObjectList, so they are separate objects from the ones the indexers return.
        /// Starting a second enumeration disposes the items the first one is still walking.
        /// </summary>
        public IEnumerator<ITeltaTroControl> GetEnumerator()
        {
            if (null != _enmrList)
            {
                foreach (ITeltaTroControl item in _enmrList)
                {
                    (item as CrossAppDomainObject)?.Dispose();
                }
                _enmrList = null;
            }
            _enmrList = _collection.Cast<object>().Select(itm => itm.GetProxyControl(_fullNamePrefix)).ToList();
            return _enmrList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The element to add is read from a non-public instance field named ActualControl, found
        /// case-insensitively by reflection. If the field is missing or holds null, nothing is
        /// added, Tag is left unchanged, and the proxy is not cached. A RemotingException, which
        /// comes from a proxy that is already disposed, is swallowed.
        /// </summary>
        public void Add(ITeltaTroControl item)
        {
            try
            {
                if (null == item)
                {
                    throw new ArgumentNullException("item");
                }
                if (null != _attrType)
                {
                    // Checks the enum member in item.ControlType. For example, a collection built
                    // with attrType typeof(StatusBarSupport) refuses any control type whose member
                    // lacks that attribute.
                    if (!(item.ControlType.IsAttributeApplied(_attrType)))
                    {
                        throw new NotSupportedException("item");
                    }
                }
                FieldInfo fldInfo = item.GetType().GetField("ActualControl", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                if (fldInfo != null)
                {
                    object value = fldInfo.GetValue(item);
                    if (value != null)
                    {
                        // No check is made for a duplicate Name. Every later lookup by name finds
                        // the first matching element.
                        _collection.Add(value);
                        if (_collectionParentElement != null)
                            _collectionParentElement.Tag = true;
                    }
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // The control that is being added is disposed already
            }
        }

        /// <summary>
        /// Walks by index and removes only user-added elements. i advances only when nothing is
        /// removed, because RemoveAt shifts the next element into slot i. Trace for [A user, B, C
        /// user]: at i=0, A is removed, giving [B, C] with itemCount 2. B is kept, so i becomes 1.
        /// C is removed and itemCount becomes 1, leaving [B].
        /// </summary>
        public void Clear()
        {
            var itemCount = _collection.Count;
            for (int i = 0; i < itemCount;)
            {
                if (_collection[i] is FrameworkElement control &&
                    (bool) control.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty))
                {
                    RemoveAt(i);
                    --itemCount;
                }
                else
                {
                    ++i;
                }
            }
            // Tag is cleared even when elements that are not user-added remain in the list.
            if (_collectionParentElement != null)
                _collectionParentElement.Tag = false;
        }

        /// <summary>
        /// Matches by Name only. Cast&lt;FrameworkElement&gt; throws InvalidCastException if the
        /// list holds something that is not a FrameworkElement. A disposed proxy gives false
        /// through the RemotingException handler.
        /// </summary>
        public bool Contains(ITeltaTroControl item)
        {
            try
            {
                if (null == item)
                {
                    throw new ArgumentNullException("item");
                }
                return (_collection.Cast<FrameworkElement>().Where(itm => itm.Name == item.Name).FirstOrDefault() != null);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                return false; // The control that is being checked is disposed already
            }
        }

        public void CopyTo(ITeltaTroControl[] array, int arrayIndex)
        {
            // Always throws, so copying into an array is not available.
            throw new NotSupportedException(Resources.Error_Method_NotSupported);
        }

        /// <summary>
        /// Searches only the proxy cache, so it finds names whose proxies were fetched through an
        /// indexer or made by Create. A name whose element was never fetched that way returns false
        /// even when the element is in the list.
        /// </summary>
        public bool Remove(string name)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(name))
                {
                    return false;
                }
                var proxyObject = _proxyObjectList.FirstOrDefault(item => item.Name == name);
                if (proxyObject != null)
                {
                    return Remove(proxyObject);
                }
                return false;
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                return false; // The control that is being checked is disposed already
            }
        }

        /// <summary>
        /// Finds the element by the proxy's Name. A missing element or one that is not user-added
        /// gives false. On success the element leaves the list and its ControlId leaves
        /// AddInControlsEnumerator.Instance. If the passed item is a CrossAppDomainObject, it is
        /// also marked ToRemove, disposed and dropped from the cache.
        /// </summary>
        public bool Remove(ITeltaTroControl item)
        {
            try
            {
                if (null == item)
                {
                    throw new ArgumentNullException("item");
                }
                var control = _collection.Cast<FrameworkElement>().Where(itm => itm.Name == item.Name).FirstOrDefault();
                if (control != null && (bool)control.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty))
                {
                    _collection.Remove(control);
                    RemoveCommandControl(control);
                    // Tag is cleared only when exactly one element remains after the removal. For
                    // example, going from 2 to 1 clears it, while going from 3 to 2 leaves it set.
                    if (_collectionParentElement != null && _collection.Count == 1)
                        _collectionParentElement.Tag = false;
                    if (item is CrossAppDomainObject)
                    {
                        (item as CrossAppDomainObject).ToRemove = true;
                        (item as CrossAppDomainObject).Dispose();
                        // Drops the passed proxy instance. Another cached proxy with the same Name
                        // stays in the cache.
                        _proxyObjectList.Remove(item);
                    }
                    return true;
                }
                return false;
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                return false; // The control that is being removed is disposed already
            }
        }

        /// <summary>
        /// Counts every element, whether user-added or not.
        /// </summary>
        public int Count { get { return _collection.Count; } }

        public bool IsReadOnly { get { return false; } }

        /// <summary>
        /// Returns the position of the first element whose Name equals item.Name, or -1 when there
        /// is none. A disposed proxy also gives -1.
        /// </summary>
        public int IndexOf(ITeltaTroControl item)
        {
            try
            {
                if (null == item)
                {
                    throw new ArgumentNullException("item");
                }
                FrameworkElement control = _collection.Cast<FrameworkElement>().Where(itm => itm.Name == item.Name).FirstOrDefault();
                if (control != null)
                    return _collection.IndexOf(control);
                else
                    return -1;
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                return -1; // The control that is being checked is disposed already
            }
        }

        /// <summary>
        /// Runs the same checks and ActualControl reflection as Add, and also rejects a negative
        /// index with ArgumentException. An index past Count is left to the underlying list's
        /// Insert to reject.
        /// </summary>
        public void Insert(int index, ITeltaTroControl item)
        {
            try
            {
                if (index < 0)
                {
                    throw new ArgumentException("index");
                }
                if (null == item)
                {
                    throw new ArgumentNullException("item");
                }
                if (null != _attrType)
                {
                    if (!(item.ControlType.IsAttributeApplied(_attrType)))
                    {
                        throw new NotSupportedException("item");
                    }
                }
                FieldInfo fldInfo = item.GetType().GetField("ActualControl", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                if (fldInfo != null)
                {
                    object value = fldInfo.GetValue(item);
                    if (value != null)
                    {
                        _collection.Insert(index, value);
                        if (_collectionParentElement != null)
                            _collectionParentElement.Tag = true;
                    }
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // The control that is being inserted is disposed already
            }
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index throws, but an element at a valid index that is not user-added
            // is silently kept.
            if (index < 0 || index >= _collection.Count)
            {
                throw new ArgumentException("index");
            }
            FrameworkElement control = _collection[index] as FrameworkElement;
            if (control != null && (bool)control.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty))
            {
                // The proxy is looked up before the element leaves the collection. After that, the
                // proxy is disposed like in Remove(ITeltaTroControl).
                var proxyControl = _proxyObjectList.FirstOrDefault(ctrl => ctrl.Name == control.Name);
                _collection.RemoveAt(index);
                RemoveCommandControl(control);
                // Uses the same one-element Tag rule as Remove(ITeltaTroControl).
                if (_collectionParentElement != null && _collection.Count == 1)
                    _collectionParentElement.Tag = false;
                if (proxyControl is CrossAppDomainObject)
                {
                    (proxyControl as CrossAppDomainObject).ToRemove = true;
                    (proxyControl as CrossAppDomainObject).Dispose();
                    _proxyObjectList.Remove(proxyControl);
                }
            }
        }

        /// <summary>
        /// Returns the cached proxy whose Name matches the element at index. Otherwise it builds
        /// one with GetProxyControl and caches it, so repeated reads of the same index return the
        /// same proxy object.
        /// </summary>
        public ITeltaTroControl this[int index]
        {
            get
            {
                var name = (_collection[index] as FrameworkElement)?.Name;
                var ctrl = _proxyObjectList.FirstOrDefault(proxy => proxy.Name == name);
                if (ctrl == null)
                {
                    ctrl = _collection[index].GetProxyControl(_fullNamePrefix);
                    if (ctrl != null)
                    {
                        _proxyObjectList.Add(ctrl);
                    }
                }
                return ctrl;
            }
            set
            {
                // The setter always throws, so elements can only be replaced by removing and
                // adding.
                throw new NotSupportedException(Resources.Error_Property_Setter_Not_Supported);
            }
        }

        /// <summary>
        /// Builds a detached control. The element type and proxy type both come from the
        /// ControlTypeAttribute on the enum member, and the proxy wraps the new element. The
        /// control is not put in the list; Add(string) and Insert(string) do that. A blank name
        /// returns null before anything runs, and ControlType.Unknown throws NotSupportedException.
        /// </summary>
        public ITeltaTroControl Create(string name, string caption = null, ControlType controlType = ControlType.Button)
        {
            if (!(string.IsNullOrWhiteSpace(name)))
            {
                if (controlType == ControlType.Unknown)
                    throw new NotSupportedException("controlType");
                if (null != _attrType)
                {
                    if (!(controlType.IsAttributeApplied(_attrType)))
                    {
                        throw new NotSupportedException("item");
                    }
                }
                var ctrlType = controlType.GetAttribute<ControlTypeAttribute>();
                FrameworkElement ctrl = (FrameworkElement)Activator.CreateInstance(ctrlType.ControlType);
                ctrl.Name = name;
                ctrl.Focusable = false;
                // IsUserAdded true lets Clear and the Remove methods take this element out later.
                // The ControlId from GetControlId is its key in AddInControlsEnumerator.Instance.
                ctrl.SetValue(TeltaTroControlCustomProperties.IsUserAddedProperty, true);
                TeltaTroControlCustomProperties.SetNamespace(ctrl, _fullNamePrefix);
                var ctrlid = TeltaTroProApplicationImpl.GetControlId();
                TeltaTroControlCustomProperties.SetControlId(ctrl, ctrlid);
                // The proxy type is built through a constructor that takes the new element as its
                // single argument.
                ITeltaTroControl ctrlObj = (ITeltaTroControl)Activator.CreateInstance(ctrlType.ProxyType, new[] { ctrl });
                try
                {
                    // The caption falls back to the name. For example, Create("Save") gives the
                    // caption "Save".
                    ctrlObj.Caption = caption ?? name;
                }
                catch
                {
                    //We ignore caption set error as some composite controls do not allow caption change
                }
                // Status-bar controls get 10-unit left and right margins and dock to the right.
                // Text blocks also take their Foreground one-way from the nearest RibbonStatusBar
                // ancestor.
                if (_attrType == typeof(StatusBarSupport))
                {
                    ctrl.Margin = new Thickness(10, 0, 10, 0);
                    DockPanel.SetDock(ctrl, Dock.Right);
                    if(controlType == ControlType.TextBlock)
                    {
                        ctrl.SetBinding(TextBlock.ForegroundProperty, new Binding() { Path = new PropertyPath("Foreground", new object[0]), RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(RibbonStatusBar), 1), Mode = BindingMode.OneWay });
                    }
                }
                // Gallery proxies get fixed starting sizes: 320 wide, expanding to 320 by 410,
                // with items 100 wide and 30 high.
                if (ctrlObj is IRibbonGalleryControl)
                {
                    (ctrlObj as IRibbonGalleryControl).Width = 320;
                    (ctrlObj as IRibbonGalleryControl).ExpandWidth = 320;
                    (ctrlObj as IRibbonGalleryControl).ExpandHeight = 410;
                    (ctrlObj as IRibbonGalleryControl).ItemHeight = 30;
                    (ctrlObj as IRibbonGalleryControl).ItemWidth = 100;
                }

                if (ctrlObj is IRibbonSplitControl)
                {
                    // Split controls are hooked to OnIsEnabledChanged. The element now holds a
                    // reference to this collection through the handler.
                    ctrl.IsEnabledChanged += OnIsEnabledChanged;
                }
                if (ctrlObj is IRibbonGalleryItem )
                {
                    // Gallery items are kept out of the ribbon's more-commands list.
                    Ribbon.SetShowInMoreCommands(ctrl, false);
                }
                ctrlObj.IsQatItem = false;
                // The element is registered before it is placed in any list. The indexer write
                // replaces any earlier entry with the same id.
                AddInControlsEnumerator.Instance[ctrlid] = ctrl;
                // Cached so that Remove(string) and the name indexer can find this proxy.
                _proxyObjectList.Add(ctrlObj);
                // Tag is set true here even though the element is not in the list yet.
                if (_collectionParentElement != null)
                    _collectionParentElement.Tag = true;
                return ctrlObj;
            }
            return null;
        }

	    /// <summary>
	    /// Whenever a SplitButton becomes disabled, it is set back to enabled, so setting IsEnabled
	    /// to false on it does not stick. Other sender types are ignored. Re-enabling raises the
	    /// event again, and the IsEnabled check then stops the loop.
	    /// </summary>
	    private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
	    {
            // Ensure split button stays enabled.
		    if (sender is SplitButton splitButton)
		    {
			    if (!splitButton.IsEnabled)
			    {
				    splitButton.IsEnabled = true;
			    }
		    }
	    }

		public ITeltaTroControl Add(string name, string caption = null, ControlType controlType = ControlType.Button)
        {
            // Create can return null for a blank name. In that case the Add(ITeltaTroControl)
            // overload throws ArgumentNullException.
            var item = Create(name, caption, controlType);
            Add(item);
            return item;
        }

        public ITeltaTroControl Insert(int index, string name, string caption = null, ControlType controlType = ControlType.Button)
        {
            // A blank name makes Create return null. Insert(int, ITeltaTroControl) then throws
            // ArgumentNullException, or ArgumentException first if the index is negative.
            var item = Create(name, caption, controlType);
            Insert(index, item);
            return item;
        }

        /// <summary>
        /// Returns null when no element has that name. Otherwise it returns the cached proxy for
        /// the name, or builds and caches a new one. There is no setter.
        /// </summary>
        public ITeltaTroControl this[string name]
        {
            get
            {
                var element = _collection.Cast<FrameworkElement>().Where(ctrl => ctrl.Name == name).FirstOrDefault();
                if (element != null)
                {
                    var control = _proxyObjectList.FirstOrDefault(ctrl => ctrl.Name == name);
                    if (control == null)
                    {
                        control = element.GetProxyControl(_fullNamePrefix);
                        if (control != null)
                        {
                            _proxyObjectList.Add(control);
                        }
                    }
                    return control;
                }
                return null;
            }
        }

        /// <summary>
        /// Disposes the last enumeration's proxies and the cache through DisposeCollection, and
        /// drops the parent reference. The underlying list and its elements are left untouched.
        /// _disposed and base.Dispose run in finally, so they happen even if disposing the proxies
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    DisposeCollection(_enmrList, _proxyObjectList);
                    _collectionParentElement = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// A null control is ignored. An element not made by Create reads the default ControlId of
        /// 0, so Remove(0) is called with that key.
        /// </summary>
        private void RemoveCommandControl(FrameworkElement control)
        {
            if (null == control)
                return;
            int id = TeltaTroControlCustomProperties.GetControlId(control);
            AddInControlsEnumerator.Instance.Remove(id);
        }
        #endregion
    }
}
