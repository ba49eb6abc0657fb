using System;
using System.Collections.Generic;
using System.Windows.Media;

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
