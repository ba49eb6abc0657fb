// Stand-in for the host's native core as its managed application object reaches it: the core
// object (MICore.Instance) and its controller. An engine: not rebuilt. Each call does nothing and
// returns the default (null, zero, false, empty); the licence it reports grants nothing, and the
// core does not start: Initialize fails, so its controller stays null.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Interop;
using TeltaTroPro;

namespace TeltaTro
{
    /// <summary>
    /// The native core.
    /// </summary>
    public class MICore
    {
        private static readonly MICore _instance = new MICore();

        public static MICore Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The core's controller, there once the core has started (null before).
        /// </summary>
        public CoreController CoreController { get; private set; }

        /// <summary>
        /// The broker through which the core raises its events.
        /// </summary>
        public global::MICore.CoreEventBroker EventBroker { get; } = new global::MICore.CoreEventBroker();

        public Window ApplicationWindow { get { return null; } }

        public static bool IsAppInitialized { get { return false; } }

        public static bool SetMouseWheelEnabled { set { } }

        /// <summary>
        /// Starts the core with its command line; 0 on success. The stand-in does not start: its
        /// licence refuses.
        /// </summary>
        public int Initialize(string arguments, bool standardEdition, out bool exitBecauseFirstTimeInstall)
        {
            exitBecauseFirstTimeInstall = false;
            return 1;
        }

        public void SetMainWindow(Window mainWindow, ITeltaTroApplicationInternal application) { }

        public void SetMainWindowHandle(IntPtr mainWindow, ITeltaTroApplicationInternal application) { }

        public void Shutdown() { }

        public void SendFocusMessageForWpfWindow(int windowId, bool activating) { }

        /// <summary>
        /// The full path of one of the core's files (null when not found).
        /// </summary>
        public static string SearchForFile(string fileName, int ioType, bool create) { return null; }

        public static void OpenInitDocuments() { }

        public static void DisposeWindow(int windowId) { }

        public static bool IsFeatureLicensed(string feature) { return false; }

        public static bool HasAdvancedLicense(string oemPlanName) { return false; }
    }

    /// <summary>
    /// The core's controller: script statements, tables, windows, tools, licensing and themes.
    /// </summary>
    public class CoreController : ICoreController, IThematicController
    {
        public void RunMapBasicCommand(string command, bool echo = false, bool reportErrors = false) { }
        public string EvalMapBasicCommand(string expression, bool reportErrors, bool echo = false) { return default; }
        public string EvalMapBasicCommand(string expression, bool returnType, bool reportErrors, object context) { return default; }
        public IDictionary<string, string> GetTableMetadata(string tableAlias) { return default; }
        public void EnableCommand(int commandId, bool enable) { }
        public bool IsFeatureLicensed(string feature, bool showMessage) { return false; }
        public List<LabelFontDefinition> GetSelectedLabelsFont() { return new List<LabelFontDefinition>(); }
        public object LayoutCommand(int windowId) { return default; }
        public void ShowContextHelp(int helpId) { }
        public void ValidateTableExpr(string expression, string tableAlias, out int type) { type = 0; }
        public IThematicController ThematicRibbonController { get { return this; } }
        public void SetCoreFrontDocumentWindow(int windowId, int windowType) { }
        public void SetCoreActiveWindow(int windowId) { }
        public UIntPtr GetCurrentMbProgramHandle() { return default; }
        public void ExecuteCallbackHandler(UIntPtr programHandle, string handler, int controlId) { }
        public bool SetCurrentCustomTool(int toolId, int drawMode, int cursorId, bool modifierKeys) { return default; }
        public IntPtr GetIconHandle(int resourceId, ref IntPtr hIcon, bool isLarge) { return default; }
        public void VerifySqlSyntax(string sql, int scriptType) { }
        public bool IsApplicationRegistered(string mbxFilePath) { return default; }
        public string GetOGRDriverMetadata(string driverName, string item) { return default; }
        public IEnumerable<RegisteredToolInfo> GetRegisteredTools() { return Enumerable.Empty<RegisteredToolInfo>(); }
        public bool ExportOptionsDXF(string fileName, UIntPtr owner, int fileCount) { return default; }
        public void SetDialogCenteredParent(IntPtr parent) { }
        public void CallMapBasicSubroutine(UIntPtr programHandle, string subName, string[] parameters) { }
        public string EvaluateMapBasicFunction(UIntPtr programHandle, string functionName, string[] parameters) { return default; }
        public bool IsSubroutineDefined(UIntPtr programHandle, string subName) { return default; }
        public int RegisterPublicFunction(UIntPtr programHandle, string functionName, string publicName, string description) { return -1; }
        public void UnregisterPublicFunction(int functionId) { }

        public void SetError(int level, int stringId, string argument, string argument2 = null) { }
        public void ClearErrors() { }
        public void SetLayerController(bool enable) { }
        public void SetDBMSInsertBatchSize(int size) { }
        public string GetTitleStringWithVersion() { return default; }
        public string GetVersionDisplayString() { return default; }
        public MiLicense GetLicenseInformation() { return default; }
        public bool InitializeSubscriptionLicensing() { return false; }
        public void ClearSubscriptionLicensing() { }
        public bool QueryQuit(bool interactive) { return default; }
        public void Quit() { }
        public void SaveCoreWindowSize(int windowId) { }
        public bool ShowProjectionDlg() { return default; }
        public bool WorkspaceLoading() { return default; }
        public string GetCaption(int windowId) { return default; }
        public int RegisterUserControl(int windowType) { return default; }
        public IDictionary<int, MapDefinition> GetMapDefinitions() { return new Dictionary<int, MapDefinition>(); }
        public object GetViewWindowMouseInfo(int windowId, int x, int y) { return new ViewWindowMouseMoveInfo(); }
        public void GetSelectedLayers(List<int> maps, List<int> layers) { }
        public bool GetSelectedTextObjectsInfo(ref int windowId, ref bool whole) { return default; }
        public IEnumerable<string> GetOpenTables() { return Enumerable.Empty<string>(); }
        public bool IsTableInUse(string tableAlias) { return default; }
        public bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse, string token) { return default; }
        public bool NotifyTableChanged(string tableAlias) { return default; }
        public bool IsWindowDependentOnTable(int windowId, string tableAlias, out int layerId) { layerId = 0; return default; }
        public int GetConnectionNumber(UIntPtr connectionHandle) { return default; }
        public IEnumerable<string> GetConnectionList() { return Enumerable.Empty<string>(); }
        public void HandleConnection(string connectionName) { }
        public List<KeyValuePair<string, KeyValuePair<string, int>>> GetMruList() { return new List<KeyValuePair<string, KeyValuePair<string, int>>>(); }
        public void HandleMru(int id, short flag) { }
        public IEnumerable<string> GetRecentMbxList() { return Enumerable.Empty<string>(); }
        public IEnumerable<MBApplication> GetRunningApplications() { return Enumerable.Empty<MBApplication>(); }
        public bool IsApplicationActive(string name) { return default; }
        public bool IsApplicationRunning(string mbxPath) { return default; }
        public string GetMapBasicVariable(UIntPtr programHandle, string name) { return default; }
        public void SetMapBasicVariable(UIntPtr programHandle, string name, string value) { }
        public string GetMBHandlerName(int commandId) { return default; }
        public void ResetBrowserControllerVariables() { }
        public List<short> GetFontSymbolsCodeList(string symbolSetName, int count) { return new List<short>(); }
        public Bitmap GetSymbolPreview(string symbolSetName, short charCode, TTFSymbolPatternInfo pattern, int rotation, int pointSize, System.Windows.Media.Color color, int imageSize) { return default; }
        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, double width, string widthUnit, double height, string heightUnit, int resolution, bool exportTimeSlider, List<string> outFiles) { return default; }
        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, bool exportTimeSlider, List<string> outFiles) { return default; }
        public void CreateSmartTextAdornment(string smartText, int windowId, int relativePosition, bool border, string fontClause) { }
        public void SetSmartTextAdornmentText(int windowId, string smartText) { }
        public void SetSmartTextAdornmentPosition(int windowId, int relativePosition) { }
        public void SetSmartTextAdornmentBorder(int windowId, bool border) { }
        public void SetSmartTextAdornmentFont(int windowId, string fontClause) { }

        public bool ThemeSetField(int windowId, int layerId, string expression, int numFields) { return default; }
        public void ThemeSetMultiVarThemeScaleInfo(int windowId, int layerId) { }
        public bool ThemeExecuteMapBasicCommand(int windowId, int layerId, bool setField, bool preview) { return default; }
        public bool ThemeRescanData(int windowId, int layerId) { return default; }
        public bool ThemeDotDensitySetChartTypeMethod(int windowId, int layerId, bool square) { return default; }
        public bool ThemeDotdensitySetColor(int windowId, int layerId, System.Windows.Media.Color color) { return default; }
        public bool ThemeDotDensitySetSizeAndValueAtMaxSize(int windowId, int layerId, int size, double valuePerDot) { return default; }
        public bool ThemeSaveDefaultTheme(int windowId, int layerId, bool save) { return default; }
        public bool ThemeRangeSetNumRanges(int windowId, int layerId, int numRanges) { return default; }
        public bool ThemeRangeSetRoundBy(int windowId, int layerId, double roundBy) { return default; }
        public bool ThemeRangeSetDistributionMethod(int windowId, int layerId, int method) { return default; }
        public bool ThemeRangeApplyQuantile(int windowId, int layerId, string quantileExpression) { return default; }
        public bool ThemeSetReplaceLayerStyle(int windowId, int layerId, bool replace) { return default; }
        public bool ThemeSetVaryStyle(int windowId, int layerId, int varyStyleBy) { return default; }
        public bool ThemeApplyColorPalette(int windowId, int layerId, int[] rgbColors) { return default; }
        public bool ThemeGraduatedSetMethod(int windowId, int layerId, int methodVaryBy) { return default; }
        public bool ThemeGraduatedSetSymbol(int windowId, int layerId, string symbolClause) { return default; }
        public bool ThemeGraduatedSetNegativeSymbol(int windowId, int layerId, bool show, string symbolClause) { return default; }
        public bool ThemeSetValueAtMax(int windowId, int layerId, double valueAtMax) { return default; }
        public bool ThemeChartSetOrientation(int windowId, int layerId, int orientation) { return default; }
        public bool ThemeChartSetBorderPen(int windowId, int layerId, string penClause) { return default; }
        public bool ThemeChartSetExpressionBrush(int windowId, int layerId, int expressionIndex, string brushClause) { return default; }
        public bool ThemeChartSetSize(int windowId, int layerId, double width, double height) { return default; }
        public bool ThemeBarSetGraduation(int windowId, int layerId, int graduatedMethod) { return default; }
        public bool ThemeBarSetStacked(int windowId, int layerId, bool stacked) { return default; }
        public bool ThemeBarSetFrameBrush(int windowId, int layerId, string brushClause) { return default; }
        public bool ThemePieSetShape(int windowId, int layerId, short startAngle, bool halfPie, bool clockwise, bool graduated) { return default; }
    }
}

namespace TeltaTroPro
{
    /// <summary>
    /// Where the mouse is over a map window, in map coordinates.
    /// </summary>
    public class ViewWindowMouseMoveInfo
    {
        public double MapX { get; set; }

        public double MapY { get; set; }
    }
}
