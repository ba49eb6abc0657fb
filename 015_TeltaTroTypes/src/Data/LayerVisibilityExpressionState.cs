/*
 * Three states of a layer visibility expression: none, on or off.
 */
namespace TeltaTro.Types.Data
{
    public enum LayerVisibilityExpressionState
    {
        None = 0,

        On = 1,

        Off = 2
    }
}
