/*
 * Two dot density method choices, circle and square.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum ThemeDotDensityMethod
    {
        Circle = 0,
        Square = 1
    }
}
