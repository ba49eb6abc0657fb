/*
 * Layer display properties merged with override display properties, plus a read-only override
 * display mode.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IOverrideLayerDisplayProperties: IDisplayOvrLayerDisplayProperties, ILayerDisplayProperties
    {
        OverrideDisplayMode OverrideDisplayMode { get; }
    }
}
