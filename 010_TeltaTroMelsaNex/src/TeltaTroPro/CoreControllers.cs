using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// The font of a selected label as the core reports it; BSelected is false when no label's
    /// font is shown.
    /// </summary>
    public struct LabelFontDefinition
    {
        public bool BSelected { get; set; }
    }
}

namespace TeltaTroPro
{
    /// <summary>
    /// Runs and evaluates statements of the host's script language in the native core.
    /// </summary>
    public interface ICommandController
    {
        /// <summary>
        /// Runs a statement; echo shows it in the command window, reportErrors reports a failure to
        /// the script language instead of raising it.
        /// </summary>
        void RunMapBasicCommand(string command, bool echo = false, bool reportErrors = false);

        /// <summary>
        /// The value of an expression, as text.
        /// </summary>
        string EvalMapBasicCommand(string expression, bool reportErrors, bool echo = false);

        /// <summary>
        /// The metadata keys and values of an open table.
        /// </summary>
        IDictionary<string, string> GetTableMetadata(string tableAlias);

        /// <summary>
        /// Enables or disables one of the core's menu commands.
        /// </summary>
        void EnableCommand(int commandId, bool enable);

        /// <summary>
        /// Whether a licensed feature may be used; showMessage has the core tell the user when not.
        /// </summary>
        bool IsFeatureLicensed(string feature, bool showMessage);

        /// <summary>
        /// The fonts of the labels selected in the front map (one entry a label).
        /// </summary>
        List<TeltaTro.MelsaNex.Interop.LabelFontDefinition> GetSelectedLabelsFont();

        /// <summary>
        /// The view object of a layout window (null for other windows).
        /// </summary>
        object LayoutCommand(int windowId);

        /// <summary>
        /// Opens the help topic with the given id.
        /// </summary>
        void ShowContextHelp(int helpId);
    }

    /// <summary>
    /// The native core as the host's managed side drives it.
    /// </summary>
    public interface ICoreController : ICommandController
    {
        /// <summary>
        /// Checks an expression against a table; type is the column type of its result, 0 when
        /// it has none.
        /// </summary>
        void ValidateTableExpr(string expression, string tableAlias, out int type);

        IThematicController ThematicRibbonController { get; }

        void SetCoreFrontDocumentWindow(int windowId, int windowType);

        void SetCoreActiveWindow(int windowId);

        /// <summary>
        /// The handle of the script application the core is running now (zero for none).
        /// </summary>
        UIntPtr GetCurrentMbProgramHandle();

        /// <summary>
        /// Has the script application call one of its handlers for a control, as a menu item or
        /// button of its own would.
        /// </summary>
        void ExecuteCallbackHandler(UIntPtr programHandle, string handler, int controlId);

        /// <summary>
        /// Makes a registered custom tool the current tool; false when the core refuses it.
        /// </summary>
        bool SetCurrentCustomTool(int toolId, int drawMode, int cursorId, bool modifierKeys);

        /// <summary>
        /// A bitmap of one of the core's icons (and, through hIcon, the icon); the caller frees
        /// both.
        /// </summary>
        IntPtr GetIconHandle(int resourceId, ref IntPtr hIcon, bool isLarge);

        /// <summary>
        /// Checks a statement of the given script type; a fault is raised as an error.
        /// </summary>
        void VerifySqlSyntax(string sql, int scriptType);

        /// <summary>
        /// Whether a script application (.mbx) is registered as an add-in.
        /// </summary>
        bool IsApplicationRegistered(string mbxFilePath);

        /// <summary>
        /// One metadata item of an OGR driver (e.g. its creation option list, as XML).
        /// </summary>
        string GetOGRDriverMetadata(string driverName, string item);

        /// <summary>
        /// The script applications registered as tools (add-ins).
        /// </summary>
        IEnumerable<RegisteredToolInfo> GetRegisteredTools();

        /// <summary>
        /// Shows the core's DXF export options for the first of fileCount files; false when cancelled.
        /// </summary>
        bool ExportOptionsDXF(string fileName, UIntPtr owner, int fileCount);

        /// <summary>
        /// The window the core's dialogs are centred on (zero for the main window).
        /// </summary>
        void SetDialogCenteredParent(IntPtr parent);

        /// <summary>
        /// Has a running script application call one of its subs with text parameters.
        /// </summary>
        void CallMapBasicSubroutine(UIntPtr programHandle, string subName, string[] parameters);

        /// <summary>
        /// The value, as text, of one of a running script application's functions (null when it
        /// has no such function).
        /// </summary>
        string EvaluateMapBasicFunction(UIntPtr programHandle, string functionName, string[] parameters);

        /// <summary>
        /// Whether a running script application has the named sub.
        /// </summary>
        bool IsSubroutineDefined(UIntPtr programHandle, string subName);

        /// <summary>
        /// Makes a function of a script application callable from others under a public name; the
        /// id to unregister it with (-1 when refused).
        /// </summary>
        int RegisterPublicFunction(UIntPtr programHandle, string functionName, string publicName, string description);

        void UnregisterPublicFunction(int functionId);
    }

    /// <summary>
    /// A script application registered as a tool: where it is, how it shows in the tool manager,
    /// and its handle while it runs.
    /// </summary>
    public class RegisteredToolInfo
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public string Owner { get; set; }

        public bool AutoLoad { get; set; }

        public string ImageUri { get; set; }

        public UIntPtr Handle { get; set; }

        public bool IsRunning { get; set; }
    }

    /// <summary>
    /// The core's theme editor: each call changes one setting of a map layer's theme and says
    /// whether the theme must be applied again.
    /// </summary>
    public interface IThematicController
    {
        bool ThemeSetField(int windowId, int layerId, string expression, int numFields);

        void ThemeSetMultiVarThemeScaleInfo(int windowId, int layerId);

        bool ThemeExecuteMapBasicCommand(int windowId, int layerId, bool setField, bool preview);

        bool ThemeRescanData(int windowId, int layerId);

        bool ThemeDotDensitySetChartTypeMethod(int windowId, int layerId, bool square);

        bool ThemeDotdensitySetColor(int windowId, int layerId, Color color);

        bool ThemeDotDensitySetSizeAndValueAtMaxSize(int windowId, int layerId, int size, double valuePerDot);

        /// <summary>
        /// Saves (or, with save false, drops) the theme as the default view of its table.
        /// </summary>
        bool ThemeSaveDefaultTheme(int windowId, int layerId, bool save);

        bool ThemeRangeSetNumRanges(int windowId, int layerId, int numRanges);

        bool ThemeRangeSetRoundBy(int windowId, int layerId, double roundBy);

        bool ThemeRangeSetDistributionMethod(int windowId, int layerId, int method);

        bool ThemeRangeApplyQuantile(int windowId, int layerId, string quantileExpression);

        bool ThemeSetReplaceLayerStyle(int windowId, int layerId, bool replace);

        bool ThemeSetVaryStyle(int windowId, int layerId, int varyStyleBy);

        /// <summary>
        /// Colours the ranges (or values) of a theme with colours given as 0xRRGGBB.
        /// </summary>
        bool ThemeApplyColorPalette(int windowId, int layerId, int[] rgbColors);

        bool ThemeGraduatedSetMethod(int windowId, int layerId, int methodVaryBy);

        bool ThemeGraduatedSetSymbol(int windowId, int layerId, string symbolClause);

        bool ThemeGraduatedSetNegativeSymbol(int windowId, int layerId, bool show, string symbolClause);

        bool ThemeSetValueAtMax(int windowId, int layerId, double valueAtMax);

        bool ThemeChartSetOrientation(int windowId, int layerId, int orientation);

        bool ThemeChartSetBorderPen(int windowId, int layerId, string penClause);

        bool ThemeChartSetExpressionBrush(int windowId, int layerId, int expressionIndex, string brushClause);

        bool ThemeChartSetSize(int windowId, int layerId, double width, double height);

        bool ThemeBarSetGraduation(int windowId, int layerId, int graduatedMethod);

        bool ThemeBarSetStacked(int windowId, int layerId, bool stacked);

        bool ThemeBarSetFrameBrush(int windowId, int layerId, string brushClause);

        bool ThemePieSetShape(int windowId, int layerId, short startAngle, bool halfPie, bool clockwise, bool graduated);
    }
}
