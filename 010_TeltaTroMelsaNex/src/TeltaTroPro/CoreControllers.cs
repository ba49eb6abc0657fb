using System.Collections.Generic;
using System.Windows.Media;

namespace TeltaTroPro
{
    /// <summary>
    /// Runs and evaluates statements of the host's script language in the native core.
    /// </summary>
    public interface ICommandController
    {
        void RunMapBasicCommand(string command);

        /// <summary>
        /// The value of an expression, as text.
        /// </summary>
        string EvalMapBasicCommand(string expression, bool reportErrors);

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
    }
}
