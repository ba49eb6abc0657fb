using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    /// <summary>
    /// Wrapper of the ribbon: its tabs, its contextual tab groups and its backstage.
    /// </summary>
    internal class TeltaTroRibbon : TeltaTroControl, IRibbon
    {
        [NonSerialized]
        internal readonly Ribbon _ribbon;
        private IRibbonTabCollection _tabs;
        private IRibbonContextualTabGroupCollection _contextualTabGroups;

        public TeltaTroRibbon(Ribbon ribbon)
            : base(ribbon)
        {
            _ribbon = ribbon;
        }

        public ControlType ControlType { get { return ControlType.Ribbon; } }

        public IRibbonTabCollection Tabs
        {
            get { return _tabs ?? (_tabs = new TeltaTroRibbonTabCollection(_ribbon.Items, _ribbon.Name)); }
        }

        public IRibbonContextualTabGroupCollection ContextualTabGroups
        {
            get { return _contextualTabGroups ?? (_contextualTabGroups = new TeltaTroRibbonContextualTabGroupCollection(_ribbon.ContextTabGroups, _ribbon.Name)); }
        }

        public void ShowBackStage()
        {
            _ribbon.ShowBackStage();
        }

        public void HideBackStage()
        {
            _ribbon.HideBackStage();
        }

        public void LoadRibbonState(string identifier, string path)
        {
            _ribbon.LoadState(identifier, path);
        }

        public void SaveRibbonState(string identifier, string path)
        {
            _ribbon.SaveState(identifier, path);
        }

        /// <summary>
        /// Selects the tab of that name, on the ribbon or in a contextual group; other names do
        /// nothing.
        /// </summary>
        public void SetActiveTab(string tabName)
        {
            var tab = _ribbon.Items.OfType<RibbonTab>()
                .Concat(_ribbon.ContextTabGroups.SelectMany(g => g.Items.OfType<RibbonTab>()))
                .FirstOrDefault(t => t.Name == tabName);
            if (tab != null)
            {
                tab.IsChecked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                (_tabs as IDisposable)?.Dispose();
                (_contextualTabGroups as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wrapper of a ribbon tab: selected when checked, with its groups of controls.
    /// </summary>
    internal class TeltaTroRibbonTab : TeltaTroControl, IRibbonTab
    {
        [NonSerialized]
        internal readonly RibbonTab Tab;
        private IRibbonControlGroupCollection _groups;

        public TeltaTroRibbonTab(RibbonTab tab)
            : base(tab)
        {
            Tab = tab;
        }

        public ControlType ControlType { get { return ControlType.RibbonTab; } }

        public string Caption { get { return Tab.Caption; } set { Tab.Caption = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(Tab); } set { Ribbon.SetKeyTip(Tab, value); } }

        public bool IsSelected { get { return Tab.IsChecked; } set { Tab.IsChecked = value; } }

        public bool IsTracked
        {
            get { return TeltaTroControlCustomProperties.GetIsTabTrackedProperty(Tab); }
            set { TeltaTroControlCustomProperties.SetIsTabTrackedProperty(Tab, value); }
        }

        public IRibbonControlGroupCollection Groups
        {
            get { return _groups ?? (_groups = new TeltaTroRibbonControlGroupCollection(Tab.Items, FullName)); }
        }

        protected override void Dispose(bool disposing)
        {
            var groups = _groups as CrossAppDomainObject;
            if (disposing && groups != null)
            {
                groups.ToRemove = ToRemove;
                groups.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wrapper of a group of controls on a ribbon tab, with its launcher button.
    /// </summary>
    internal class TeltaTroRibbonControlGroup : TeltaTroControl, IRibbonControlGroup
    {
        [NonSerialized]
        internal readonly RibbonBar ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroRibbonControlGroup(RibbonBar bar)
            : base(bar)
        {
            ActualControl = bar;
        }

        public ControlType ControlType { get { return ControlType.RibbonGroup; } }

        public string Caption { get { return ActualControl.Header as string; } set { ActualControl.Header = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, FullName, null, ActualControl)); }
        }

        public bool IsLauncherVisible { get { return ActualControl.IsLauncherButtonVisible; } set { ActualControl.IsLauncherButtonVisible = value; } }

        public Uri CollapsedImage
        {
            get { return RibbonImage.ToUri(ActualControl.CollapseImage); }
            set { ActualControl.CollapseImage = RibbonImage.ToImage(value); }
        }

        public ICommandContract LauncherCommand
        {
            get { return CommandAdapters.ViewToContractAdapter(ActualControl.LauncherCommand); }
            set
            {
                var old = ActualControl.LauncherCommand as CommandContractToViewAddInAddInAdapter;
                if (old != null)
                {
                    old.Dispose();
                }
                ActualControl.LauncherCommand = CommandAdapters.ContractToViewAdapter(value);
            }
        }

        public object LauncherCommandParameter
        {
            get { return ActualControl.LauncherCommandParameter; }
            set { ActualControl.LauncherCommandParameter = value; }
        }

        public IRibbonToolTip LauncherToolTip
        {
            get { return ControlExtension.GetScreenTip(ActualControl.LauncherButton); }
            set { ActualControl.LauncherButton.SetScreenTip(value); }
        }

        public int LauncherCommandId
        {
            set
            {
                ICommand command;
                object commandParam;
                TeltaTroControlCustomProperties.SetCallingId(ActualControl, TeltaTroInternal.GetCommandByControlId(value, out command, out commandParam));
                ActualControl.LauncherCommand = command;
                ActualControl.LauncherCommandParameter = commandParam;
            }
        }

        public string CallingHandler
        {
            get { return TeltaTroInternal.GetHandlerFromCallBackParam(LauncherCommandParameter as CallBackHandlerCommandParam); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                LauncherCommandParameter = TeltaTroInternal.GetCallbackHandlerCommandParam(value, ControlId, Name, FullName);
                ActualControl.LauncherCommand = new CommandWrapper(LauncherCommandParameter, ActualControl.LauncherButton, CommandWrapper.CmdType.Calling);
            }
        }

        public void ExecuteCommand()
        {
            var command = ActualControl.LauncherCommand;
            var parameter = ActualControl.LauncherCommandParameter;
            var routed = command as RoutedCommand;
            if (routed != null)
            {
                if (routed.CanExecute(parameter, ActualControl))
                {
                    routed.Execute(parameter, ActualControl);
                }
            }
            else if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            var controls = _controls as CrossAppDomainObject;
            if (disposing && controls != null)
            {
                controls.ToRemove = ToRemove;
                controls.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wrapper of a coloured group of tabs that shows only in its context.
    /// </summary>
    internal class TeltaTroRibbonContextualTabGroup : TeltaTroControl, IRibbonContextualTabGroup
    {
        [NonSerialized]
        internal readonly ContextTabGroup ContextTabGroup;
        private IRibbonTabCollection _tabs;

        public TeltaTroRibbonContextualTabGroup(ContextTabGroup group)
            : base(group)
        {
            ContextTabGroup = group;
        }

        public ControlType ControlType { get { return ControlType.ContextualTabGroup; } }

        public string Caption { get { return ContextTabGroup.Label; } set { ContextTabGroup.Label = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ContextTabGroup); } set { Ribbon.SetKeyTip(ContextTabGroup, value); } }

        public System.Drawing.Color BackColor
        {
            get { var c = ContextTabGroup.BackColor; return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B); }
            set { ContextTabGroup.BackColor = Color.FromArgb(value.A, value.R, value.G, value.B); }
        }

        public int BackColorArgb
        {
            get { return BackColor.ToArgb(); }
            set { BackColor = System.Drawing.Color.FromArgb(value); }
        }

        public IRibbonTabCollection Tabs
        {
            get { return _tabs ?? (_tabs = new TeltaTroRibbonTabCollection(ContextTabGroup.Items, FullName)); }
        }
    }

    /// <summary>
    /// A live list of ribbon elements of one kind (tab groups, contextual groups), handed out as
    /// proxies matched by element name. As with the tab collection, only user-added elements can
    /// be removed, and proxies of removed elements are disposed.
    /// </summary>
    internal abstract class TeltaTroElementCollection<TProxy, TElement> : CrossAppDomainObject, IList<TProxy>
        where TProxy : class, IControl
        where TElement : FrameworkElement, new()
    {
        [NonSerialized]
        private readonly IList _elements;
        [NonSerialized]
        private readonly IList<TProxy> _proxies = new List<TProxy>();
        [NonSerialized]
        private IList<TProxy> _enumerated;
        private readonly string _fullNamePrefix;

        protected TeltaTroElementCollection(IList elements, string fullNamePrefix)
        {
            _elements = elements;
            _fullNamePrefix = string.IsNullOrWhiteSpace(fullNamePrefix) ? "" : fullNamePrefix;
        }

        protected abstract TProxy Wrap(TElement element);

        protected abstract TElement ElementOf(TProxy proxy);

        protected abstract void SetCaption(TElement element, string caption);

        private TProxy ProxyOf(TElement element)
        {
            var proxy = _proxies.FirstOrDefault(p => p.Name == element.Name);
            if (proxy == null)
            {
                element.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                proxy = Wrap(element);
                _proxies.Add(proxy);
            }
            return proxy;
        }

        private static void Dispose(TProxy proxy)
        {
            var disposable = proxy as CrossAppDomainObject;
            if (disposable != null)
            {
                disposable.ToRemove = true;
                disposable.Dispose();
            }
        }

        public TProxy Create(string name, string caption = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            var element = new TElement { Name = name, Focusable = false };
            SetCaption(element, caption ?? name);
            element.SetValue(TeltaTroControlCustomProperties.IsUserAddedProperty, true);
            element.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
            var proxy = Wrap(element);
            _proxies.Add(proxy);
            return proxy;
        }

        public TProxy Add(string name, string caption = null)
        {
            var proxy = Create(name, caption);
            Add(proxy);
            return proxy;
        }

        public TProxy Insert(int index, string name, string caption = null)
        {
            var proxy = Create(name, caption);
            Insert(index, proxy);
            return proxy;
        }

        public TProxy this[string name]
        {
            get
            {
                var element = _elements.OfType<TElement>().FirstOrDefault(e => e.Name == name);
                return element == null ? null : ProxyOf(element);
            }
        }

        public TProxy this[int index]
        {
            get { return _elements[index] is TElement ? ProxyOf((TElement)_elements[index]) : null; }
            set { throw new NotSupportedException(Resources.Error_Property_Setter_Not_Supported); }
        }

        public int Count { get { return _elements.Count; } }

        public bool IsReadOnly { get { return false; } }

        public int IndexOf(TProxy item)
        {
            try
            {
                var element = item == null ? null : ElementOf(item);
                if (element == null)
                {
                    throw new ArgumentNullException("item");
                }
                return _elements.IndexOf(element);
            }
            catch (RemotingException)
            {
                return -1;
            }
        }

        public void Insert(int index, TProxy item)
        {
            if (index < 0)
            {
                throw new ArgumentException("index");
            }
            try
            {
                var element = item == null ? null : ElementOf(item);
                if (element == null)
                {
                    throw new ArgumentNullException("item");
                }
                _elements.Insert(index, element);
            }
            catch (RemotingException)
            {
            }
        }

        public void Add(TProxy item)
        {
            try
            {
                var element = item == null ? null : ElementOf(item);
                if (element == null)
                {
                    throw new ArgumentNullException("item");
                }
                _elements.Add(element);
            }
            catch (RemotingException)
            {
            }
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= _elements.Count)
            {
                throw new ArgumentException("index");
            }
            var element = _elements[index] as TElement;
            if (element != null && TeltaTroControlCustomProperties.GetIsUserAdded(element))
            {
                var proxy = _proxies.FirstOrDefault(p => p.Name == element.Name);
                _elements.RemoveAt(index);
                if (proxy != null)
                {
                    Dispose(proxy);
                    _proxies.Remove(proxy);
                }
            }
        }

        public bool Remove(TProxy item)
        {
            try
            {
                var element = _elements.OfType<TElement>().FirstOrDefault(e => item != null && e.Name == item.Name);
                if (element != null && TeltaTroControlCustomProperties.GetIsUserAdded(element))
                {
                    _elements.Remove(element);
                    Dispose(item);
                    _proxies.Remove(item);
                    return true;
                }
            }
            catch (RemotingException)
            {
            }
            return false;
        }

        /// <summary>
        /// Removes the user-added elements; built-in ones stay.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < _elements.Count;)
            {
                var element = _elements[i] as TElement;
                if (element != null && TeltaTroControlCustomProperties.GetIsUserAdded(element))
                {
                    RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        public bool Contains(TProxy item)
        {
            try
            {
                return item != null && _elements.Contains(ElementOf(item));
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        public void CopyTo(TProxy[] array, int arrayIndex)
        {
            throw new NotSupportedException(Resources.Error_Method_NotSupported);
        }

        /// <summary>
        /// Each enumeration hands out new proxies and disposes those of the previous one.
        /// </summary>
        public IEnumerator<TProxy> GetEnumerator()
        {
            DisposeCollection(_enumerated, null);
            _enumerated = _elements.OfType<TElement>().Select(e =>
            {
                e.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _fullNamePrefix);
                return Wrap(e);
            }).ToList();
            return _enumerated.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeCollection(_enumerated, _proxies);
            }
            base.Dispose(disposing);
        }
    }

    internal class TeltaTroRibbonControlGroupCollection : TeltaTroElementCollection<IRibbonControlGroup, RibbonBar>, IRibbonControlGroupCollection
    {
        public TeltaTroRibbonControlGroupCollection(IList groups, string fullNamePrefix)
            : base(groups, fullNamePrefix)
        {
        }

        protected override IRibbonControlGroup Wrap(RibbonBar element)
        {
            return new TeltaTroRibbonControlGroup(element);
        }

        protected override RibbonBar ElementOf(IRibbonControlGroup proxy)
        {
            return (proxy as TeltaTroRibbonControlGroup)?.ActualControl;
        }

        protected override void SetCaption(RibbonBar element, string caption)
        {
            element.Header = caption;
        }
    }

    internal class TeltaTroRibbonContextualTabGroupCollection : TeltaTroElementCollection<IRibbonContextualTabGroup, ContextTabGroup>, IRibbonContextualTabGroupCollection
    {
        public TeltaTroRibbonContextualTabGroupCollection(IList groups, string fullNamePrefix)
            : base(groups, fullNamePrefix)
        {
        }

        protected override IRibbonContextualTabGroup Wrap(ContextTabGroup element)
        {
            return new TeltaTroRibbonContextualTabGroup(element);
        }

        protected override ContextTabGroup ElementOf(IRibbonContextualTabGroup proxy)
        {
            return (proxy as TeltaTroRibbonContextualTabGroup)?.ContextTabGroup;
        }

        protected override void SetCaption(ContextTabGroup element, string caption)
        {
            element.Label = caption;
        }
    }

    /// <summary>
    /// Wrapper of the ribbon's quick access toolbar.
    /// </summary>
    internal class TeltaTroRibbonQuickAccessToolbar : MarshalByRefObject, IRibbonQuickAccessToolbar
    {
        [NonSerialized]
        private readonly QuickAccessToolBar _toolbar;

        public TeltaTroRibbonQuickAccessToolbar(QuickAccessToolBar toolbar)
        {
            _toolbar = toolbar;
        }

        public bool Visible
        {
            get { return _toolbar.Visibility == Visibility.Visible; }
            set { _toolbar.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool EnableMoreCommands { get { return _toolbar.EnableMoreCommands; } set { _toolbar.EnableMoreCommands = value; } }

        public bool ShowCustomizeRibbon { get { return _toolbar.ShowCustomizeRibbon; } set { _toolbar.ShowCustomizeRibbon = value; } }

        public bool ShowBelowRibbon { get { return _toolbar.IsBelowRibbon; } set { _toolbar.IsBelowRibbon = value; } }

        /// <summary>
        /// Takes the control of that name off the toolbar.
        /// </summary>
        internal void RemoveFromQat(string name)
        {
            foreach (var item in _toolbar.Items.OfType<FrameworkElement>().Where(i => i.Name == name).ToList())
            {
                _toolbar.Items.Remove(item);
            }
            foreach (var control in AddInControlsEnumerator.Instance.Values.Where(c => c.Name == name))
            {
                Ribbon.SetIsQATItem(control, false);
                TeltaTroControlCustomProperties.SetIsQatItem(control, false);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Wrapper of a ribbon gallery: groups of items shown under filters, and a menu.
    /// </summary>
    internal class TeltaTroRibbonGalleryControl : TeltaTroBorderedControl, IRibbonGalleryControl
    {
        [NonSerialized]
        internal readonly RibbonGallery ActualControl;
        private ITeltaTroGalleryGroupCollection _groups;
        private ITeltaTroControlCollection _menuItems;

        public TeltaTroRibbonGalleryControl(RibbonGallery gallery)
            : base(gallery)
        {
            ActualControl = gallery;
        }

        public ControlType ControlType { get { return ControlType.GalleryControl; } }

        public string Caption { get { return ActualControl.Label; } set { ActualControl.Label = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public Uri SmallIcon { get { return RibbonImage.ToUri(ActualControl.SmallIcon); } set { ActualControl.SmallIcon = RibbonImage.ToImage(value); } }

        public Uri LargeIcon { get { return RibbonImage.ToUri(ActualControl.LargeIcon); } set { ActualControl.LargeIcon = RibbonImage.ToImage(value); } }

        public bool IsLarge
        {
            get { return ActualControl.SizeForm == SizeForm.Large; }
            set { ActualControl.SizeForm = RibbonImage.SetLarge(ActualControl.SizeForm, value); }
        }

        public bool IsExtraSmall
        {
            get { return ActualControl.SizeForm == SizeForm.ExtraSmall; }
            set { ActualControl.SizeForm = RibbonImage.SetExtraSmall(ActualControl.SizeForm, value); }
        }

        public bool Inline
        {
            get { return ActualControl.VisualMode == VisualMode.InRibbon; }
            set { ActualControl.VisualMode = value ? VisualMode.InRibbon : VisualMode.DropDown; }
        }

        public double ExpandWidth { get { return ActualControl.ExpandWidth; } set { ActualControl.ExpandWidth = value; } }

        public double ExpandHeight { get { return ActualControl.ExpandHeight; } set { ActualControl.ExpandHeight = value; } }

        public int ItemWidth { get { return ActualControl.ItemWidth; } set { ActualControl.ItemWidth = value; } }

        public int ItemHeight { get { return ActualControl.ItemHeight; } set { ActualControl.ItemHeight = value; } }

        public bool IsManipulationEnabled { get { return ActualControl.IsManipulationEnabled; } set { ActualControl.IsManipulationEnabled = value; } }

        public bool IsMenuIconBarEnabled { get { return ActualControl.IsMenuIconBarEnabled; } set { ActualControl.IsMenuIconBarEnabled = value; } }

        /// <summary>
        /// A filter already there is not added twice.
        /// </summary>
        public void AddFilter(string filter)
        {
            if (!string.IsNullOrEmpty(filter) && !ActualControl.Filters.Contains(filter))
            {
                ActualControl.Filters.Add(filter);
            }
        }

        public void RemoveFilter(string filter)
        {
            ActualControl.Filters.Remove(filter);
        }

        public IList<string> Filters
        {
            get { return ActualControl.Filters.ToList(); }
            set
            {
                ActualControl.Filters.Clear();
                if (value != null)
                {
                    foreach (var filter in value)
                    {
                        AddFilter(filter);
                    }
                }
            }
        }

        public ITeltaTroGalleryGroupCollection Groups
        {
            get { return _groups ?? (_groups = new TeltaTroGalleryGroupCollection(ActualControl.Items, FullName)); }
        }

        public ITeltaTroControlCollection MenuItems
        {
            get { return _menuItems ?? (_menuItems = new TeltaTroControlCollection(ActualControl.MenuItems, FullName)); }
        }

        /// <summary>
        /// A colour by name or #AARRGGBB, as WPF reads it.
        /// </summary>
        public string BorderBrush
        {
            set { ActualControl.GalleryBorderBrush = value == null ? null : (Brush)new BrushConverter().ConvertFromString(value); }
        }
    }

    /// <summary>
    /// Wrapper of a group of items in a ribbon gallery.
    /// </summary>
    internal class TeltaTroRibbonGalleryGroup : TeltaTroBorderedControl, IRibbonGalleryGroup
    {
        [NonSerialized]
        internal readonly RibbonGalleryGroup ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroRibbonGalleryGroup(RibbonGalleryGroup group)
            : base(group)
        {
            ActualControl = group;
        }

        public ControlType ControlType { get { return ControlType.GalleryGroup; } }

        public string Caption { get { return ActualControl.Label; } set { ActualControl.Label = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public IList<int> FilterIndex
        {
            get { return ActualControl.FilterIndex.ToList(); }
            set
            {
                ActualControl.FilterIndex.Clear();
                if (value != null)
                {
                    ActualControl.FilterIndex.AddRange(value);
                }
            }
        }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, FullName)); }
        }
    }

    /// <summary>
    /// Wrapper of a tab of the backstage. Its content is a panel of sections (or an add-in's own
    /// element set with SetContent).
    /// </summary>
    internal class TeltaTroBackStageTabItem : TeltaTroBorderedControl, IBackStageTabItem
    {
        [NonSerialized]
        internal readonly BackstageTabItem ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroBackStageTabItem(BackstageTabItem tab)
            : base(tab)
        {
            ActualControl = tab;
        }

        public ControlType ControlType { get { return ControlType.BackStageTabItem; } }

        public string Caption { get { return ActualControl.Header as string; } set { ActualControl.Header = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        /// <summary>
        /// The panel the tab's sections stand in; made when the tab has none.
        /// </summary>
        protected StackPanel ContentPanel
        {
            get
            {
                var panel = ActualControl.Content as StackPanel;
                if (panel == null)
                {
                    panel = new StackPanel();
                    ActualControl.Content = panel;
                }
                return panel;
            }
        }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ContentPanel.Children, FullName, typeof(BackStageSupport))); }
        }

        public void SetContent(NativeHandleContractInsulator el)
        {
            ActualControl.Content = el == null ? null : System.AddIn.Pipeline.FrameworkElementAdapters.ContractToViewAdapter(el);
            _controls = null;
        }

        public ITeltaTroControl AddContentSection(string name, string buttonText, string headerText, string contentText, Uri smallIcon, Uri largeIcon, int index)
        {
            var section = Controls.Create(name, buttonText, ControlType.BackStageTabSection) as IBackStageTabSection;
            if (section == null)
            {
                return null;
            }
            var button = section.SectionButton;
            button.Caption = buttonText;
            if (smallIcon != null)
            {
                button.SmallIcon = smallIcon;
            }
            if (largeIcon != null)
            {
                button.LargeIcon = largeIcon;
            }
            section.SectionHeader.Caption = headerText;
            section.SectionContent.Caption = contentText;
            Controls.Insert(Math.Min(Math.Max(index, 0), Controls.Count), (ITeltaTroControl)section);
            return (ITeltaTroControl)section;
        }

        public ITeltaTroControl AddContentSection(string name, string buttonText, string headerText, string contentText, Uri smallIcon, Uri largeIcon)
        {
            return AddContentSection(name, buttonText, headerText, contentText, smallIcon, largeIcon, Controls.Count);
        }
    }

    /// <summary>
    /// The backstage's options tab: options stand in named groups, each a section with a title.
    /// </summary>
    internal class TeltaTroBackStageOptionTab : TeltaTroBackStageTabItem, IBackStageOptionTab
    {
        public TeltaTroBackStageOptionTab(BackstageTabItem tab)
            : base(tab)
        {
        }

        private static string GroupName(BackStageOptionGroup group)
        {
            return group + "Options";
        }

        public ITeltaTroControl AddOption(BackStageOptionGroup group, string name, string caption = null, ControlType controlType = ControlType.Button)
        {
            return AddOption(GroupName(group), name, caption, group.ToString(), controlType);
        }

        /// <summary>
        /// The group is made, with its title, the first time an option names it.
        /// </summary>
        public ITeltaTroControl AddOption(string optionGroupName, string controlName, string controlCaption = null, string optionGroupTitle = null, ControlType controlType = ControlType.Button)
        {
            var group = Controls[optionGroupName] as IBackStageTabSection
                ?? Controls.Add(optionGroupName, optionGroupTitle ?? optionGroupName, ControlType.BackStageTabSection) as IBackStageTabSection;
            if (group == null)
            {
                return null;
            }
            if (optionGroupTitle != null)
            {
                group.SectionHeader.Caption = optionGroupTitle;
            }
            return group.Controls.Add(controlName, controlCaption, controlType);
        }

        public void RemoveOption(ITeltaTroControl option, BackStageOptionGroup group)
        {
            RemoveOption(option, GroupName(group));
        }

        public void RemoveOption(ITeltaTroControl controlToRemove, string optionGroupName)
        {
            var group = Controls[optionGroupName] as IBackStageTabSection;
            if (group != null && controlToRemove != null)
            {
                group.Controls.Remove(controlToRemove);
            }
        }
    }
}
