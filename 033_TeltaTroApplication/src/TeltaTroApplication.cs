/*
 * Builds and serves the application object. A constructor stores either a WPF main window or a
 * WinForms handle, then Construct registers menu commands and calls Init. Init creates the
 * catalog, scripts, task and notification objects, reads single-key window shortcuts and starts
 * loading OGR driver descriptions in the background. The loaded drivers land in two dictionaries
 * that GetAllOgrFilters turns into parallel file-filter lists, while Maps and AddScript keep
 * cached state in step with open windows and saved SQL text. BackgroundMDALSaveCopyAs hands its
 * arguments to a second AppDomain through named data slots, runs a static callback there that
 * builds and queues a save task by reflection, and reads the task id back from the same slots.
 */
namespace TeltaTro.Application
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Threading.Tasks;
    using System.Reflection;

    using TeltaTro.Commands;
    using TeltaTro.Controls;
    using TeltaTro.Controls.ViewModels;
    using TeltaTro.MelsaNex;
    using TeltaTro.MelsaNex.Preferences;
    using TeltaTro.Constants;
    using TeltaTro.Types;
    using TeltaTro.Types.Data;
    using TeltaTro.Application.Properties;
    using Syncfusion.Windows.Shared;
    using Syncfusion.Windows.Tools;

    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal, ITeltaTroApplication
    {
        #region Class Dependent Vars
        private const string IsKeyboardFocusWithin = "IsKeyboardFocusWithin";

        private IWindowInfo _interceptedWindow;
        private bool _toIntercept;
        /// <summary>
        /// Created empty in Construct before any RegisterMenuCommand call, so calling Construct
        /// again starts a fresh table.
        /// </summary>
        internal Dictionary<int, ICommand> _runMenuCommands;

        public const string AddInType = "MS.Internal.Controls.AddInHost";

        internal IIntegratedMappingApplication _integratedMappingApplication = null;
        internal bool _fromMainProRibbon = false;
        private bool _isMiniToolBarDropDownOpened;

        /// <summary>
        /// Drivers keyed by Name and added in ascending LongName order. It stays null until the
        /// background load in InitOGRDriversList finishes, and GetAllOgrFilters returns false while
        /// it is null.
        /// </summary>
        private Dictionary<string, OGRDriver> _ogrDriversDictionary = null;
        /// <summary>
        /// Holds the same drivers keyed by Name, but added in the order the XML file lists them.
        /// GetAllOgrFilters enumerates it when ordered is false.
        /// </summary>
        private Dictionary<string, OGRDriver> _ogrDriversDictionaryNonSorted = null;
        private Dictionary<string, Tuple<string, string>> _recentOGROptions = new Dictionary<string, Tuple<string, string>>();

        private readonly List<IMapBasicApplication> _runningApplication = new List<IMapBasicApplication>();

        private CommandBindingCollection _nullCommandBinding;
        private int _callCounter;
        #endregion Class Dependent Vars

        #region MEMBERS
        private Window _mainWindow;

        internal WindowList InternalWindowList;

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// Cached result of the Maps getter, rebuilt whenever the getter finds it null.
        /// </summary>
        private IMaps _maps = null;
        /// <summary>
        /// Created on the first BackgroundMDALSaveCopyAs call and reused by later calls. Its data
        /// slots carry arguments to BackgroundMDALSaveCopyAsCallback and carry the task id back.
        /// </summary>
        private AppDomain _mdalAppDomain = null;

        #region Static Accessors

        internal static TeltaTroApplication Instance { get; set; }

        #endregion Static Accessors

        /// <summary>
        /// Static and backed by ConstantsC, so every read or write goes through those calls and the
        /// value is shared by all instances.
        /// </summary>
        internal static bool _sIsTeltaTroPro
        {
            get
            { return ConstantsC.GetIsTeltaTroProExe(); }

            set
            { ConstantsC.SetIsTeltaTroProExe(value); }
        }

        /// <summary>
        /// Null when Events holds an IApplicationEvents that is not an ApplicationEvents.
        /// </summary>
        internal ApplicationEvents _applicationEventsImpl
        {
            get { return Events as ApplicationEvents; }
        }

        internal MapBasicUserControl MapBasicUserControl { get; set; }

        #endregion

        #region Const

        private const int _noView = 0;
        private const int _openBrowser = 1;
        private const int _openMapper = 2;
        private const int _addToMapper = 16;
        private const int _autoLoadBestFit = 32;
        private const int _noOpen = -1;

        #endregion

        #region App.eon Loading Methods

        public void HideRibbon()
        {
            // Only the Pro application has a ribbon to change. The null-conditional makes the
            // comparison false when the ribbon is missing or is not a TeltaTroRibbon, so nothing
            // happens then. A ribbon in any state other than Adorner is left as it is.
            if (IsTeltaTroApplication)
            {
                var teltaTroProApplication = TeltaTroProApplication.Instance.Ribbon as TeltaTroRibbon;
                if (teltaTroProApplication?._ribbon.RibbonState == RibbonState.Adorner)
                {
                    teltaTroProApplication._ribbon.RibbonState = RibbonState.Hide;
                }
            }
        }

        /// <summary>
        /// Reads the same static flag as _sIsTeltaTroPro, so all instances agree.
        /// </summary>
        public bool IsTeltaTroApplication
        {
            get { return _sIsTeltaTroPro; }
        }

        /// <summary>
        /// default Construction
        /// </summary>
        /// <param name="applicationEvents"></param>
        internal void Construct(IApplicationEvents applicationEvents, IIntegratedMappingApplication integratedMappingApplication)
        {
            // Checked before any field is set, so a null argument leaves the object without its
            // window list, connections or command table.
            if (integratedMappingApplication == null)
                throw new System.ArgumentNullException(nameof(integratedMappingApplication));

            _integratedMappingApplication = integratedMappingApplication;
            InternalWindowList = new WindowList();
            Connections = new ObservableCollection<IConnection>();

            _runMenuCommands = new Dictionary<int, ICommand>();

            RegisterMenuCommand((int)PreferenceCommandID.WorkspacePreferences, PreferenceCommands.WorkspacePreferences);
            RegisterMenuCommand((int)PreferenceCommandID.WindowStatesPreferences, PreferenceCommands.WindowStatePreferences);
            RegisterMenuCommand((int)PreferenceCommandID.MapBasicWindowPreferences, PreferenceCommands.MapBasicWindowPreferences);
            RegisterMenuCommand((int)PreferenceCommandID.ExplorerPreferences, PreferenceCommands.ExplorerPreferences);

            // Registers a command for every WindowListCommandID value whose GetCommand returns
            // one; ids with no command are skipped.
            foreach (WindowListCommandID id in Enum.GetValues(typeof(WindowListCommandID)))
            {
                TeltaTroCommand command = id.GetCommand();
                if (command != null)
                    RegisterMenuCommand((int)id, command);
            }
            // Init runs after the command table is filled and receives the same events object.
            Init(applicationEvents);
        }

        /// <summary>
        /// Initiation for .NET as master
        /// </summary>
        /// <param name="win"></param>
        /// <param name="applicationEvents"></param>
        internal TeltaTroApplication(Window win, IApplicationEvents applicationEvents, IIntegratedMappingApplication integratedMappingApplication)
        {
            // WPF path: MainWindow is set before Construct, and WinFormHandle keeps its default
            // IntPtr.Zero.
            MainWindow = win;
            Construct(applicationEvents, integratedMappingApplication);
        }

        /// <summary>
        /// WinFormsInit
        /// </summary>
        /// <param name="applicationEvents"></param>
        /// <param name="winFormHandle"></param>
        internal TeltaTroApplication(IntPtr winFormHandle, IApplicationEvents applicationEvents, IIntegratedMappingApplication integratedMappingApplication)
        {
            // WinForms path: MainWindow stays null, so MainHwnd returns IntPtr.Zero and
            // WinFormHandle is the only handle held.
            WinFormHandle = winFormHandle;
            Construct(applicationEvents, integratedMappingApplication);
        }

        internal void Init(IApplicationEvents applicationEvents)
        {
            // Set first so that _applicationEventsImpl works from this point on.
            Events = applicationEvents;

            ContextMenus = new NativeContextMenus(this);
            ContextMenus.InitializeContextMenus();

            BackgroundTasks = new TeltaTroTasks();
            Notifications = new TeltaTroNotifications();
            TeltaTroExtensibility = new TeltaTroExtensibilityImpl();
            // Built before the query-close commands below, which take this Catalog.
            Catalog = new TeltaTroCatalog(this, MapBasicCommand.CommandController);
            Scripts = new TeltaTroScripts();
            // Loads saved query scripts from the path that the MapBasic preference function
            // returns. Any failure, either while evaluating the path or inside Scripts.Load, is
            // swallowed, and Scripts stays as it was created.
            try
            {
                string queryPath = EvalMapBasicCommand("GetPreferencePath$(PREFERENCE_PATH_MIQUERY)", false);
                Scripts.Load(queryPath, false, false);
            }
            catch
            {

            }

            // Each query-close command gets the Catalog created above before it is registered
            // under its run-menu id.
            QueryCommands.QueryCloseAll.Catalog = Catalog;
            RegisterRunMenuCommand(1403, QueryCommands.QueryCloseAll);

            QueryCommands.QueryCloseUnnamed.Catalog = Catalog;
            RegisterRunMenuCommand(1404, QueryCommands.QueryCloseUnnamed);

            MICore.Instance.CoreController.SetLayerController(true);

            TeltaTroProApplicationImpl._buttonId = 9999;

            // The task collection is static. When it exists, each added task goes to
            // InternalTaskCollection_ItemAdded and each property change goes to
            // InternalTaskCollection_ItemPropertyChanged.
            if (TeltaTroTasks.InternalTaskCollection != null)
            {
                TeltaTroTasks.InternalTaskCollection.ItemPropertyChanged += InternalTaskCollection_ItemPropertyChanged;
                TeltaTroTasks.InternalTaskCollection.ItemAdded += InternalTaskCollection_ItemAdded;
            }

            TeltaTroProResourceManager.ReleaseDynamicResources();
            InitSingleKeyWindowShortcut();
            // Returns before the drivers are loaded. The dictionaries are filled later on the
            // synchronization context captured here, so GetAllOgrFilters can return false until
            // then.
            InitOGRDriversList();
        }

        private void InitOGRDriversList()
        {
            try
            {
                // When the search finds no file, nothing is loaded and both dictionaries stay
                // null.
                var fullOgrDriversFile = MICore.SearchForFile("OGRDrivers.xml", 0, false);
                if (!string.IsNullOrWhiteSpace(fullOgrDriversFile))
                {
                    // Deserialization runs on a thread-pool thread. A parse failure yields null,
                    // and the dictionaries are then left untouched.
                    Task.Run(() =>
                        {
                            List<OGRDriver> ogrDriversList = null;
                            using (XmlTextReader xmlReader = new XmlTextReader(fullOgrDriversFile) { XmlResolver = null })
                            {
                                try
                                {
                                    XmlSerializer theSerializer = new XmlSerializer(typeof(List<OGRDriver>));
                                    ogrDriversList = (List<OGRDriver>)theSerializer.Deserialize(xmlReader);
                                }
                                catch
                                {
                                    ogrDriversList = null;
                                }
                            }
                            return ogrDriversList;
                        }
                    ).ContinueWith(
                        (Task<List<OGRDriver>> task1) =>
                        {
                            // Runs on the synchronization context current when InitOGRDriversList
                            // was called, so the dictionaries are assigned on that thread rather
                            // than on the worker.
                            if (task1.Result != null)
                            {
                                _ogrDriversDictionary = new Dictionary<string, OGRDriver>();
                                _ogrDriversDictionaryNonSorted = new Dictionary<string, OGRDriver>();

                                // OrderBy is stable, so drivers with equal LongName keep their
                                // file order in the sorted dictionary.
                                var orderedOGRDriversList = task1.Result.OrderBy(x => x.LongName).ToList();
                                // Index i fills both dictionaries in one step, from the sorted
                                // list and from the file order. An Add that throws, such as one
                                // with a Name already present, is swallowed and the loop goes on.
                                for (int index = 0; index < task1.Result.Count; index++)
                                {
                                    try
                                    {
                                        _ogrDriversDictionary.Add(orderedOGRDriversList[index].Name, orderedOGRDriversList[index]);
                                        _ogrDriversDictionaryNonSorted.Add(task1.Result[index].Name, task1.Result[index]);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        },
                        TaskScheduler.FromCurrentSynchronizationContext()
                    );
                }
            }
            catch
            {
                // Only failures thrown before the task is started, such as from the file search,
                // reach this handler.
                _ogrDriversDictionary = null;
            }
        }

        /// <summary>
        /// Builds WindowKeyShortcuts per window type from the ArrayOfTeltaTroProKeyShortcut element
        /// of the dynamic resource file. For a key repeated within the same window type, the first
        /// entry wins. Any failure shows a message and leaves the mapping partly or entirely empty.
        /// </summary>
        private void InitSingleKeyWindowShortcut()
        {
            // Replaced on every call, so shortcuts loaded earlier are dropped.
            WindowKeyShortcuts = new TeltaTroDictionary<WindowType, IDictionary<char, MappedKeyCommand>>();
            List<TeltaTroProKeyShortcut> keyShortcuts = null;
            // The reader gets no XmlResolver, so it resolves no external entities or DTDs.
            XmlTextReader reader = new XmlTextReader(Path.GetFullPath(TeltaTroInternal.DynamicResourceFile));
            reader.XmlResolver = null;
            try
            {
                // Moves to the first ArrayOfTeltaTroProKeyShortcut element anywhere in the file.
                // If there is none, the mapping stays empty and no message is shown.
                if (reader.ReadToDescendant("ArrayOfTeltaTroProKeyShortcut"))
                {
                    XmlSerializer theSerializer = new XmlSerializer(typeof(List<TeltaTroProKeyShortcut>));
                    // ReadSubtree limits the serializer to that one element and its children.
                    keyShortcuts = (List<TeltaTroProKeyShortcut>)theSerializer.Deserialize((reader.ReadSubtree()));

                    if (keyShortcuts != null)
                    {
                        foreach (TeltaTroProKeyShortcut keyShortcut in keyShortcuts)
                        {
                            IDictionary<char, MappedKeyCommand> commandMappingKey;
                            if (WindowKeyShortcuts.TryGetValue(keyShortcut.WindowType, out commandMappingKey))
                            {
                                MappedKeyCommand command;
                                if (!commandMappingKey.TryGetValue(keyShortcut.CharCode, out command))
                                {
                                    commandMappingKey[keyShortcut.CharCode] = new MappedKeyCommand
                                    {
                                        Command = keyShortcut.CommandId,
                                        Control = keyShortcut.Control,
                                        Shift = keyShortcut.Shift
                                    };
                                }
                            }
                            else
                            {
                                // The first shortcut seen for a window type creates that type's
                                // inner dictionary.
                                commandMappingKey = new TeltaTroDictionary<char, MappedKeyCommand>();
                                commandMappingKey[keyShortcut.CharCode] =
                                    new MappedKeyCommand
                                    {
                                        Command = keyShortcut.CommandId,
                                        Control = keyShortcut.Control,
                                        Shift = keyShortcut.Shift
                                    };
                                WindowKeyShortcuts[keyShortcut.WindowType] = commandMappingKey;
                            }
                        }
                    }
                    keyShortcuts.Clear();
                }
            }
            catch (Exception e)
            {
                keyShortcuts = null;
                // Shows the context-menu init error text with the exception message filled in.
                // Entries added before the failure remain in WindowKeyShortcuts.
                MessageBox.Show(string.Format(Resources.Error_ContextMenu_InitFailed, e.Message));
            }
            finally
            {
                // The reader is disposed on every path, including after an error.
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        private void InternalTaskCollection_ItemAdded(object sender, ITaskBase taskBase)
        {
            // Checked for each added task, so while the preference is on, every new task runs the
            // open-window command again.
            if (ProPrefs.WorkspaceExplorer.ShowTaskWindow)
            {
                RunMapBasicCommand("open window TaskManager", false, false);
            }
        }

        /// <summary>
        /// Fills the three lists in parallel, one entry per driver, so that index i in each list
        /// refers to the same driver. The two internal TeltaTro drivers are always skipped, and
        /// drivers whose capabilities start with "ro" are skipped when excludeReadOnly is set. The
        /// lists are appended to, not cleared. The method returns true only if ogrFilters ends up
        /// non-empty.
        /// </summary>
        public bool GetAllOgrFilters(List<string> ogrFilters, List<string> ogrDrvName, List<string> ogrDrvExtension, bool excludeReadOnly = false, bool ordered = true)
        {
            if (_ogrDriversDictionary != null && ogrFilters != null && ogrDrvName != null && ogrDrvExtension != null)
            {
                var collection = _ogrDriversDictionary;
                if (!ordered)
                {
                    collection = _ogrDriversDictionaryNonSorted;
                }

                foreach (var keyValue in collection)
                {
                    try
                    {
                        var drvName = keyValue.Key;
                        // The two internal drivers are matched by exact, case-sensitive Name.
                        if (drvName == "TeltaTro EFAL" || drvName == "TeltaTro File")
                            continue;

                        // A driver with null Capabilities is kept even when excludeReadOnly is
                        // set.
                        if (excludeReadOnly && keyValue.Value.Capabilities != null && keyValue.Value.Capabilities.StartsWith("ro"))
                            continue;

                        // Text from the first parenthesis on is cut. For example, LongName "Comma
                        // Separated Value (.csv)" gives "Comma Separated Value " and keeps the
                        // trailing space. A parenthesis at position 0 is not cut, because index
                        // must be above 0.
                        var drvDescription = keyValue.Value.LongName;
                        var index = drvDescription.IndexOf("(");
                        if (index > 0)
                        {
                            drvDescription = drvDescription.Substring(0, index);
                        }

                        // Extension "shp;dbf" becomes "*.shp;*.dbf", and a blank Extension gives
                        // "*.*".
                        var drvFilter = "*.*";
                        if (!string.IsNullOrWhiteSpace(keyValue.Value.Extension))
                        {
                            drvFilter = string.Join(";", keyValue.Value.Extension.Split(new char[] { ';' }).Select(x => "*." + x));
                        }

                        // The three Adds run only after every value is computed. A driver that
                        // throws, such as one with a null LongName, therefore adds nothing, and
                        // the lists stay aligned.
                        ogrDrvName.Add(drvName);
                        ogrDrvExtension.Add(drvFilter);
                        // Example: Name "CSV", LongName "Comma Separated Value (.csv)" and
                        // Extension "csv" give "Comma Separated Value  - CSV (OGR) (*.csv)", with
                        // two spaces before the dash.
                        ogrFilters.Add(drvDescription + " - " + drvName + " " + "(OGR) " + "(" + drvFilter + ")");
                    }
                    catch { }
                }
                // Also counts entries the caller already had, because the lists are appended to.
                return ogrFilters.Count > 0;
            }
            return false;
        }

        /// <summary>
        /// Eight window types count as documents; every other type, including SqlWindow, returns
        /// false.
        /// </summary>
        public static bool IsDocumentWindow(WindowType winType)
        {
            switch (winType)
            {
                case WindowType.ViewWindow:
                case WindowType.BrowserWindow:
                case WindowType.GraphWindow:
                case WindowType.LayoutMain:
                case WindowType.LayoutWindow:
                case WindowType.Legend:
                case WindowType.MapEditor:
                case WindowType.BrowserEditor:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region Internal Properties

        public Window MainWindow
        {
            get
            { return _mainWindow; }

            set
            { _mainWindow = value; }
        }

        /// <summary>
        /// WinForm Handle
        /// </summary>
        public IntPtr WinFormHandle { get; private set; }

        public IntPtr MainHwnd
        {
            get
            {
                // WindowInteropHelper.Handle is IntPtr.Zero until the window's native handle
                // exists, so the result can be zero even with MainWindow set. In the WinForms path
                // it is always zero.
                if (MainWindow != null)
                {
                    var hwndSource = new WindowInteropHelper(MainWindow);
                    return hwndSource.Handle;
                }
                return IntPtr.Zero;
            }
        }

        #endregion

        #region ITeltaTroApplication Members

        /// <summary>
        ///     The events object/property for subscribing to TeltaTro specific events.
        /// </summary>
        public IApplicationEvents Events { get; private set; }

        /// <summary>
        ///     Gets the list of open TeltaTroPro windows.
        /// </summary>
        public IWindowList Windows
        {
            get { return InternalWindowList; }
        }

        public IMaps Maps
        {
            get
            {
                // The cache survives only while a SqlWindow is open and its container has document
                // content. Otherwise the cached Maps is dropped, and a new one is built on this
                // read.
                var winInfo = Windows.FirstOrDefault(x => x.WindowType == WindowType.SqlWindow) as WindowInfo;
                if(winInfo == null)
                {
                    try
                    {
                        // With no SqlWindow open, the workspace explorer window is hidden before
                        // the old Maps is disposed. A failure here is swallowed and skips the
                        // disposal.
                        RunMapBasicCommand("set window workspaceexplorer hide", false);
                        if(_maps is IDisposable)
                        {
                            ((IDisposable)_maps).Dispose();
                        }
                        _maps = null;
                    }
                    catch { }
                }
                else
                {
                    var content = winInfo.UserControl as ToolWindowContainer;
                    if(content?.DocumentContent == null)
                    {
                        try
                        {
                            // A SqlWindow whose container is missing or has no document content
                            // enables the explorer, then drops the cache the same way.
                            RunMapBasicCommand("set window workspaceexplorer enable", false);
                        if(_maps is IDisposable)
                            {
                                ((IDisposable)_maps).Dispose();
                            }
                            _maps = null;
                        }
                        catch { }
                    }
                }

                if (_maps == null)
                {
                    // Built from the map definitions current at this moment and the live window
                    // list.
                    _maps = new Maps(MICore.Instance.CoreController.GetMapDefinitions(), Windows);
                }

                return _maps;
            }
        }

        public ICatalog Catalog { get; set; }

        public ITeltaTroScripts Scripts { get; set; }
        #endregion

        #region Local Methods

        /// <summary>
        /// Process the command uri and read a global variable of the given application.
        /// </summary>
        /// <param name="commandUri"></param>
        /// <param name="mbx"></param>
        /// <param name="varName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool ProcessCommandUriResult(string commandUri, string mbx, string varName, out string result)
        {
            // result stays null when the command fails or when no application has a matching
            // MbxFileName, compared ignoring case. The return value reports only the command
            // outcome.
            var toReturn = ProcessCommandUri(commandUri);
            result = null;
            if (toReturn)
            {
                // Get the result

                // get the application
                var mbApp = Instance.MapBasicApplications.FirstOrDefault(x => x.MbxFileName.Equals(mbx, StringComparison.OrdinalIgnoreCase));

                // return the result of the variable
                if (mbApp != null)
                    result = mbApp.GetGlobalVariable(varName).Value;
            }
            return toReturn;
        }

        /// <summary>
        /// Handle adding script
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="application"></param>
        /// <param name="browse"></param>
        /// <param name="map"></param>
        /// <param name="find"></param>
        /// <param name="markRecent"></param>
        public void AddScript(string sql, string application = null, bool browse = false, bool map = false, bool find = false, bool markRecent = true)
        {
            //normalize string
            string strSql = Regex.Replace(sql, @"\s+", " ").Trim();

            // Duplicates are found on whitespace-normalized text with a case-sensitive comparison.
            // So "select  *\nfrom t" matches a stored "select * from t", but "SELECT * FROM t"
            // does not. A match only refreshes LastAccessed when markRecent is set; nothing is
            // added.
            foreach (ITeltaTroScript item in Scripts)
            {
                // Stored scripts with blank text never match.
                if (!string.IsNullOrWhiteSpace(item.ScriptText))
                {
                    string itemSql = Regex.Replace(item.ScriptText, @"\s+", " ").Trim();
                    if (string.Compare(itemSql, strSql, StringComparison.InvariantCulture) == 0)
                    {
                        if (markRecent)
                            item.LastAccessed = DateTime.Now;

                        return;
                    }
                }
            }
            //is not recent, add

            //create object
            var teltaTroScript = new TeltaTroScript
            {
                ScriptText = sql.Trim(),
                Application = application,
                BrowseOutput = browse,
                MapOutput = map,
                FindOutput = find
            };

            //add extra, give it a name later in viewmodel
            if (teltaTroScript.ScriptText.ToLower().StartsWith("insert "))
            {
                // Checks run in order and the first match wins. Insert and select must start the
                // text followed by a space, while update, add column and delete may appear
                // anywhere. So "select a from t where b = 'delete x'" stays Select. The tests use
                // the trimmed original text, so a keyword followed by a newline is not a prefix
                // match.
                teltaTroScript.ScriptType = ScriptType.Insert;
            }
            else if (teltaTroScript.ScriptText.ToLower().StartsWith("select "))
            {
                teltaTroScript.ScriptType = ScriptType.Select;
            }
            else if (teltaTroScript.ScriptText.ToLower().Contains("update ") || teltaTroScript.ScriptText.ToLower().Contains("add column "))
            {
                teltaTroScript.ScriptType = ScriptType.Update;
            }
            else if (teltaTroScript.ScriptText.ToLower().Contains("delete "))
            {
                teltaTroScript.ScriptType = ScriptType.Delete;
            }
            else if (teltaTroScript.ScriptText.ToLower().StartsWith("browse * from"))
            {
                // Reached only if no earlier check matched; "Browse * from t" is stored as "Select
                // * from t".
                teltaTroScript.ScriptType = ScriptType.Select;
                // Only the leading keyword is swapped, whatever its case; the asterisk and the
                // rest of the text are kept.
                teltaTroScript.ScriptText = "Select" + teltaTroScript.ScriptText.Substring("browse".Length);
            }
            else
                teltaTroScript.ScriptType = ScriptType.Other;

            // The name is generated after the type is set and before the script joins Scripts.
            SqlScriptBuilderViewModel.GenerateName(Scripts, teltaTroScript, false, "");

            //if came from a window then want to tell UI it is recent
            if (markRecent)
                teltaTroScript.LastAccessed = DateTime.Now;

            //add to internal collection - notify
            Scripts.Add(teltaTroScript);
        }

        public int BackgroundMDALSaveCopyAs(
            string inputTab,
            string outputTab,
            string type,
            int charset,
            string csys,
            short prefView,
            ushort blockSize,
            string callingMBSub,
            UIntPtr callingMBSubHandle,
            string ogrDriver,
            string ogrLayerCreateOptions,
            string ogrDriverCreateOptions)
        {
            // Returns -1 in every rejected case: not the Pro application, a blank input path,
            // output path or type, no AppDomain, an "ogr" type without a driver, or a failure
            // reading back the task id.
            if (IsTeltaTroApplication &&
                !string.IsNullOrWhiteSpace(inputTab) &&
                !string.IsNullOrWhiteSpace(outputTab) &&
                !string.IsNullOrWhiteSpace(type))
            {
                if(_mdalAppDomain == null)
                {
                    // Created once and kept in _mdalAppDomain, so later saves reuse the same
                    // domain and the static state its callback caches.
                    _mdalAppDomain = AppDomain.CreateDomain("MDAL_INTERNAL_DOMAIN");
                }

                if (_mdalAppDomain == null)
                {
                    return -1;
                }

                if (type.Equals("ogr", StringComparison.OrdinalIgnoreCase) && string.IsNullOrWhiteSpace(ogrDriver))
                {
                    // The "ogr" test ignores case, and the error is posted through the core
                    // controller before returning.
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_RUNTIME(), ConstantsC.STR_ERR_INVALID_OGR_DRIVER(), "", null);
                    return -1;
                }

                // EPSG comes from evaluating CoordSysStringToEPSG in MapBasic on csys, or on the
                // input table's coordinate system when csys is blank. Embedded quotes are doubled
                // to stay inside the string literal, so a"b becomes "a""b". Any failure, such as a
                // missing table or a non-numeric result, leaves epsg at 0.
                var epsg = 0;
                try
                {
                    if (string.IsNullOrWhiteSpace(csys))
                    {
                        var tab = Catalog.Tables.GetByPath(inputTab);
                        epsg = int.Parse(EvalMapBasicCommand("CoordSysStringToEPSG(\"" + tab.CoordSysWithoutBounds.Replace("\"", "\"\"") + "\")", false));
                    }
                    else
                    {
                        epsg = int.Parse(EvalMapBasicCommand("CoordSysStringToEPSG(\"" + csys.Replace("\"", "\"\"") + "\")", false));
                    }
                }
                catch
                {
                    epsg = 0;
                }

                // Arguments travel to the other domain through named data slots that the callback
                // reads back by the same keys.
                _mdalAppDomain.SetData("INPUT", inputTab);
                _mdalAppDomain.SetData("OUTPUT", outputTab);
                _mdalAppDomain.SetData("TYPE", type);
                _mdalAppDomain.SetData("CHARSET", charset);
                _mdalAppDomain.SetData("PREFVIEW", prefView);
                _mdalAppDomain.SetData("CSYS", csys ?? "");
                _mdalAppDomain.SetData("EPSG", epsg);
                _mdalAppDomain.SetData("BLOCKSIZE", blockSize);
                _mdalAppDomain.SetData("MBSUB", callingMBSub);
                _mdalAppDomain.SetData("MBSUBHANDLE", callingMBSubHandle);
                _mdalAppDomain.SetData("OGRDRIVER", ogrDriver);
                _mdalAppDomain.SetData("OGRLCO", ogrLayerCreateOptions);
                _mdalAppDomain.SetData("OGRDSCO", ogrDriverCreateOptions);
                // Primed with -1, so the value read back stays -1 when the callback adds no task.
                _mdalAppDomain.SetData("MDALTASKID", -1);

                // DoCallBack runs the static callback inside the other domain and returns when it
                // finishes, so the task id is in place when it is read below.
                _mdalAppDomain.DoCallBack(new CrossAppDomainDelegate(BackgroundMDALSaveCopyAsCallback));
                
                try
                {
                    var mdalTaskId = (int)_mdalAppDomain.GetData("MDALTASKID");
                    // Reset to -1 after reading, so a later call cannot pick up this id.
                    _mdalAppDomain.SetData("MDALTASKID", -1);
                    return mdalTaskId;
                }
                catch
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        public static void BackgroundMDALSaveCopyAsCallback()
        {
            // Static fields are separate per AppDomain, so this element and the cached application
            // object exist once in the domain running the callback. The element's Dispatcher
            // belongs to the thread that creates it here, and BackgroundMDALSaveCopyAsTaskStarted
            // invokes through it.
            if (_mdalFrameworkElement == null)
            {
                _mdalFrameworkElement = new FrameworkElement();
            }

            if (_mdalTeltaTroPro == null)
            {
                // The application object is read from a non-public instance property of the domain
                // manager. If that property is missing, the callback does nothing and MDALTASKID
                // stays -1.
                var prop = AppDomain.CurrentDomain.DomainManager.GetType().GetProperty("TeltaTroApplicationInstance", BindingFlags.Instance | BindingFlags.NonPublic);
                if (prop != null)
                {
                    _mdalTeltaTroPro = prop.GetValue(AppDomain.CurrentDomain.DomainManager) as ITeltaTroPro;
                }
            }

            if (_mdalTeltaTroPro != null)
            {
                // Loaded by file path from the folder of the executing assembly.
                var assembly = Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TeltaTro.AddIns.Common.dll"));
                if (assembly != null)
                {
                    var type = assembly.GetType("TeltaTro.AddIns.Common.MDALSaveCopyAsTask");
                    if (type != null)
                    {
                        try
                        {
                            // Each slot is unboxed to the exact type BackgroundMDALSaveCopyAs
                            // stored: int for CHARSET and EPSG, short for PREFVIEW, ushort for
                            // BLOCKSIZE, UIntPtr for the handle. A mismatch throws
                            // InvalidCastException, which the empty catch below swallows, so no
                            // task is added.
                            var input = (string)AppDomain.CurrentDomain.GetData("INPUT");
                            var output = (string)AppDomain.CurrentDomain.GetData("OUTPUT");
                            var fileType = (string)AppDomain.CurrentDomain.GetData("TYPE");
                            var csys = (string)AppDomain.CurrentDomain.GetData("CSYS");
                            var epsg = (int)AppDomain.CurrentDomain.GetData("EPSG");
                            var charset = (int)AppDomain.CurrentDomain.GetData("CHARSET");
                            var prefView = (short)AppDomain.CurrentDomain.GetData("PREFVIEW");
                            var blockSize = (ushort)AppDomain.CurrentDomain.GetData("BLOCKSIZE");
                            var callingMBSub = (string)AppDomain.CurrentDomain.GetData("MBSUB");
                            var callingMBSubHandle = (UIntPtr)AppDomain.CurrentDomain.GetData("MBSUBHANDLE");
                            var ogrDriver = (string)AppDomain.CurrentDomain.GetData("OGRDRIVER");
                            var ogrLco = (string)AppDomain.CurrentDomain.GetData("OGRLCO");
                            var ogrDsco = (string)AppDomain.CurrentDomain.GetData("OGRDSCO");

                            // Calls the type's first constructor with seventeen arguments in a
                            // fixed order. These are the application object, thirteen values from
                            // the slots, then delegates to the three static
                            // BackgroundMDALSaveCopyAsTask methods. The order must match that
                            // constructor's parameter list.
                            var MDALSaveCopyAsTask = type.GetConstructors()[0].Invoke(new object[]{_mdalTeltaTroPro,
                                        input, output, fileType, charset, prefView, csys, epsg,
                                        ogrDriver, ogrLco, ogrDsco, blockSize,callingMBSub, callingMBSubHandle,
                        new Func<string, string, long>(BackgroundMDALSaveCopyAsTaskStarted),
                        new Action<string, string, short, string, int, string, UIntPtr>(BackgroundMDALSaveCopyAsTaskCompleted),
                        new Func<string,string>(BackgroundMDALSaveCopyAsTaskMIFSCredentials)})as ITask;

                            if (MDALSaveCopyAsTask != null)
                            {
                                // The id from AddTask is also written to the task's TaskId
                                // property when it has one. A failure there is ignored, and the id
                                // is still reported.
                                var taskId = _mdalTeltaTroPro.BackgroundTasks.AddTask(MDALSaveCopyAsTask, true);

                                try
                                {
                                    var prop = MDALSaveCopyAsTask.GetType().GetProperty("TaskId");
                                    if (prop != null)
                                    {
                                        prop.SetValue(MDALSaveCopyAsTask, taskId);
                                    }
                                }
                                catch { }

                                // BackgroundMDALSaveCopyAs reads this slot after DoCallBack
                                // returns.
                                AppDomain.CurrentDomain.SetData("MDALTASKID", taskId);
                            }
                        }
                        catch (Exception)
                        { }
                        finally
                        {
                            // Reset FilePath Data
                            AppDomain.CurrentDomain.SetData("INPUT", "");
                            // Runs whether or not the task was built, so paths, type and driver
                            // options from this call are not left in the domain's slots.
                            AppDomain.CurrentDomain.SetData("OUTPUT", "");
                            AppDomain.CurrentDomain.SetData("TYPE", "");
                            AppDomain.CurrentDomain.SetData("CHARSET", 57);
                            AppDomain.CurrentDomain.SetData("PREFVIEW", -1);
                            AppDomain.CurrentDomain.SetData("CSYS", "");
                            AppDomain.CurrentDomain.SetData("EPSG", (int)0);
                            AppDomain.CurrentDomain.SetData("BLOCKSIZE", (ushort)16384);
                            AppDomain.CurrentDomain.SetData("OGRDRIVER", "");
                            AppDomain.CurrentDomain.SetData("OGRLCO", "");
                            AppDomain.CurrentDomain.SetData("OGRDSCO", "");
                        }
                    }
                }
            }
        }

        public static long BackgroundMDALSaveCopyAsTaskStarted(string inputPath, string guid)
        {
            long rowCount = 0;
            // Returns 0 without doing anything when no application object is cached in this domain
            // or either argument is blank.
            if (_mdalTeltaTroPro != null && !string.IsNullOrWhiteSpace(inputPath) && !string.IsNullOrWhiteSpace(guid))
            {
                // Invoke blocks until the lookup has run on the element's dispatcher thread, so
                // rowCount is set before it is returned.
                _mdalFrameworkElement?.Dispatcher?.Invoke(() =>
                {
                    var ktab = _mdalTeltaTroPro.Catalog.Tables.GetByPath(inputPath);
                    if (ktab != null)
                    {
                        rowCount = ktab.RowCount();
                        // Refers to the table by its alias, and doubles the guid's quotes inside
                        // the MapBasic string literal.
                        _mdalTeltaTroPro.RunMapBasicCommand("set table " + ktab.Alias + " inuse ReadAccess \"" + guid.Replace("\"", "\"\"") + "\"", false);
                    }
                    else
                    {
                        // -1 marks a path with no matching open table, unlike 0, which means the
                        // work was skipped.
                        rowCount = -1;
                    }
                });
            }
            return rowCount;
        }
        #endregion
    }
}
