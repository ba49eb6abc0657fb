// Stand-in for the Syncfusion WPF ribbon, backstage, menu, mini toolbar and docking-state types,
// written on plain WPF controls from what the add-in API (015), style resources (026) and host
// application (033) call.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Syncfusion.Windows.Tools.Controls
{
	/// <summary>The ribbon: a row of tabs, each holding groups of commands, with a backstage button.</summary>
	public class Ribbon : ItemsControl, IDisposable
	{
		public static readonly DependencyProperty IsQATItemProperty = DependencyProperty.RegisterAttached("IsQATItem", typeof(bool), typeof(Ribbon));
		public static readonly DependencyProperty ShowInMoreCommandsProperty = DependencyProperty.RegisterAttached("ShowInMoreCommands", typeof(bool), typeof(Ribbon), new PropertyMetadata(true));
		public static readonly DependencyProperty IsAutoSizeFormEnabledProperty = DependencyProperty.RegisterAttached("IsAutoSizeFormEnabled", typeof(bool), typeof(Ribbon), new PropertyMetadata(true));
		public static readonly DependencyProperty KeyTipProperty = DependencyProperty.RegisterAttached("KeyTip", typeof(string), typeof(Ribbon));

		/// <summary>Whether the control shows on the quick access toolbar.</summary>
		public static bool GetIsQATItem(DependencyObject obj) { return (bool)obj.GetValue(IsQATItemProperty); }
		public static void SetIsQATItem(DependencyObject obj, bool value) { obj.SetValue(IsQATItemProperty, value); }
		/// <summary>Whether the control is offered in the quick access toolbar's "more commands" list.</summary>
		public static bool GetShowInMoreCommands(DependencyObject obj) { return (bool)obj.GetValue(ShowInMoreCommandsProperty); }
		public static void SetShowInMoreCommands(DependencyObject obj, bool value) { obj.SetValue(ShowInMoreCommandsProperty, value); }
		/// <summary>Whether the ribbon may shrink the control when space is short.</summary>
		public static bool GetIsAutoSizeFormEnabled(DependencyObject obj) { return (bool)obj.GetValue(IsAutoSizeFormEnabledProperty); }
		public static void SetIsAutoSizeFormEnabled(DependencyObject obj, bool value) { obj.SetValue(IsAutoSizeFormEnabledProperty, value); }
		/// <summary>The access key letters shown on the control when Alt is pressed.</summary>
		public static string GetKeyTip(DependencyObject obj) { return (string)obj.GetValue(KeyTipProperty); }
		public static void SetKeyTip(DependencyObject obj, string value) { obj.SetValue(KeyTipProperty, value); }

		private readonly Button _backStageButton = new Button { Content = "File" };

		/// <summary>The button that opens the backstage.</summary>
		public Button BackStageButton { get { return _backStageButton; } }

		/// <summary>Caption of the backstage button.</summary>
		public object BackStageHeader
		{
			get { return _backStageButton.Content; }
			set { _backStageButton.Content = value; }
		}

		/// <summary>Whether the ribbon keeps adorners (key tips) shown over its window.</summary>
		public bool AllowAdornerState { get; set; } = true;

		public void Dispose()
		{
			Items.Clear();
		}
	}

	/// <summary>A ribbon tab; checking it selects it.</summary>
	public class RibbonTab : HeaderedItemsControl
	{
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(RibbonTab));

		public string Caption
		{
			get { return Header as string; }
			set { Header = value; }
		}

		public bool IsChecked
		{
			get { return (bool)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

		/// <summary>Style of the tab's header button.</summary>
		public Style TabButtonStyle { get; set; }
	}

	/// <summary>A group of commands on a ribbon tab.</summary>
	public class RibbonBar : HeaderedItemsControl { }

	/// <summary>A ribbon button with a label and small and large icons.</summary>
	public class RibbonButton : Button
	{
		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(RibbonButton));

		public string Label
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ImageSource SmallIcon { get; set; }
		public ImageSource LargeIcon { get; set; }

		/// <summary>Whether the button shows as pressed, for tool buttons.</summary>
		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}
	}

	public class RibbonMenuItem : MenuItem { }
	public class RibbonSeparator : Separator { }
	public class MenuItemSeparator : Separator { }
	public class BackStageSeparator : Separator { }

	public class DropDownButton : HeaderedItemsControl { }
	public class SplitButton : DropDownButton { }
	public class DropDownMenuGroup : ItemsControl { }
	public class RibbonMenuGroup : ItemsControl { }
	public class RibbonGallery : ItemsControl { }
	public class RibbonGalleryItem : ContentControl { }

	public class RibbonGalleryGroup : HeaderedItemsControl
	{
		public string Label
		{
			get { return Header as string; }
			set { Header = value; }
		}
	}

	public class ButtonPanel : ItemsControl { }
	public class RibbonCheckBox : CheckBox { }

	public class RibbonRadioButton : RadioButton
	{
		public string Label
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ImageSource SmallIcon { get; set; }
	}

	public class ContextTabGroup : ItemsControl { }
	public class Backstage : TabControl { }
	public class BackstageTabItem : TabItem { }
	public class BackStageCommandButton : Button { }
	public class RibbonStatusBar : StatusBar { }

	/// <summary>A small floating toolbar: a popup showing its items in a row.</summary>
	public class MiniToolbar : Popup
	{
		private readonly ItemsControl _items = new ItemsControl();

		public MiniToolbar()
		{
			Border border = new Border { BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = SystemColors.ControlBrush, Child = _items };
			_items.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)));
			Child = border;
			AllowsTransparency = true;
		}

		public ItemCollection Items { get { return _items.Items; } }
	}

	/// <summary>What the ribbon's command registry keeps for a command: its category, caption, icon and tip.</summary>
	public class RibbonCommandProvider
	{
		public RibbonCommandProvider(string category, string text, object smallIcon, object toolTip)
		{
			Category = category;
			Text = text;
			SmallIcon = smallIcon;
			ToolTip = toolTip;
		}

		public string Category { get; private set; }
		public string Text { get; private set; }
		public object SmallIcon { get; private set; }
		public object ToolTip { get; private set; }
	}

	/// <summary>Registry of the commands the ribbon can offer for customization.</summary>
	public static class RibbonCommandManager
	{
		public static readonly DependencyProperty UniqueItemNameProperty = DependencyProperty.RegisterAttached("UniqueItemName", typeof(string), typeof(RibbonCommandManager));
		private static readonly Dictionary<object, RibbonCommandProvider> _commands = new Dictionary<object, RibbonCommandProvider>();

		public static void Register(object command, RibbonCommandProvider provider) { _commands[command] = provider; }

		/// <summary>The name that identifies the control when customizations are saved.</summary>
		public static string GetUniqueItemName(DependencyObject obj) { return (string)obj.GetValue(UniqueItemNameProperty); }
		public static void SetUniqueItemName(DependencyObject obj, string value) { obj.SetValue(UniqueItemNameProperty, value); }
	}

	public enum DockState { Dock, Float, AutoHidden, Hidden, Document }

	/// <summary>The docking state a window's content has, kept as attached properties.</summary>
	public static class DockingManager
	{
		public static readonly DependencyProperty StateProperty = DependencyProperty.RegisterAttached("State", typeof(DockState), typeof(DockingManager), new PropertyMetadata(DockState.Dock));
		public static readonly DependencyProperty TopmostProperty = DependencyProperty.RegisterAttached("Topmost", typeof(bool), typeof(DockingManager));

		public static DockState GetState(DependencyObject obj) { return (DockState)obj.GetValue(StateProperty); }
		public static void SetState(DependencyObject obj, DockState value) { obj.SetValue(StateProperty, value); }
		/// <summary>Whether the window stays above the others while it floats.</summary>
		public static bool GetTopmost(DependencyObject obj) { return (bool)obj.GetValue(TopmostProperty); }
		public static void SetTopmost(DependencyObject obj, bool value) { obj.SetValue(TopmostProperty, value); }
	}
}

namespace Syncfusion.Windows.Shared
{
	/// <summary>The named look (skin) each control is drawn with.</summary>
	public static class SkinStorage
	{
		public static readonly DependencyProperty VisualStyleProperty = DependencyProperty.RegisterAttached("VisualStyle", typeof(string), typeof(SkinStorage));

		public static string GetVisualStyle(DependencyObject obj) { return (string)obj.GetValue(VisualStyleProperty); }
		public static void SetVisualStyle(DependencyObject obj, string value) { obj.SetValue(VisualStyleProperty, value); }
	}
}

namespace Syncfusion.Windows.Tools
{
	/// <summary>Holds the namespace the host application imports.</summary>
	internal static class NamespaceHolder { }
}
