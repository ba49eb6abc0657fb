// Stand-in for the desktop host program's command library (TeltaTro.Commands): its commands by id,
// their groups, and the controller that runs script statements in the core. Plain: no command is
// registered here, so a lookup by id finds none, and every group is empty.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTroPro;

namespace TeltaTro.Commands
{
    /// <summary>
    /// A command of the host, with its caption, icons, tooltip and checked state.
    /// </summary>
    public class TeltaTroCommand : RoutedUICommand
    {
        public bool IsChecked { get; set; }

        public bool Enabled { get; set; }

        public string Category { get; set; }

        public string MenuItemText { get; set; }

        public string MenuItemToggleText { get; set; }

        public string LargeIcon { get; set; }

        public string SmallIcon { get; set; }

        public object ToolTip { get; set; }

        public string ToolTipText { get; set; }

        /// <summary>
        /// Reads again whether the licence allows the command.
        /// </summary>
        public virtual void RefreshCommandLicense() { }

        public virtual void Execute(object sender, ExecutedRoutedEventArgs e) { }

        public virtual bool CanExecute(object sender, CanExecuteRoutedEventArgs e) { return false; }

        /// <summary>
        /// The gesture as the user's keyboard names it; here the gesture as given.
        /// </summary>
        public static KeyGesture LocalizeKeyGesture(string gesture, KeyGesture keyGesture)
        {
            return keyGesture;
        }
    }

    /// <summary>
    /// A command that runs a core menu command by its id; CommandController is the controller
    /// through which the host runs script statements in the core (set at start-up).
    /// </summary>
    public class MapBasicCommand : TeltaTroCommand
    {
        public static ICommandController CommandController { get; set; }

        public int CommandId { get; set; }
    }

    public class MapBasicRunMenuCommand : MapBasicCommand
    {
        public bool EnableCommand { get; set; }
    }

    /// <summary>
    /// A run-menu command whose state is asked again on its own, not with every command.
    /// </summary>
    public class SelectiveRequeryRunMenuCommand : MapBasicRunMenuCommand
    {
        public void RaiseCanExecuteChanged() { }
    }

    /// <summary>
    /// The host's commands by id.
    /// </summary>
    public static class CommandIdEnumExtensions
    {
        public static TeltaTroCommand GetCommand(this int id)
        {
            return null;
        }

        public static TeltaTroCommand GetCommand(this Enum id)
        {
            return null;
        }
    }

    /// <summary>
    /// The command that runs a core menu command whose id is its parameter.
    /// </summary>
    public static class RunMenuCommand
    {
        public static RoutedCommand MbRunMenuCommand { get; } = new RoutedCommand("MbRunMenuCommand", typeof(RunMenuCommand));

        public static void Execute(object sender, ExecutedRoutedEventArgs e) { }

        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e) { }
    }

    /// <summary>
    /// Marks an enumeration of command ids of the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class CommandAttribute : Attribute
    {
    }

    /// <summary>
    /// Whether a command is offered in the ribbon's list of more commands.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ShowInMoreCommandsAttribute : Attribute
    {
        public bool Value { get; set; }
    }

    /// <summary>
    /// The ids of the edit menu's commands: the six that the application object handles as system
    /// edit commands (201 to 204, 2916 and 2917).
    /// </summary>
    public static class EditMenuCommandID
    {
        public const int Undo = 201;
        public const int Cut = 202;
        public const int Copy = 203;
        public const int Paste = 204;
        public const int EditClear = 2916;
        public const int Redo = 2917;
    }

    /// <summary>
    /// The ids of the window list's commands (none here).
    /// </summary>
    public enum WindowListCommandID
    {
    }

    /// <summary>
    /// The ids of the preference dialogs' commands (the first four as the application object
    /// registers them).
    /// </summary>
    public enum PreferenceCommandID
    {
        WorkspacePreferences = 225,
        MapBasicWindowPreferences = 226,
        ExplorerPreferences = 227,
        WindowStatesPreferences = 228,
        LayoutPreferences,
        TaskManagerPreferences,
        WindowListPreferences
    }

    public static class PreferenceCommands
    {
        public static TeltaTroCommand WorkspacePreferences { get; } = new TeltaTroCommand();
        public static TeltaTroCommand WindowStatePreferences { get; } = new TeltaTroCommand();
        public static TeltaTroCommand MapBasicWindowPreferences { get; } = new TeltaTroCommand();
        public static TeltaTroCommand ExplorerPreferences { get; } = new TeltaTroCommand();
    }

    /// <summary>
    /// A command over the host's tables.
    /// </summary>
    public class CatalogCommand : TeltaTroCommand
    {
        public ICatalog Catalog { get; set; }
    }

    public static class QueryCommands
    {
        public static CatalogCommand QueryCloseAll { get; } = new CatalogCommand();
        public static CatalogCommand QueryCloseUnnamed { get; } = new CatalogCommand();
    }

    public static class ThemeCommands
    {
        public static IEnumerable<TeltaTroCommand> ThemeCommandList { get; } = Enumerable.Empty<TeltaTroCommand>();
    }

    public static class LabelRulesCommands
    {
        public static IEnumerable<TeltaTroCommand> Commands() { return Enumerable.Empty<TeltaTroCommand>(); }
    }

    public static class GridlineCommands
    {
        public static IEnumerable<TeltaTroCommand> Commands() { return Enumerable.Empty<TeltaTroCommand>(); }
    }

    /// <summary>
    /// The controller of layer commands: it follows the layer selection and layer changes.
    /// </summary>
    public class LayerCommandController
    {
        public ICoreController CoreController { get; set; }

        public void LayerSelectionChanged(object sender, LayerSelectionEventArgs e) { }

        public void LayerUpdated(object sender, LayerEventArgs e) { }
    }

    public static class LayerLabelCommands
    {
        public static LayerCommandController Controller { get; } = new LayerCommandController();

        public static IEnumerable<TeltaTroCommand> Commands() { return Enumerable.Empty<TeltaTroCommand>(); }
    }

    public static class LayerPropsController
    {
        public static LayerCommandController LayerController { get; } = new LayerCommandController();
    }

    /// <summary>
    /// The caption of a checkable menu item: the command's toggled text while it is checked.
    /// </summary>
    public class MenuItemTextToggler : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var command = parameter as TeltaTroCommand;
            return command == null ? null : value is bool && (bool)value && command.MenuItemToggleText != null ? command.MenuItemToggleText : command.MenuItemText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
