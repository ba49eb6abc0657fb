/*
 * Raster display properties that add brightness, contrast and grayscale to the shared layer
 * display properties.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IRasterLayerDisplayProperties : ILayerDisplayProperties
    {
        short Brightness { get; set; }

        short Contrast { get; set; }

        bool Grayscale { get; set; }
    }
}
