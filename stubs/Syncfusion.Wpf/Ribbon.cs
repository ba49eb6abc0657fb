// Stand-in for the Syncfusion WPF ribbon, backstage, menu, mini toolbar and docking-state types,
// written on plain WPF controls from what the add-in API (015), style resources (026) and host
// application (033) call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Syncfusion.Windows.Tools.Controls
{
	/// <summary>How large a ribbon control is drawn: large icon over the label, small icon beside it, or icon only.</summary>
	public enum SizeForm { Large, Small, ExtraSmall }

	/// <summary>Whether a gallery shows its items in the ribbon or only in its drop-down.</summary>
	public enum VisualMode { InRibbon, DropDown }

	/// <summary>The ribbon: a row of tabs, each holding groups of commands, with a backstage button.</summary>
	public class Ribbon : ItemsControl, IDisposable
	{
		private Syncfusion.Windows.Tools.RibbonState _ribbonState;

		/// <summary>How the ribbon shows; a hidden ribbon takes no room.</summary>
		public Syncfusion.Windows.Tools.RibbonState RibbonState
		{
			get { return _ribbonState; }
			set { _ribbonState = value; Visibility = value == Syncfusion.Windows.Tools.RibbonState.Hide ? Visibility.Collapsed : Visibility.Visible; }
		}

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

		private readonly ObservableCollection<ContextTabGroup> _contextTabGroups = new ObservableCollection<ContextTabGroup>();

		/// <summary>The groups of tabs that show only in a context (e.g. while a layout is active).</summary>
		public ObservableCollection<ContextTabGroup> ContextTabGroups { get { return _contextTabGroups; } }

		private readonly QuickAccessToolBar _quickAccessToolBar = new QuickAccessToolBar();

		/// <summary>The small toolbar above (or below) the tabs with the user's favourite commands.</summary>
		public QuickAccessToolBar QuickAccessToolBar { get { return _quickAccessToolBar; } }

		/// <summary>The backstage the backstage button opens.</summary>
		public Backstage BackStage { get; set; }

		public void ShowBackStage()
		{
			if (BackStage != null)
				BackStage.Visibility = Visibility.Visible;
		}

		public void HideBackStage()
		{
			if (BackStage != null)
				BackStage.Visibility = Visibility.Collapsed;
		}

		/// <summary>The ribbon's own tabs and those of its context groups.</summary>
		private IEnumerable<RibbonTab> AllTabs
		{
			get { return Items.OfType<RibbonTab>().Concat(_contextTabGroups.SelectMany(g => g.Items.OfType<RibbonTab>())); }
		}

		/// <summary>Writes, under the given identifier, which tabs are shown and which named controls sit on the quick access toolbar.</summary>
		public void SaveState(string identifier, string path)
		{
			XElement root = File.Exists(path) ? XElement.Load(path) : new XElement("RibbonStates");
			root.Elements("Ribbon").Where(e => (string)e.Attribute("Id") == identifier).Remove();
			XElement state = new XElement("Ribbon", new XAttribute("Id", identifier ?? ""));
			foreach (RibbonTab tab in AllTabs.Where(t => !string.IsNullOrEmpty(t.Name)))
			{
				state.Add(new XElement("Tab", new XAttribute("Name", tab.Name), new XAttribute("Visible", tab.Visibility == Visibility.Visible)));
				foreach (FrameworkElement item in Descendants(tab).Where(d => !string.IsNullOrEmpty(d.Name) && GetIsQATItem(d)))
					state.Add(new XElement("QATItem", new XAttribute("Name", item.Name)));
			}
			root.Add(state);
			root.Save(path);
		}

		/// <summary>Restores what <see cref="SaveState"/> wrote under the identifier; does nothing when nothing was saved.</summary>
		public void LoadState(string identifier, string path)
		{
			if (!File.Exists(path))
				return;
			XElement state = XElement.Load(path).Elements("Ribbon").FirstOrDefault(e => (string)e.Attribute("Id") == identifier);
			if (state == null)
				return;
			Dictionary<string, bool> visible = state.Elements("Tab").ToDictionary(e => (string)e.Attribute("Name"), e => (bool)e.Attribute("Visible"));
			HashSet<string> qat = new HashSet<string>(state.Elements("QATItem").Select(e => (string)e.Attribute("Name")));
			foreach (RibbonTab tab in AllTabs)
			{
				bool show;
				if (visible.TryGetValue(tab.Name, out show))
					tab.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
				foreach (FrameworkElement item in Descendants(tab).Where(d => !string.IsNullOrEmpty(d.Name)))
					SetIsQATItem(item, qat.Contains(item.Name));
			}
		}

		private static IEnumerable<FrameworkElement> Descendants(ItemsControl parent)
		{
			foreach (FrameworkElement child in parent.Items.OfType<FrameworkElement>())
			{
				yield return child;
				ItemsControl items = child as ItemsControl;
				if (items != null)
					foreach (FrameworkElement grandChild in Descendants(items))
						yield return grandChild;
			}
		}

		public void Dispose()
		{
			Items.Clear();
		}
	}

	/// <summary>The ribbon's quick access toolbar; its items are the controls marked as QAT items.</summary>
	public class QuickAccessToolBar : ToolBar
	{
		/// <summary>Whether its menu offers the commands that are not on it.</summary>
		public bool EnableMoreCommands { get; set; } = true;
		/// <summary>Whether its menu offers to customize the ribbon.</summary>
		public bool ShowCustomizeRibbon { get; set; } = true;
		/// <summary>Whether it shows below the ribbon instead of above.</summary>
		public bool IsBelowRibbon { get; set; }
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

	/// <summary>A group of commands on a ribbon tab, with an optional launcher button in its corner.</summary>
	public class RibbonBar : HeaderedItemsControl
	{
		private readonly Button _launcherButton = new Button { Content = "\u2198", Visibility = Visibility.Collapsed };

		/// <summary>The small button in the group's corner that opens more options.</summary>
		public Button LauncherButton { get { return _launcherButton; } }

		public bool IsLauncherButtonVisible
		{
			get { return _launcherButton.Visibility == Visibility.Visible; }
			set { _launcherButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		public ICommand LauncherCommand
		{
			get { return _launcherButton.Command; }
			set { _launcherButton.Command = value; }
		}

		public object LauncherCommandParameter
		{
			get { return _launcherButton.CommandParameter; }
			set { _launcherButton.CommandParameter = value; }
		}

		/// <summary>The image the group shows when the ribbon is too narrow to show its controls.</summary>
		public ImageSource CollapseImage { get; set; }
	}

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
		public SizeForm SizeForm { get; set; } = SizeForm.Large;

		/// <summary>Whether a click flips <see cref="IsSelected"/> (a two-state button).</summary>
		public bool IsToggle { get; set; }

		protected override void OnClick()
		{
			if (IsToggle)
				IsSelected = !IsSelected;
			base.OnClick();
		}

		/// <summary>Whether the button shows as pressed, for tool buttons.</summary>
		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}
	}

	public class RibbonMenuItem : MenuItem
	{
		/// <summary>Whether the menu keeps the column where item icons are drawn.</summary>
		public bool IconBarEnabled { get; set; } = true;
	}
	public class RibbonSeparator : Separator { }
	public class MenuItemSeparator : Separator { }
	public class BackStageSeparator : Separator { }

	/// <summary>A button that opens a menu of items.</summary>
	public class DropDownButton : HeaderedItemsControl
	{
		public string Label
		{
			get { return Header as string; }
			set { Header = value; }
		}

		public ImageSource SmallIcon { get; set; }
		public ImageSource LargeIcon { get; set; }
		public SizeForm SizeForm { get; set; } = SizeForm.Large;
	}

	/// <summary>A drop-down button whose main part runs a command of its own.</summary>
	public class SplitButton : DropDownButton, ICommandSource
	{
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public IInputElement CommandTarget { get; set; }
	}
	public class DropDownMenuGroup : ItemsControl { }
	public class RibbonMenuGroup : ItemsControl { }
	/// <summary>A gallery of items in groups (its Items), filtered by name, with a menu under it.</summary>
	public class RibbonGallery : ItemsControl
	{
		private readonly ObservableCollection<object> _menuItems = new ObservableCollection<object>();
		private readonly List<string> _filters = new List<string>();

		public string Label { get; set; }
		public ImageSource SmallIcon { get; set; }
		public ImageSource LargeIcon { get; set; }
		public SizeForm SizeForm { get; set; } = SizeForm.Large;
		public VisualMode VisualMode { get; set; }
		public double ExpandWidth { get; set; }
		public double ExpandHeight { get; set; }
		public int ItemWidth { get; set; }
		public int ItemHeight { get; set; }
		public bool IsMenuIconBarEnabled { get; set; } = true;
		public Brush GalleryBorderBrush { get; set; }

		/// <summary>The filter names; a group lists the indexes of the filters that show it.</summary>
		public List<string> Filters { get { return _filters; } }

		public ObservableCollection<object> MenuItems { get { return _menuItems; } }
	}

	/// <summary>One item of a gallery: an icon and a label that run a command, with controls that may show over it.</summary>
	public class RibbonGalleryItem : ContentControl, ICommandSource
	{
		private readonly ObservableCollection<object> _items = new ObservableCollection<object>();

		public string Label
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public IInputElement CommandTarget { get; set; }
		public ImageSource SmallIcon { get; set; }
		public ImageSource LargeIcon { get; set; }
		public SizeForm SizeForm { get; set; } = SizeForm.Large;
		public bool IsChecked { get; set; }
		public bool CheckOnClick { get; set; }
		public TextWrapping TextWrapping { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public double TextWidth { get; set; } = double.NaN;
		public double TextHeight { get; set; } = double.NaN;
		public Orientation Orientation { get; set; } = Orientation.Vertical;
		public Stretch Stretch { get; set; } = Stretch.Uniform;
		public double IconWidth { get; set; } = double.NaN;
		public double IconHeight { get; set; } = double.NaN;
		public bool ControlsVisibleOnMouseHover { get; set; }

		/// <summary>Controls shown over the item.</summary>
		public ObservableCollection<object> Items { get { return _items; } }

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			if (CheckOnClick)
				IsChecked = !IsChecked;
			if (Command != null && Command.CanExecute(CommandParameter))
				Command.Execute(CommandParameter);
		}
	}

	public class RibbonGalleryGroup : HeaderedItemsControl
	{
		private readonly List<int> _filterIndex = new List<int>();

		public string Label
		{
			get { return Header as string; }
			set { Header = value; }
		}

		/// <summary>Indexes into the gallery's filters under which the group shows.</summary>
		public List<int> FilterIndex { get { return _filterIndex; } }
	}

	public class ButtonPanel : ItemsControl { }
	public class RibbonCheckBox : CheckBox
	{
		public string Label
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ImageSource SmallIcon { get; set; }
	}

	public class RibbonRadioButton : RadioButton
	{
		public string Label
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ImageSource SmallIcon { get; set; }
	}

	/// <summary>A labelled, coloured group of ribbon tabs (its Items).</summary>
	public class ContextTabGroup : ItemsControl
	{
		public string Label { get; set; }
		public Color BackColor { get; set; }
	}

	public class Backstage : TabControl { }
	public class BackstageTabItem : TabItem { }

	public class BackStageCommandButton : Button
	{
		public string Header
		{
			get { return Content as string; }
			set { Content = value; }
		}

		public ImageSource Icon { get; set; }
	}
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

	/// <summary>The window a docked window floats in.</summary>
	public class NativeFloatWindow : Window { }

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
	/// <summary>How the ribbon shows: in place, hidden, or over the window while in use.</summary>
	public enum RibbonState { Normal, Hide, Adorner }
}
