/*
 * A theme-carrying layer: its type, per-category bin layers and settings, with refresh, legend and
 * default-view operations.
 */
using System.Collections.Generic;
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IThemeLayer : ILayer
    {
        #region interface ILayer

        ThemeType ThemeType { get; }

        IReadOnlyList<ILayer> Bins { get; }

        IThemeProperties ThemeProperties {get;}

        void Refresh();

        void CreateLegend();

        void SaveAsDefaultThemeView();

        void RemoveDefaultThemeView();
        #endregion interface ILayer
    }
}
