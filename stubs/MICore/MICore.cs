// Stand-in for the host's native core as its managed application object reaches it: the core
// object (MICore.Instance) and its controller. An engine: not rebuilt. Each call does nothing and
// returns the default (null, zero, false); the licence it reports grants nothing.
using System;
using System.Collections.Generic;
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

        public ICoreController CoreController { get; } = new CoreController();

        public void SendFocusMessageForWpfWindow(int windowId, bool activating)
        {
        }
    }

    /// <summary>
    /// The core's controller: script statements, tables, windows and themes.
    /// </summary>
    internal class CoreController : ICoreController, IThematicController
    {
        public void RunMapBasicCommand(string command, bool echo = false, bool reportErrors = false) { }
        public string EvalMapBasicCommand(string expression, bool reportErrors, bool echo = false) { return default; }
        public IDictionary<string, string> GetTableMetadata(string tableAlias) { return default; }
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
