/*
 * Two save modes, Color and HillShade, with implicit values 0 and 1.
 */
namespace TeltaTro.RasterEngine.UI
{
    public enum GhxSaveMode
    {
        Color,
        HillShade
    }
}
