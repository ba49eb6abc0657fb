using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Python.Runtime;
using TeltaTro.MelsaNex.MiSense;
using TeltaTro.Types.Data;

namespace TeltaTro.Types
{
    /// <summary>
    /// The events whose raising the host can suspend (see CheckIfEventSuspended).
    /// </summary>
    public enum TeltaTroEvent
    {
        StatusFieldTextChanged,
        WindowChanged,
        FrontWindowChanged,
        WorkspaceOpened,
        WorkspaceClosed,
        TaskCompleted,
        MapDraw,
        MapOpened,
        SelectionChanged,
        LayerSelectionChanged,
        LayerUpdated,
        TableOpened,
        TableClosed,
        TableMappableChanged,
        TableRenamed,
        LayoutFrameChanged,
        LayoutTextFrameFontChanged,
        LayoutSelectionChanged,
        LayoutFrameResized,
        LayoutFrameMoved,
        LayoutFrameMouseDown,
        LayoutFrameMouseUp,
        LayoutFrameKeyDown,
        LayoutFrameKeyUp,
        LayoutFrameMouseDoubleClicked,
        LayoutZoomChanged,
        LayoutFrameActivated,
        CurrentToolChanged,
        ProgramsChanged
    }

    /// <summary>
    /// The host as add-ins see it (ITeltaTroPro): the host application object (its windows,
    /// tables, maps and script commands) and the main window (its ribbon, bars and docking), plus
    /// the Python add-ins the host runs. Creating it makes it the API's instance.
    /// </summary>
    internal class TeltaTroProApplicationImpl : MarshalByRefObject, ITeltaTroPro
    {
        /// <summary>
        /// The last control id handed out; the host starts its own ids above the core's.
        /// </summary>
        internal static int _buttonId;

        /// <summary>
        /// The Python scope of each loaded Python add-in (by module path) and of each named scope.
        /// </summary>
        internal static readonly Dictionary<string, PyModule> _pythonAddins = new Dictionary<string, PyModule>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Run in every new Python scope before its own code: the modules an add-in reaches the
        /// host with.
        /// </summary>
        internal static string GlobalPythonScript = "import sys\nimport clr\nclr.AddReference(\"TeltaTro.Types\")\n";

        private static readonly HashSet<int> SuspendedEvents = new HashSet<int>();

        private readonly ITeltaTroApplication _application;
        private readonly ITeltaTroProHost _host;
        private IContextMenus _contextMenus;
        private bool _loggedIntoCommerceCloud;

        public TeltaTroProApplicationImpl(ITeltaTroApplication application, ITeltaTroProHost host)
        {
            _application = application;
            _host = host;
            if (_host != null)
            {
                _host.LiApiCredentialsChanged += (s, e) => _loggedIntoCommerceCloud = e.EventType == LiApiCredentialsEventArgs.LiApiEventType.Login;
            }
            TeltaTroProApplication.Instance = this;
        }

        internal ITeltaTroApplication Application { get { return _application; } }

        internal ITeltaTroProHost Host { get { return _host; } }

        /// <summary>
        /// The folder of the host program.
        /// </summary>
        internal static string CurrentProcessPath
        {
            get { return Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? typeof(TeltaTroProApplicationImpl).Assembly).Location); }
        }

        internal static int GetControlId()
        {
            return Interlocked.Increment(ref _buttonId);
        }

        internal static bool CheckIfEventSuspended(TeltaTroEvent whichEvent)
        {
            return CheckIfEventSuspended((int)whichEvent);
        }

        internal static bool CheckIfEventSuspended(int whichEvent)
        {
            lock (SuspendedEvents)
            {
                return SuspendedEvents.Contains(whichEvent);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region Python add-ins

        /// <summary>
        /// Starts Python once per process (the library is found as pythonnet finds it, e.g. by
        /// PYTHONNET_PYDLL); the starting thread keeps the interpreter lock.
        /// </summary>
        private static void EnsurePythonEngine()
        {
            if (!PythonEngine.IsInitialized)
            {
                PythonEngine.Initialize();
            }
        }

        /// <summary>
        /// Runs an add-in's module in a scope of its own, where "pro" is the host.
        /// </summary>
        internal void LoadPythonAddin(ITeltaTroPro pro, string modulePath)
        {
            EnsurePythonEngine();
            using (Py.GIL())
            {
                if (_pythonAddins.ContainsKey(modulePath))
                {
                    return;
                }
                var scope = Py.CreateScope(Path.GetFileNameWithoutExtension(modulePath));
                try
                {
                    scope.Exec(GlobalPythonScript);
                    scope.Set("pro", pro);
                    scope.Set("__file__", modulePath);
                    scope.Exec(File.ReadAllText(modulePath));
                }
                catch
                {
                    scope.Dispose();
                    throw;
                }
                _pythonAddins.Add(modulePath, scope);
            }
        }

        /// <summary>
        /// Calls the module's unload function, if it has one, and drops its scope.
        /// </summary>
        internal void UnloadPythonAddin(string modulePath)
        {
            PyModule scope;
            if (modulePath == null || !_pythonAddins.TryGetValue(modulePath, out scope))
            {
                return;
            }
            try
            {
                InvokePythonMethod(modulePath, "unload", null);
            }
            finally
            {
                using (Py.GIL())
                {
                    _pythonAddins.Remove(modulePath);
                    scope.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls a function of a loaded module with text arguments: its result as text and true,
        /// or false (with the error text) when the module lacks it or it fails; null for a module
        /// not loaded.
        /// </summary>
        internal Tuple<string, bool> InvokePythonMethod(string modulePath, string methodName, string[] args)
        {
            PyModule scope;
            if (modulePath == null || !_pythonAddins.TryGetValue(modulePath, out scope))
            {
                return null;
            }
            using (Py.GIL())
            {
                if (!scope.Contains(methodName))
                {
                    return Tuple.Create((string)null, false);
                }
                try
                {
                    using (var function = scope.Get(methodName))
                    using (var result = function.Invoke((args ?? new string[0]).Select(a => (PyObject)new PyString(a)).ToArray()))
                    {
                        return Tuple.Create(result.IsNone() ? string.Empty : result.ToString(), true);
                    }
                }
                catch (PythonException e)
                {
                    return Tuple.Create(e.Message, false);
                }
            }
        }

        public void ExecutePythonCode(string pythonCode, string modulePath = null)
        {
            GetPythonScope("GlobalScope").ExecutePythonCode(pythonCode, modulePath);
        }

        public ITeltaTroPythonScope GetPythonScope(string scopeName)
        {
            ITeltaTroPythonScope scope;
            if (!TeltaTroProPythonScopeImpl._pythonScopes.TryGetValue(scopeName, out scope))
            {
                EnsurePythonEngine();
                scope = new TeltaTroProPythonScopeImpl(scopeName, AppDomain.CurrentDomain);
                TeltaTroProPythonScopeImpl._pythonScopes.Add(scopeName, scope);
            }
            return scope;
        }

        #endregion

        #region The host application

        public IntPtr MainHwnd { get { return _application.MainHwnd; } }

        public IWindowList Windows { get { return _application.Windows; } }

        public ICatalog Catalog { get { return _application.Catalog; } }

        public IMaps Maps { get { return _application.Maps; } }

        public ITeltaTroScripts Scripts { get { return _application.Scripts; } }

        public ITable ExecuteScript(ITeltaTroScript script, bool promptForVariables = true)
        {
            return _application.ExecuteScript(script, promptForVariables);
        }

        public bool Input(string title, IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties = null)
        {
            return _application.Input(title, variables, dialogProperties);
        }

        public IContextMenus ContextMenus
        {
            get { return _contextMenus ?? (_contextMenus = new TeltaTroContextMenus(_application)); }
        }

        public bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse, string token)
        {
            return _application.MarkTableInUse(tableAlias, writeAccess, inUse, token);
        }

        public bool IsTableInUse(string tableAlias)
        {
            return _application.IsTableInUse(tableAlias);
        }

        public bool NotifyTableChanged(string alias)
        {
            return _application.NotifyTableChanged(alias);
        }

        public IList<IMapBasicApplication> MapBasicApplications { get { return _application.MapBasicApplications; } }

        public IList<IMapBasicApplication> RegisteredMapbasicApplication { get { return _application.RegisteredMapbasicApplication; } }

        /// <summary>
        /// The running application of that file name (e.g. "DriveTime.mbx"), full path or name.
        /// </summary>
        public IMapBasicApplication GetMapBasicApplication(string applicationName)
        {
            var applications = MapBasicApplications;
            return applications == null || applicationName == null ? null : applications.FirstOrDefault(a =>
                string.Equals(a.MbxFileName, applicationName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(a.MbxPath, applicationName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(a.Name, applicationName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Errors are raised to the caller when raiseExceptionOnError is true, else reported to the
        /// script language.
        /// </summary>
        public void RunMapBasicCommandEx(string command, bool echo = true, bool raiseExceptionOnError = true)
        {
            _application.RunMapBasicCommand(command, echo, !raiseExceptionOnError);
        }

        public string EvalMapBasicCommandEx(string command, bool raiseExceptionOnError = true)
        {
            return _application.EvalMapBasicCommand(command, !raiseExceptionOnError);
        }

        public void RunMapBasicCommand(string command, bool echo = true)
        {
            _application.RunMapBasicCommand(command, echo);
        }

        public string EvalMapBasicCommand(string command)
        {
            return _application.EvalMapBasicCommand(command);
        }

        /// <summary>
        /// A window made by a script statement (e.g. "Map From States"), as an element the add-in
        /// can show.
        /// </summary>
        public INativeHandleContract CreateUnattachedWindow(string mapBasicStatement, out int windowId)
        {
            var window = _application.CreateUnattachedWindow(mapBasicStatement);
            windowId = window != null ? window.WindowId : 0;
            var element = window != null ? window.GetDocumentControl() as FrameworkElement : null;
            return element != null ? FrameworkElementAdapters.ViewToContractAdapter(element) : null;
        }

        public ITeltaTroTasks BackgroundTasks { get { return _application.BackgroundTasks; } }

        public INotifications Notifications { get { return _application.Notifications; } }

        public int RegisterCustomTool(ICommandContract action, object actionParam, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false)
        {
            return _application.RegisterCustomTool(null, action.ContractToViewAdapter(), actionParam, drawMode, cursodId, bModifierKey);
        }

        public int RegisterCustomTool(int teltaTroCmdId, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false)
        {
            System.Windows.Input.ICommand command;
            object commandParam;
            TeltaTroInternal.GetCommandByControlId(teltaTroCmdId, out command, out commandParam);
            return _application.RegisterCustomTool(null, command, commandParam, drawMode, cursodId, bModifierKey);
        }

        public int RegisterCustomTool(string callingHandler, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false)
        {
            var param = TeltaTroInternal.GetCallbackHandlerCommandParam(callingHandler, 0, callingHandler, callingHandler);
            return _application.RegisterCustomTool(null, new CommandWrapper(param, null, CommandWrapper.CmdType.Calling), param, drawMode, cursodId, bModifierKey);
        }

        public void UnRegisterCustomTool(int toolId)
        {
            _application.UnRegisterCustomTool(toolId);
        }

        public void SetCurrentCustomTool(int toolId)
        {
            _application.SetCurrentCustomTool(toolId);
        }

        public Uri Icon { set { _application.Icon = value; } }

        public bool IsUserLoggedIntoCommerceCloud()
        {
            return _loggedIntoCommerceCloud;
        }

        public string GetLiApiAccessToken(Window parentWindow = null)
        {
            return _application.GetLiApiAccessToken(parentWindow);
        }

        public string GetLiApiAccessToken(IntPtr parentWindowHandle)
        {
            return _application.GetLiApiAccessToken(WindowFromHandle(parentWindowHandle));
        }

        /// <summary>
        /// What the host knows of the subscription: subscribed while the user is signed in.
        /// </summary>
        public LiApiSubscriptionInfo GetLiApiSubscriptionInfo(IntPtr parentWindowHandle)
        {
            return new LiApiSubscriptionInfo { IsSubscribed = _loggedIntoCommerceCloud };
        }

        public string GetPbId(Window parentWindow = null)
        {
            return _application.GetPbId(parentWindow);
        }

        public string GetPbId(IntPtr parentWindowHandle)
        {
            return _application.GetPbId(WindowFromHandle(parentWindowHandle));
        }

        public string GetPbIdToken(Window parentWindow = null)
        {
            return _application.GetPbIdToken(parentWindow);
        }

        public string GetPbIdToken(IntPtr parentWindowHandle)
        {
            return _application.GetPbIdToken(WindowFromHandle(parentWindowHandle));
        }

        private static Window WindowFromHandle(IntPtr handle)
        {
            var source = handle == IntPtr.Zero ? null : HwndSource.FromHwnd(handle);
            return source != null ? source.RootVisual as Window : null;
        }

        /// <summary>
        /// Logs an add-in's usage event, tagged with the add-in's program.
        /// </summary>
        public void LogEvent(string mbxName, string eventType, Dictionary<string, string> eventDetails)
        {
            var details = eventDetails != null ? new Dictionary<string, string>(eventDetails) : new Dictionary<string, string>();
            details["MBXName"] = mbxName;
            UsageLogger.LogGenericEvent(eventType, details);
        }

        /// <summary>
        /// Joins images into a video (AVI or MP4, by the file's extension) through ffmpeg; a
        /// frame rate of 0 is taken from the delay between frames (milliseconds).
        /// </summary>
        internal void ExportToVideo(string[] imageFiles, string videoFile, uint delayBetweenFrames, uint frameRate, VideoExportFormat format)
        {
            double rate = frameRate > 0 ? frameRate : delayBetweenFrames > 0 ? 1000.0 / delayBetweenFrames : 1;
            FFMpegCore.FFMpeg.JoinImageSequence(videoFile, rate, imageFiles);
        }

        public void SaveSymbolsetIcon(string symbolSetName, string filepath)
        {
            _application.SaveSymbolsetIcon(symbolSetName, filepath);
        }

        public bool ProcessCommandUri(string commandUri)
        {
            return _application.ProcessCommandUri(commandUri);
        }

        public bool IsFeatureLicensed(string feature)
        {
            return _application.IsFeatureLicensed(feature);
        }

        public IDictionary<WindowType, IDictionary<char, MappedKeyCommand>> WindowKeyShortcuts { get { return _application.WindowKeyShortcuts; } }

        public void OpenWorkspace(string workspacePath, bool noMru = true)
        {
            _application.OpenWorkspace(workspacePath, noMru);
        }

        public string CurrentWorkspace { get { return _application.CurrentWorkspace; } }

        public void CloseAll(bool interactive = false)
        {
            _application.CloseAll(interactive);
        }

        public void EndTeltaTro(bool interactive = false)
        {
            _application.RunMapBasicCommand("End TeltaTro" + (interactive ? " Interactive" : ""));
        }

        #endregion

        #region The main window

        public IRibbon Ribbon { get { return _host.HostRibbon; } }

        public ITitleBar TitleBar { get { return _host.HostTitleBar; } }

        public IStatusBar StatusBar { get { return _host.HostStatusBar; } }

        public IRibbonBackStage BackStage { get { return _host.HostBackStage; } }

        public IRibbonQuickAccessToolbar QuickAccessToolbar { get { return _host.HostQuickAccessToolbar; } }

        public IDockingManager DockingManager { get { return _host.HostDockingManager; } }

        public IRibbon GetFloatingWindowRibbon(IWindowInfo window)
        {
            return _host.GetFloatingWindowRibbon(window);
        }

        public void ShowNotification(NotificationObject notification)
        {
            _host.ShowNotification(notification);
        }

        public void OpenHelp(int contextId)
        {
            _host.OpenHelp(contextId);
        }

        public void SetHelpButtonCommand(ICommandContract helpButtonCommand = null, string helpButtonToolTip = null)
        {
            _host.SetHelpButtonCommand(helpButtonCommand == null ? null : helpButtonCommand.ContractToViewAdapter(), helpButtonToolTip);
        }

        public void SetWorkspaceDirty(bool dirty)
        {
            _application.SetWorkspaceDirty(dirty);
        }

        #endregion
    }
}
