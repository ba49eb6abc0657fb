// Stand-in for the desktop host program's controls (TeltaTro.Controls and its layout designer,
// TeltaTro.MelsaNex.Controls.Layout): the workspace explorer and its lists, the tool and task
// managers, the SQL and Python windows, the layout designer and the mini toolbars over map and
// layout windows with their saved customizations. The host's screens are not rebuilt: the
// controls are empty, the lists start empty, and there are no saved customizations.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using TeltaTroPro;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The tool manager's lists: running programs, registered tools and recent programs.
    /// </summary>
    public static class ToolManagerControl
    {
        public static ObservableCollection<IMapBasicApplication> RunningPrograms { get; } = new ObservableCollection<IMapBasicApplication>();

        public static ObservableCollection<RegisteredToolInfo> RegisteredTools { get; } = new ObservableCollection<RegisteredToolInfo>();

        public static ObservableCollection<RecentToolInfo> RecentTools { get; } = new ObservableCollection<RecentToolInfo>();
    }

    /// <summary>
    /// A program run lately.
    /// </summary>
    public class RecentToolInfo
    {
        public RecentToolInfo(string location)
        {
            Location = location;
        }

        public string Location { get; }
    }

    /// <summary>
    /// The workspace explorer: layer control, table list, window list and connection list.
    /// </summary>
    public class WorkspaceExplorer : UserControl
    {
        public LcControl_Ux LayerControl { get; } = new LcControl_Ux();

        public TlvControl_Ux TableList { get; } = new TlvControl_Ux();

        public WindowListControl WindowListControl { get; } = new WindowListControl();

        public ConnectionListControl ConnectionListControl { get; } = new ConnectionListControl();

        public IWindowList OpenWindowList { get; set; }

        public IList<IConnection> OpenConnectionList { get; set; }
    }

    public class LcControl_Ux : UserControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(LcControl_Ux));
    }

    public class TlvControl_Ux : UserControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(TlvControl_Ux));

        public System.Windows.Media.Brush SelectedItemBackgroundBrush { get; set; }

        public System.Windows.Media.Brush SelectedItemInactiveBackgroundBrush { get; set; }
    }

    public class WindowListControl : UserControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(WindowListControl));
    }

    public class ConnectionListControl : UserControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(ConnectionListControl));

        public TreeView ConnectionListTreeView { get; } = new TreeView();
    }

    /// <summary>
    /// The task manager window: its list of background tasks.
    /// </summary>
    public class TaskManagerControl : UserControl
    {
        public ListBox SpTaskList { get; } = new ListBox();
    }

    /// <summary>
    /// The control of the window of more tools; it follows the statements posted to the core.
    /// </summary>
    public class MapBasicUserControl : UserControl
    {
        public void EventsOnPostCommand(object sender, string command) { }
    }

    /// <summary>
    /// The SQL window.
    /// </summary>
    public class SqlQueryBuilder : UserControl
    {
    }

    /// <summary>
    /// The wait cursor shown while it is not disposed.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        public void Dispose() { }
    }

    public static class MiVisualTreeHelper
    {
        /// <summary>
        /// Whether an element of the window can be clicked (shown, enabled and not covered).
        /// </summary>
        public static bool IsElementClickable<T>(Window window, UIElement element) { return false; }
    }

    /// <summary>
    /// The host's resources that change at run time.
    /// </summary>
    public static class TeltaTroProResourceManager
    {
        public static void ReleaseDynamicResources() { }
    }

    /// <summary>
    /// How the layer control builds its tree.
    /// </summary>
    public static class LcLayerTreeConfig
    {
        public static bool UseDataBinding { get; set; }
    }
}

namespace TeltaTro.Controls.ViewModels
{
    /// <summary>
    /// The view model of the SQL window.
    /// </summary>
    public class SqlScriptBuilderViewModel
    {
        public ITeltaTroScript CurrentScript { get; set; }

        /// <summary>
        /// Gives a new query a name of its own among the query definitions.
        /// </summary>
        public static void GenerateName(ITeltaTroScripts scripts, ITeltaTroScript script, bool overwrite, string baseName) { }
    }
}

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    /// <summary>
    /// The Python window.
    /// </summary>
    public class PythonConsoleUserControl : UserControl
    {
        public void SetText(string script) { }
    }
}

namespace TeltaTro.MelsaNex.Controls.Layout
{
    /// <summary>
    /// A frame of a layout.
    /// </summary>
    public interface IFrame
    {
    }

    /// <summary>
    /// The layout designer of a layout window.
    /// </summary>
    public class LayoutControl : UserControl
    {
        public object SelectedTool { get { return null; } }

        public UIElement CurrentPageCanvas { get { return null; } }

        public int PageIndex { get { return 0; } }

        /// <summary>
        /// The number of a frame on a page (0 when it is not there).
        /// </summary>
        public int GetItemNum(IFrame frame, int pageIndex) { return 0; }
    }

    public class DesignerCanvas : Canvas
    {
        public List<object> SelectedItems { get; } = new List<object>();
    }

    public class DesignerItem : ContentControl
    {
    }

    /// <summary>
    /// A map frame of a layout and the map window it shows.
    /// </summary>
    public class MapFrameControl : UserControl, IFrame
    {
        public IntPtr FrameWin { get { return IntPtr.Zero; } }
    }

    /// <summary>
    /// The context menus of layout windows.
    /// </summary>
    public static class LayoutContextMenus
    {
        public static ContextMenu CanvasContextMenu { get; set; }

        public static ContextMenu FrameContextMenu { get; set; }

        public static ContextMenu ThumbnailContextMenu { get; set; }
    }

    public enum MiniToolBarCustomizationType
    {
        Map,
        Layout
    }

    /// <summary>
    /// One control of a mini toolbar and whether it is shown.
    /// </summary>
    public class MiniToolBarItem
    {
    }

    /// <summary>
    /// A saved customization of a mini toolbar.
    /// </summary>
    public class MiniToolBarCustomizationState
    {
        public string Name { get; set; }

        public string FileName { get; set; }
    }

    public class MiniToolBarCustomizationStates : KeyedCollection<string, MiniToolBarCustomizationState>
    {
        public int IndexOfItem(string name) { return Contains(name) ? IndexOf(this[name]) : -1; }

        protected override string GetKeyForItem(MiniToolBarCustomizationState item) { return item.Name; }
    }

    /// <summary>
    /// The customizations of one kind of mini toolbar.
    /// </summary>
    public class MiniToolBarCustomizations
    {
        public List<MiniToolBarItem> MiniToolBarItems { get; } = new List<MiniToolBarItem>();

        public MiniToolBarCustomizationStates CustomizationStates { get; } = new MiniToolBarCustomizationStates();

        public string DefaultCustomization { get; set; }
    }

    public class MiniToolBarEventArgs : EventArgs
    {
        public MiniToolBarCustomizationType MiniToolBarCustomizationType { get; set; }
    }

    public class CustomizationUpdatedEventArgs : EventArgs
    {
        public MiniToolBarCustomizationType MiniToolBarCustomizationType { get; set; }

        public string DefaultCustomizationName { get; set; }

        public IEnumerable<string> AvailableCustomizationNames { get; set; }
    }

    /// <summary>
    /// Reads and switches the saved customizations of the mini toolbars (none here).
    /// </summary>
    public class MiniToolbarCustomizationSerializer
    {
        private static readonly MiniToolbarCustomizationSerializer _instance = new MiniToolbarCustomizationSerializer();

        public static MiniToolbarCustomizationSerializer Instance() { return _instance; }

        public static string SystemDefaultCustomizationName { get { return null; } }

        public static bool HasMapperCustomizations { get { return false; } }

        public static bool HasLayoutCustomizations { get { return false; } }

#pragma warning disable 67
        public event EventHandler<MiniToolBarEventArgs> StateChanged;

        public event EventHandler<CustomizationUpdatedEventArgs> CustomizationUpdated;
#pragma warning restore 67

        public MiniToolBarCustomizations MapperMiniToolBarCustomizations { get; } = new MiniToolBarCustomizations();

        public MiniToolBarCustomizations LayoutMiniToolBarCustomizations { get; } = new MiniToolBarCustomizations();

        public string GetAppliedCustomizationName(MiniToolBarCustomizationType type) { return null; }

        public IEnumerable<string> GetCustomizationNames(MiniToolBarCustomizationType type) { return new string[0]; }

        public void SwitchCustomization(string name, MiniToolBarCustomizationType type) { }

        public bool IsSystemDefaultCustomizedApplied(MiniToolBarCustomizationType type) { return false; }

        public void StoreDefaultCustomizationIfNotPresent(MiniToolBarCustomizationType type, ITeltaTroApplication application) { }

        public List<MiniToolBarItem> GetMiniToolBarSelections(string fileName) { return null; }
    }

    /// <summary>
    /// The content of a mini toolbar: its fixed controls and those a customization adds.
    /// </summary>
    public class MiniToolbarLayout : UserControl
    {
        public Syncfusion.Windows.Tools.Controls.MiniToolbar ParentBar { get; set; }

        public void RemoveAllNonFixedControls() { }

        public List<FrameworkElement> GetControlsPresentInCustomizationFile(List<MiniToolBarItem> items) { return new List<FrameworkElement>(); }

        public void AddNewControls(List<FrameworkElement> controls) { }
    }

    /// <summary>
    /// The mini toolbar over a map window: label font settings among others.
    /// </summary>
    public class MapperMiniToolbarLayout : MiniToolbarLayout
    {
        public bool IsMultipleLabelsSelected { get; set; }

        public bool HasDataContextSet { get; set; }

        public LabelFontDefinition FontInfo { get; set; }

        public void UpdateMiniToolBarProperties(List<LabelFontDefinition> fonts) { }
    }

    /// <summary>
    /// The mini toolbar over a layout window.
    /// </summary>
    public class LayoutMiniToolbarLayout : MiniToolbarLayout
    {
        public void UpdateLayoutProperties(object selectedTool) { }
    }
}

namespace TeltaTro.MelsaNex.Controls.Layout.UndoRedo
{
    /// <summary>
    /// Whether layouts keep an undo history.
    /// </summary>
    public static class UndoActivation
    {
        public static bool IsActive { get; set; }
    }
}
