/*
 * A layer list of style overrides with a method to add one more.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IStyleOverrides : ILayersList
    {
        void AddOverride(LayerZoomRange displayZoomRange = null);
    }
}
