/*
 * A layer for a single theme category, exposing its value and range.
 */
using TeltaTro.Wpf.Data;
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IThemeCategoryLayer : ILayer
    {
        ThemeValue ThemeValue { get; }

        ThemeRange ThemeRange { get; }
    }
}
