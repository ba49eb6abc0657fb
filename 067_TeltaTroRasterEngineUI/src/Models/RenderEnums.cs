namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// How a raster is rendered: by a colour table (pseudo colour), by classes, or as RGB.
    /// </summary>
    public enum RenderStyleType
    {
        Pseudo,
        Classified,
        RGB
    }

    /// <summary>
    /// The part of a render style a definition belongs to: one RGB channel, the pseudo colour
    /// table, the palette, or what all channels share.
    /// </summary>
    public enum RenderComponent
    {
        Red,
        Green,
        Blue,
        Pseudo,
        Palette,
        Common
    }
}
