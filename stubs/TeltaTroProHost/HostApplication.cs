// Stand-in for the desktop host program's application object (what 033's TeltaTroApplication is on
// the real host): script statements go to the recorder, tables, query definitions and events are
// the application object's own (033), maps are the API's proxies over the map definitions the host
// is given, the running applications those the host runs. The rest is a plain stand-in: it does
// nothing and returns the default.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTroProHost
{
    internal class HostApplication : ITeltaTroApplication
    {
        private readonly TeltaTroProHost _host;
        private readonly WindowList _windows = new WindowList();
        private readonly Dictionary<int, MapDefinition> _mapDefinitions = new Dictionary<int, MapDefinition>();
        private readonly IMaps _maps;

        public HostApplication(TeltaTroProHost host)
        {
            _host = host;
            _maps = new Maps(_mapDefinitions, _windows);
        }

        /// <summary>
        /// Shows a map window of the given layers, as the core would after "Map From".
        /// </summary>
        internal void AddMapWindow(int windowId, MapDefinition definition)
        {
            _mapDefinitions[windowId] = definition;
            _windows.Add(new WindowInfo(windowId, (int)WindowType.ViewWindow, definition.Title?.Value, null));
        }

        public void RunMapBasicCommand(string command, bool echo = true, bool reportErrorsToMapBasic = true)
        {
            _host.Recorder.RunMapBasicCommand(command, echo, reportErrorsToMapBasic);
        }

        public string EvalMapBasicCommand(string command, bool reportErrorsToMapBasic = true)
        {
            return _host.Recorder.EvalMapBasicCommand(command, reportErrorsToMapBasic);
        }

        public ICatalog Catalog { get { return _host.Catalog; } }

        public ITeltaTroScripts Scripts { get { return _host.Scripts; } }

        public IMaps Maps { get { return _maps; } }

        public IWindowList Windows { get { return _windows; } }

        public IList<IMapBasicApplication> MapBasicApplications { get; } = new List<IMapBasicApplication>();

        public IList<IMapBasicApplication> RegisteredMapbasicApplication { get; } = new List<IMapBasicApplication>();

        public ITeltaTroTasks BackgroundTasks { get; } = new TeltaTroTasks();

        public INotifications Notifications { get; } = new TeltaTroNotifications();

        /// <summary>
        /// The application object's events, for add-ins to subscribe to (nothing raises them here).
        /// </summary>
        public IApplicationEvents Events { get; } = new TeltaTro.Application.ApplicationEvents();

        public Window MainWindow { get { return default; } }
        public IntPtr WinFormHandle { get { return default; } }
        public IntPtr MainHwnd { get { return default; } }
        public IList<IConnection> Connections { get { return default; } }
        public INativeContextMenus ContextMenus { get { return default; } }
        public ITable ExecuteScript(ITeltaTroScript script, bool promptForVariables = true) { return default; }
        public bool Input(string title, IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties = null) { return default; }
        public IWindowInfo RegisterUserControl(FrameworkElement el, string caption, IEnumerable<KeyValuePair<string, string>> properties = null) { return default; }
        public IWindowInfo RegisterUserControl(IntPtr hwndIntPtr, string caption, IEnumerable<KeyValuePair<string, string>> properties = null) { return default; }
        public IWindowInfo RegisterUserControl(NativeHandleContractInsulator elHandle, string caption, IEnumerable<KeyValuePair<string, string>> properties = null) { return default; }
        public IWindowInfo CreateUnattachedWindow(string mapBasicStatement) { return default; }
        public bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse, string token) { return default; }
        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, double width, string widthUnit, double height, string heightUnit, int resolution, bool exportTimeSlider, List<string> outFiles) { return default; }
        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, bool exportTimeSlider, List<string> outFiles) { return default; }
        public bool IsTableInUse(string tableAlias) { return default; }
        public bool NotifyTableChanged(string alias) { return default; }
        public void CreateSmartTextAdornment(string smartText, int windowId, AdornmentRelativePosition relativePos, bool border, string fontClause) { }
        public void SetSmartTextAdornmentText(int windowId, string smartText) { }
        public void SetSmartTextAdornmentPosition(int windowID, AdornmentRelativePosition relativePos) { }
        public void SetSmartTextAdornmentBorder(int windowID, bool border) { }
        public void SetSmartTextAdornmentFont(int windowID, string fontClause) { }
        public CommandBindingCollection InitializeCommandBindings(ExecutedRoutedEventHandler exec, CanExecuteRoutedEventHandler canExec) { return default; }
        public int RegisterCustomTool(System.Windows.Controls.Control ctrl, ICommand command, object commandParam, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false) { return default; }
        public void UnRegisterCustomTool(int toolId) { }
        public void SetCurrentCustomTool(int toolId) { }
        public void RegisterRunMenuCommand(int commandId, ICommand command) { }
        public void UnregisterRunMenuCommand(int commandId) { }
        public Uri Icon { set { } }
        public int GetActiveWindow() { return default; }
        public int SetActiveWindow(int windowId) { return default; }
        public bool ProcessCommandUri(string commandUri) { return default; }
        public IDictionary<WindowType, IDictionary<char, MappedKeyCommand>> WindowKeyShortcuts { get { return default; } }
        public void OpenWorkspace(string workspacePath, bool noMru = true) { }
        public string CurrentWorkspace { get { return default; } }
        public void CloseAll(bool interactive = false) { }
        public void SaveSymbolsetIcon(string symbolSetName, string filepath) { }
        public void SetWorkspaceDirty(bool dirty) { }
        public string GetLiApiAccessToken(Window parentWindow = null) { return default; }
        public string GetPbId(Window parentWindow = null) { return default; }
        public string GetPbIdToken(Window parentWindow = null) { return default; }
        public bool IsFeatureLicensed(string feature) { return false; }
        public void NotifySubscriptionChanged() { }
    }
}
