using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// Reads and writes of the icons and size of ribbon elements, shared by their wrappers. A null
    /// icon is refused, as by the other wrappers.
    /// </summary>
    internal static class RibbonImage
    {
        internal static Uri ToUri(ImageSource image)
        {
            return image == null ? null : image.ToUri();
        }

        internal static ImageSource ToImage(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("value");
            }
            return uri.ToImageSource();
        }

        internal static SizeForm SetLarge(SizeForm current, bool large)
        {
            return large ? SizeForm.Large : (current == SizeForm.Large ? SizeForm.Small : current);
        }

        internal static SizeForm SetExtraSmall(SizeForm current, bool extraSmall)
        {
            return extraSmall ? SizeForm.ExtraSmall : (current == SizeForm.ExtraSmall ? SizeForm.Small : current);
        }
    }

    /// <summary>
    /// Wrapper of a ribbon button.
    /// </summary>
    internal class TeltaTroRibbonButton : TeltaTroCommandControl, IRibbonButtonControl
    {
        [NonSerialized]
        internal readonly RibbonButton ActualControl;

        public TeltaTroRibbonButton(RibbonButton button)
            : base(button)
        {
            ActualControl = button;
        }

        protected override ICommand ElementCommand
        {
            get { return ActualControl.Command; }
            set { ActualControl.Command = value; }
        }

        protected override object ElementCommandParameter
        {
            get { return ActualControl.CommandParameter; }
            set { ActualControl.CommandParameter = value; }
        }

        public virtual ControlType ControlType { get { return ControlType.Button; } }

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

        public bool IsToggle { get { return ActualControl.IsToggle; } set { ActualControl.IsToggle = value; } }

        /// <summary>
        /// Only a toggle button shows as selected.
        /// </summary>
        public bool IsSelected
        {
            get { return ActualControl.IsToggle && ActualControl.IsSelected; }
            set
            {
                if (ActualControl.IsToggle)
                {
                    ActualControl.IsSelected = value;
                }
            }
        }
    }

    /// <summary>
    /// Wrapper of a ribbon button that picks a custom map tool. Its command is the tool's action,
    /// which the host runs when the tool is used (InvokeCustomToolCommand); clicking the button
    /// makes the tool the current one.
    /// </summary>
    internal class TeltaTroRibbonToolButton : TeltaTroRibbonButton, IRibbonToolButtonControl
    {
        private static readonly DependencyProperty CursorClauseProperty =
            DependencyProperty.RegisterAttached("CursorClause", typeof(string), typeof(TeltaTroRibbonToolButton));

        [NonSerialized]
        private readonly ToolButtonCommandParameter _tool;

        public TeltaTroRibbonToolButton(RibbonButton button)
            : base(button)
        {
            TeltaTroControlCustomProperties.SetIsToolButton(button, true);
            if (!AddInControlsEnumerator.Instance.TryGetToolButtonValue(ControlId, out _tool) || _tool == null)
            {
                _tool = new ToolButtonCommandParameter { Control = button };
                AddInControlsEnumerator.Instance.AddToolButton(ControlId, _tool);
            }
            if (!(button.Command is SelectToolCommand))
            {
                button.Command = new SelectToolCommand(ControlId);
            }
        }

        public override ControlType ControlType { get { return ControlType.ToolButton; } }

        protected override ICommand ElementCommand
        {
            get { return _tool.Command; }
            set { _tool.Command = value; }
        }

        protected override object ElementCommandParameter
        {
            get { return _tool.CommandParameter; }
            set { _tool.CommandParameter = value; }
        }

        public int DrawMode
        {
            get { return TeltaTroControlCustomProperties.GetDrawMode(ActualControl); }
            set { TeltaTroControlCustomProperties.SetDrawMode(ActualControl, value); }
        }

        public bool BModifierKeys
        {
            get { return TeltaTroControlCustomProperties.GetToolButtonModifierKeys(ActualControl); }
            set { TeltaTroControlCustomProperties.SetToolButtonModifierKeys(ActualControl, value); }
        }

        public int ToolButtonId { get { return ControlId; } }

        /// <summary>
        /// A cursor clause of the script language, e.g. 2 File "c:\cur\pick.cur"; its leading
        /// number is also the cursor id.
        /// </summary>
        public string Cursor
        {
            get { return (string)ActualControl.GetValue(CursorClauseProperty) ?? CursorId.ToString(); }
            set
            {
                ActualControl.SetValue(CursorClauseProperty, value);
                int id;
                if (value != null && int.TryParse(value.Trim().Split(' ')[0], out id))
                {
                    CursorId = id;
                }
            }
        }

        public int CursorId
        {
            get { return TeltaTroControlCustomProperties.GetCursorId(ActualControl); }
            set { TeltaTroControlCustomProperties.SetCursorId(ActualControl, value); }
        }

        /// <summary>
        /// What the tool button itself runs: the host makes its tool the current tool.
        /// </summary>
        private class SelectToolCommand : ICommand
        {
            private readonly int _toolId;

            public SelectToolCommand(int toolId)
            {
                _toolId = toolId;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return AddInControlsEnumerator.Instance.IsToolButtonEnabled(_toolId);
            }

            public void Execute(object parameter)
            {
                if (TeltaTroProApplication.ApplicationInstance != null)
                {
                    TeltaTroProApplication.ApplicationInstance.SetCurrentCustomTool(_toolId);
                }
            }
        }
    }

    /// <summary>
    /// A custom map tool that the host registers for any control (or for none): its action,
    /// draw mode, cursor and modifier keys under a new control id.
    /// </summary>
    internal class TeltaTroCustomToolButton
    {
        private readonly ToolButtonCommandParameter _tool;
        private readonly Control _control;

        public TeltaTroCustomToolButton(Control control)
        {
            _control = control ?? new Control();
            ControlId = TeltaTroProApplicationImpl.GetControlId();
            TeltaTroControlCustomProperties.SetIsToolButton(_control, true);
            _tool = new ToolButtonCommandParameter { Control = _control };
            AddInControlsEnumerator.Instance.AddToolButton(ControlId, _tool);
        }

        public int ControlId { get; }

        public ICommand Command { get { return _tool.Command; } set { _tool.Command = value; } }

        public object CommandParameter { get { return _tool.CommandParameter; } set { _tool.CommandParameter = value; } }

        public int DrawMode
        {
            get { return TeltaTroControlCustomProperties.GetDrawMode(_control); }
            set { TeltaTroControlCustomProperties.SetDrawMode(_control, value); }
        }

        public string Cursor
        {
            get { return TeltaTroControlCustomProperties.GetCursorId(_control).ToString(); }
            set
            {
                int id;
                TeltaTroControlCustomProperties.SetCursorId(_control, int.TryParse(value, out id) ? id : -1);
            }
        }

        public bool BModifierKeys
        {
            get { return TeltaTroControlCustomProperties.GetToolButtonModifierKeys(_control); }
            set { TeltaTroControlCustomProperties.SetToolButtonModifierKeys(_control, value); }
        }
    }

    /// <summary>
    /// Wrapper of a ribbon check box; it has a small icon only.
    /// </summary>
    internal class TeltaTroRibbonCheckBox : TeltaTroCommandControl, IRibbonCheckBox
    {
        [NonSerialized]
        internal readonly RibbonCheckBox ActualControl;

        public TeltaTroRibbonCheckBox(RibbonCheckBox checkBox)
            : base(checkBox)
        {
            ActualControl = checkBox;
        }

        protected override ICommand ElementCommand { get { return ActualControl.Command; } set { ActualControl.Command = value; } }

        protected override object ElementCommandParameter { get { return ActualControl.CommandParameter; } set { ActualControl.CommandParameter = value; } }

        public ControlType ControlType { get { return ControlType.CheckBox; } }

        public string Caption { get { return ActualControl.Label; } set { ActualControl.Label = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public bool IsChecked { get { return ActualControl.IsChecked == true; } set { ActualControl.IsChecked = value; } }

        public Uri SmallIcon { get { return RibbonImage.ToUri(ActualControl.SmallIcon); } set { ActualControl.SmallIcon = RibbonImage.ToImage(value); } }

        public Uri LargeIcon
        {
            get { throw new NotSupportedException(ControlType.GetExceptionMessage("LargeIcon")); }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("LargeIcon")); }
        }

        public bool IsLarge
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsLarge")); }
        }

        public bool IsExtraSmall
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsExtraSmall")); }
        }
    }

    /// <summary>
    /// Wrapper of a backstage command button: a caption and one icon, no toggle state.
    /// </summary>
    internal class TeltaTroBackStageButton : TeltaTroCommandControl, IBackStageButton
    {
        [NonSerialized]
        internal readonly BackStageCommandButton ActualControl;

        public TeltaTroBackStageButton(BackStageCommandButton button)
            : base(button)
        {
            ActualControl = button;
        }

        protected override ICommand ElementCommand { get { return ActualControl.Command; } set { ActualControl.Command = value; } }

        protected override object ElementCommandParameter { get { return ActualControl.CommandParameter; } set { ActualControl.CommandParameter = value; } }

        public ControlType ControlType { get { return ControlType.BackStageButton; } }

        public string Caption { get { return ActualControl.Header; } set { ActualControl.Header = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public Uri Icon { set { ActualControl.Icon = RibbonImage.ToImage(value); } }

        public Uri SmallIcon { get { return RibbonImage.ToUri(ActualControl.Icon); } set { Icon = value; } }

        public Uri LargeIcon { get { return RibbonImage.ToUri(ActualControl.Icon); } set { Icon = value; } }

        public bool IsLarge
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsLarge")); }
        }

        public bool IsExtraSmall
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsExtraSmall")); }
        }

        public bool IsToggle
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsToggle")); }
        }

        public bool IsSelected
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsSelected")); }
        }
    }

    /// <summary>
    /// The part of the menu item wrappers: a caption, a small icon, a check state and sub-items.
    /// </summary>
    internal abstract class TeltaTroMenuItemControl : TeltaTroCommandControl
    {
        [NonSerialized]
        private readonly MenuItem _item;
        private ITeltaTroControlCollection _controls;
        private bool _disposed;

        protected TeltaTroMenuItemControl(MenuItem item)
            : base(item)
        {
            _item = item;
        }

        /// <summary>
        /// The attribute a sub-item's control type must carry (null for any).
        /// </summary>
        protected abstract Type SubItemSupport { get; }

        public abstract ControlType ControlType { get; }

        protected override ICommand ElementCommand { get { return _item.Command; } set { _item.Command = value; } }

        protected override object ElementCommandParameter { get { return _item.CommandParameter; } set { _item.CommandParameter = value; } }

        public string Caption { get { return _item.Header as string; } set { _item.Header = value; } }

        public string KeyTip { get { return Ribbon.GetKeyTip(_item); } set { Ribbon.SetKeyTip(_item, value); } }

        public bool IsCheckable { get { return _item.IsCheckable; } set { _item.IsCheckable = value; } }

        public bool IsChecked { get { return _item.IsChecked; } set { _item.IsChecked = value; } }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(_item.Items, FullName, SubItemSupport, _item)); }
        }

        public Uri SmallIcon
        {
            get { return RibbonImage.ToUri((_item.Icon as Image)?.Source); }
            set { _item.Icon = new Image { Source = RibbonImage.ToImage(value), Width = 16, Height = 16 }; }
        }

        public Uri LargeIcon
        {
            get { throw new NotSupportedException(ControlType.GetExceptionMessage("LargeIcon")); }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("LargeIcon")); }
        }

        public bool IsLarge
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsLarge")); }
        }

        public bool IsExtraSmall
        {
            get { return false; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("IsExtraSmall")); }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                var controls = _controls as CrossAppDomainObject;
                if (disposing && controls != null)
                {
                    controls.ToRemove = ToRemove;
                    controls.Dispose();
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
    /// Wrapper of an item of a context menu; its sub-items must be context menu controls.
    /// </summary>
    internal class TeltaTroContextMenuItem : TeltaTroMenuItemControl, IContextMenuMenuItem
    {
        [NonSerialized]
        internal readonly MenuItem ActualControl;

        public TeltaTroContextMenuItem(MenuItem item)
            : base(item)
        {
            ActualControl = item;
        }

        protected override Type SubItemSupport { get { return typeof(ContextMenuSupport); } }

        public override ControlType ControlType { get { return ControlType.ContextMenuItem; } }
    }

    /// <summary>
    /// Wrapper of an item of a ribbon menu (drop-down or split button).
    /// </summary>
    internal class TeltaTroRibbonMenuItem : TeltaTroMenuItemControl, IRibbonMenuItemControl
    {
        [NonSerialized]
        internal readonly RibbonMenuItem ActualControl;

        public TeltaTroRibbonMenuItem(RibbonMenuItem item)
            : base(item)
        {
            ActualControl = item;
        }

        protected override Type SubItemSupport { get { return null; } }

        public override ControlType ControlType { get { return ControlType.RibbonMenuItem; } }

        public bool IsIconEnabled { get { return ActualControl.IconBarEnabled; } set { ActualControl.IconBarEnabled = value; } }
    }

    /// <summary>
    /// Wrapper of an item of a ribbon gallery.
    /// </summary>
    internal class TeltaTroRibbonGalleryItem : TeltaTroCommandControl, IRibbonGalleryItem
    {
        [NonSerialized]
        internal readonly RibbonGalleryItem ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroRibbonGalleryItem(RibbonGalleryItem item)
            : base(item)
        {
            ActualControl = item;
        }

        protected override ICommand ElementCommand { get { return ActualControl.Command; } set { ActualControl.Command = value; } }

        protected override object ElementCommandParameter { get { return ActualControl.CommandParameter; } set { ActualControl.CommandParameter = value; } }

        public ControlType ControlType { get { return ControlType.GalleryItem; } }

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

        public bool IsChecked { get { return ActualControl.IsChecked; } set { ActualControl.IsChecked = value; } }

        public TextWrapping TextWrapping { get { return ActualControl.TextWrapping; } set { ActualControl.TextWrapping = value; } }

        public TextTrimming TextTrimming { get { return ActualControl.TextTrimming; } set { ActualControl.TextTrimming = value; } }

        public double TextWidth { get { return ActualControl.TextWidth; } set { ActualControl.TextWidth = value; } }

        public double TextHeight { get { return ActualControl.TextHeight; } set { ActualControl.TextHeight = value; } }

        public Orientation Orientation { get { return ActualControl.Orientation; } set { ActualControl.Orientation = value; } }

        public bool CheckOnClick { get { return ActualControl.CheckOnClick; } set { ActualControl.CheckOnClick = value; } }

        public Stretch Stretch { get { return ActualControl.Stretch; } set { ActualControl.Stretch = value; } }

        public double IconWidth { get { return ActualControl.IconWidth; } set { ActualControl.IconWidth = value; } }

        public double IconHeight { get { return ActualControl.IconHeight; } set { ActualControl.IconHeight = value; } }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, FullName)); }
        }

        public bool ControlsVisibleOnMouseHover { get { return ActualControl.ControlsVisibleOnMouseHover; } set { ActualControl.ControlsVisibleOnMouseHover = value; } }
    }

    /// <summary>
    /// Wrapper of a drop-down button: a caption, icons and a menu of controls.
    /// </summary>
    internal class TeltaTroDropDownButton : TeltaTroBorderedControl, IRibbonDropDownControl
    {
        /// <summary>
        /// The panel a drop-down lays its items out in when SetItemsPanelTemplate is given none.
        /// </summary>
        internal const string DefaultItemsPanelTemplate =
            "<ItemsPanelTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"><StackPanel /></ItemsPanelTemplate>";

        [NonSerialized]
        internal readonly DropDownButton ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroDropDownButton(DropDownButton button)
            : base(button)
        {
            ActualControl = button;
        }

        public virtual ControlType ControlType { get { return ControlType.DropDownButton; } }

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

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, FullName)); }
        }

        public void SetItemsPanelTemplate(string xaml = null)
        {
            ActualControl.ItemsPanel = (ItemsPanelTemplate)XamlReader.Parse(xaml ?? DefaultItemsPanelTemplate);
        }
    }

    /// <summary>
    /// Wrapper of a split button: a drop-down whose main part runs a command, by default the one
    /// of the menu item last picked.
    /// </summary>
    internal class TeltaTroSplitButton : TeltaTroCommandControl, IRibbonSplitControl
    {
        [NonSerialized]
        internal readonly SplitButton ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroSplitButton(SplitButton button)
            : base(button)
        {
            ActualControl = button;
        }

        protected override ICommand ElementCommand { get { return ActualControl.Command; } set { ActualControl.Command = value; } }

        protected override object ElementCommandParameter { get { return ActualControl.CommandParameter; } set { ActualControl.CommandParameter = value; } }

        public ControlType ControlType { get { return ControlType.SplitButton; } }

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

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, FullName)); }
        }

        public void SetItemsPanelTemplate(string xaml = null)
        {
            ActualControl.ItemsPanel = (ItemsPanelTemplate)XamlReader.Parse(xaml ?? TeltaTroDropDownButton.DefaultItemsPanelTemplate);
        }

        public bool RememberLastCommand
        {
            get { return TeltaTroControlCustomProperties.GetRememberLastCommand(ActualControl); }
            set { TeltaTroControlCustomProperties.SetRememberLastCommand(ActualControl, value); }
        }
    }

    /// <summary>
    /// The part of the wrappers of elements that only hold other controls (panels and menu
    /// groups): they have no caption, key tip, padding or border of their own.
    /// </summary>
    internal abstract class TeltaTroPanelControl : TeltaTroControl, IControlGroup
    {
        [NonSerialized]
        private readonly IList _items;
        private readonly Type _support;
        private ITeltaTroControlCollection _controls;
        private bool _disposed;

        protected TeltaTroPanelControl(FrameworkElement element, IList items, Type support = null)
            : base(element)
        {
            _items = items;
            _support = support;
        }

        public abstract ControlType ControlType { get; }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(_items, FullName, _support)); }
        }

        public string Caption
        {
            get { return null; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("Caption")); }
        }

        public string KeyTip
        {
            get { return null; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("KeyTip")); }
        }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get { throw new NotSupportedException(ControlType.GetExceptionMessage("HorizontalContentAlignment")); }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("HorizontalContentAlignment")); }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { throw new NotSupportedException(ControlType.GetExceptionMessage("VerticalContentAlignment")); }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("VerticalContentAlignment")); }
        }

        public double LeftPadding { get { throw Unsupported("LeftPadding"); } set { throw Unsupported("LeftPadding"); } }

        public double TopPadding { get { throw Unsupported("TopPadding"); } set { throw Unsupported("TopPadding"); } }

        public double RightPadding { get { throw Unsupported("RightPadding"); } set { throw Unsupported("RightPadding"); } }

        public double BottomPadding { get { throw Unsupported("BottomPadding"); } set { throw Unsupported("BottomPadding"); } }

        public double LeftBorderThickness { get { throw Unsupported("LeftBorderThickness"); } set { throw Unsupported("LeftBorderThickness"); } }

        public double TopBorderThickness { get { throw Unsupported("TopBorderThickness"); } set { throw Unsupported("TopBorderThickness"); } }

        public double RightBorderThickness { get { throw Unsupported("RightBorderThickness"); } set { throw Unsupported("RightBorderThickness"); } }

        public double BottomBorderThickness { get { throw Unsupported("BottomBorderThickness"); } set { throw Unsupported("BottomBorderThickness"); } }

        private NotSupportedException Unsupported(string member)
        {
            return new NotSupportedException(ControlType.GetExceptionMessage(member));
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                var controls = _controls as CrossAppDomainObject;
                if (disposing && controls != null)
                {
                    controls.ToRemove = ToRemove;
                    controls.Dispose();
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }

    internal class TeltaTroRibbonButtonPanel : TeltaTroPanelControl, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly ButtonPanel ActualControl;

        public TeltaTroRibbonButtonPanel(ButtonPanel panel)
            : base(panel, panel.Items)
        {
            ActualControl = panel;
        }

        public override ControlType ControlType { get { return ControlType.RibbonButtonPanel; } }
    }

    internal class TeltaTroDropDownMenuGroup : TeltaTroPanelControl, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly DropDownMenuGroup ActualControl;

        public TeltaTroDropDownMenuGroup(DropDownMenuGroup group)
            : base(group, group.Items)
        {
            ActualControl = group;
        }

        public override ControlType ControlType { get { return ControlType.DropDownMenuGroup; } }
    }

    internal class TeltaTroRibbonMenuGroup : TeltaTroPanelControl, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly RibbonMenuGroup ActualControl;

        public TeltaTroRibbonMenuGroup(RibbonMenuGroup group)
            : base(group, group.Items)
        {
            ActualControl = group;
        }

        public override ControlType ControlType { get { return ControlType.RibbonMenuGroup; } }
    }

    internal class TeltaTroGrid : TeltaTroPanelControl, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly Grid ActualControl;

        public TeltaTroGrid(Grid grid)
            : base(grid, grid.Children)
        {
            ActualControl = grid;
        }

        public override ControlType ControlType { get { return ControlType.Grid; } }
    }

    internal class TeltaTroStackPanel : TeltaTroPanelControl, IStackPanel, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly StackPanel ActualControl;

        public TeltaTroStackPanel(StackPanel panel)
            : base(panel, panel.Children)
        {
            ActualControl = panel;
        }

        public override ControlType ControlType { get { return ControlType.StackPanel; } }

        public Orientation Orientation { get { return ActualControl.Orientation; } set { ActualControl.Orientation = value; } }
    }

    /// <summary>
    /// A section of a backstage tab: a stack panel holding its button, header text and content
    /// text (made when the panel is still empty), then whatever is added to it.
    /// </summary>
    internal class TeltaTroBackStageTabSection : TeltaTroPanelControl, IBackStageTabSection, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly StackPanel ActualControl;

        public TeltaTroBackStageTabSection(StackPanel panel)
            : base(panel, panel.Children, typeof(BackStageSupport))
        {
            ActualControl = panel;
            if (panel.Children.Count == 0)
            {
                panel.Children.Add(new RibbonButton { Name = panel.Name + "Button" });
                panel.Children.Add(new TextBlock { Name = panel.Name + "Header", FontWeight = FontWeights.Bold });
                panel.Children.Add(new TextBlock { Name = panel.Name + "Content", TextWrapping = TextWrapping.Wrap });
            }
        }

        public override ControlType ControlType { get { return ControlType.BackStageTabSection; } }

        public Orientation Orientation { get { return ActualControl.Orientation; } set { ActualControl.Orientation = value; } }

        public IRibbonButtonControl SectionButton
        {
            get { return ActualControl.Children.OfType<RibbonButton>().Select(b => new TeltaTroRibbonButton(b)).FirstOrDefault(); }
        }

        public ITextBlock SectionHeader
        {
            get { return ActualControl.Children.OfType<TextBlock>().Select(t => new TeltaTroTextBlock(t)).FirstOrDefault(); }
        }

        public ITextBlock SectionContent
        {
            get { return ActualControl.Children.OfType<TextBlock>().Skip(1).Select(t => new TeltaTroTextBlock(t)).FirstOrDefault(); }
        }
    }

    /// <summary>
    /// Wrapper of a text block; its caption is the text.
    /// </summary>
    internal class TeltaTroTextBlock : TeltaTroControl, ITextBlock, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly TextBlock ActualControl;

        public TeltaTroTextBlock(TextBlock textBlock)
            : base(textBlock)
        {
            ActualControl = textBlock;
        }

        public ControlType ControlType { get { return ControlType.TextBlock; } }

        public string Caption { get { return ActualControl.Text; } set { ActualControl.Text = value; } }

        public string KeyTip
        {
            get { return null; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("KeyTip")); }
        }

        public double FontSize { get { return ActualControl.FontSize; } set { ActualControl.FontSize = value; } }

        public FontFamily FontFamily { get { return ActualControl.FontFamily; } set { ActualControl.FontFamily = value; } }

        public FontWeight FontWeight { get { return ActualControl.FontWeight; } set { ActualControl.FontWeight = value; } }

        public FontStyle FontStyle { get { return ActualControl.FontStyle; } set { ActualControl.FontStyle = value; } }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return ActualControl.TextAlignment == TextAlignment.Right ? HorizontalAlignment.Right : ActualControl.TextAlignment == TextAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
            set { ActualControl.TextAlignment = value == HorizontalAlignment.Right ? TextAlignment.Right : value == HorizontalAlignment.Center ? TextAlignment.Center : TextAlignment.Left; }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { throw new NotSupportedException(ControlType.GetExceptionMessage("VerticalContentAlignment")); }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("VerticalContentAlignment")); }
        }

        public double LeftPadding { get { return ActualControl.Padding.Left; } set { var t = ActualControl.Padding; t.Left = value; ActualControl.Padding = t; } }

        public double TopPadding { get { return ActualControl.Padding.Top; } set { var t = ActualControl.Padding; t.Top = value; ActualControl.Padding = t; } }

        public double RightPadding { get { return ActualControl.Padding.Right; } set { var t = ActualControl.Padding; t.Right = value; ActualControl.Padding = t; } }

        public double BottomPadding { get { return ActualControl.Padding.Bottom; } set { var t = ActualControl.Padding; t.Bottom = value; ActualControl.Padding = t; } }

        public double LeftBorderThickness { get { throw Unsupported("LeftBorderThickness"); } set { throw Unsupported("LeftBorderThickness"); } }

        public double TopBorderThickness { get { throw Unsupported("TopBorderThickness"); } set { throw Unsupported("TopBorderThickness"); } }

        public double RightBorderThickness { get { throw Unsupported("RightBorderThickness"); } set { throw Unsupported("RightBorderThickness"); } }

        public double BottomBorderThickness { get { throw Unsupported("BottomBorderThickness"); } set { throw Unsupported("BottomBorderThickness"); } }

        private NotSupportedException Unsupported(string member)
        {
            return new NotSupportedException(ControlType.GetExceptionMessage(member));
        }
    }

    /// <summary>
    /// Wrapper of a ribbon control that shows an add-in's own WPF element, handed over as a
    /// native handle contract.
    /// </summary>
    internal class TeltaTroRibbonCustomControl : TeltaTroBorderedControl, IRibbonCustomControl, ITeltaTroControl
    {
        [NonSerialized]
        internal readonly CustomControlContainer ActualControl;

        public TeltaTroRibbonCustomControl(CustomControlContainer container)
            : base(container)
        {
            ActualControl = container;
        }

        public ControlType ControlType { get { return ControlType.CustomControl; } }

        public string Caption
        {
            get { return null; }
            set { throw new NotSupportedException(ControlType.GetExceptionMessage("Caption")); }
        }

        public string KeyTip { get { return Ribbon.GetKeyTip(ActualControl); } set { Ribbon.SetKeyTip(ActualControl, value); } }

        public void SetContent(NativeHandleContractInsulator el)
        {
            ActualControl.Control = el == null ? null : System.AddIn.Pipeline.FrameworkElementAdapters.ContractToViewAdapter(el);
        }

        public bool CaptureMouse()
        {
            return ActualControl.CaptureMouse();
        }

        public void ReleaseMouseCapture()
        {
            ActualControl.ReleaseMouseCapture();
        }
    }

    /// <summary>
    /// The host's status bar, where add-ins may put the controls that carry StatusBarSupport.
    /// </summary>
    internal class TeltaTroStatusBar : TeltaTroControl, IStatusBar
    {
        [NonSerialized]
        internal readonly RibbonStatusBar ActualControl;
        private ITeltaTroControlCollection _controls;

        public TeltaTroStatusBar(RibbonStatusBar statusBar)
            : base(statusBar)
        {
            ActualControl = statusBar;
        }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, "MainWindowStatusBar", typeof(StatusBarSupport))); }
        }
    }

    /// <summary>
    /// Wrapper of one of the host's context menus; add-ins may put context menu controls in it.
    /// </summary>
    internal class WindowContextMenu : TeltaTroControl, IContextMenu
    {
        [NonSerialized]
        internal readonly ContextMenu ActualControl;
        private ITeltaTroControlCollection _controls;

        public WindowContextMenu(ContextMenu menu, ContextMenuId menuId)
            : base(menu)
        {
            ActualControl = menu;
            MenuId = menuId;
        }

        public ContextMenuId MenuId { get; }

        public ControlType ControlType { get { return ControlType.Unknown; } }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, MenuId.ToString(), typeof(ContextMenuSupport))); }
        }
    }

    /// <summary>
    /// The part of the wrappers of the small toolbars that float over a map or layout window.
    /// </summary>
    internal abstract class TeltaTroMiniToolBar : TeltaTroControl
    {
        [NonSerialized]
        internal readonly MiniToolbar ActualControl;
        private ITeltaTroControlCollection _controls;

        protected TeltaTroMiniToolBar(MiniToolbar toolbar)
            : base(toolbar)
        {
            ActualControl = toolbar;
        }

        public ControlType ControlType { get { return ControlType.Unknown; } }

        public bool IsOpen { get { return ActualControl.IsOpen; } set { ActualControl.IsOpen = value; } }

        public ITeltaTroControlCollection Controls
        {
            get { return _controls ?? (_controls = new TeltaTroControlCollection(ActualControl.Items, ActualControl.Name)); }
        }
    }

    internal class MapMiniToolBar : TeltaTroMiniToolBar, IMapMiniToolBar
    {
        public MapMiniToolBar(MiniToolbar toolbar)
            : base(toolbar)
        {
        }
    }

    internal class LayoutMiniToolBar : TeltaTroMiniToolBar, ILayoutMiniToolBar
    {
        public LayoutMiniToolBar(MiniToolbar toolbar)
            : base(toolbar)
        {
        }
    }
}
