namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the display properties of a Layer/>.
    /// </summary>
    [MapBasicExclude]
    public interface ILayerDisplayProperties
    {
        /// <summary>
        /// Gets or set the transparency for the displayed labels and styles
        /// </summary>
        short Translucency { get; set; }
        /// <summary>
        /// The property that determines if the set [ZoomRange] values are used
        /// </summary>
        LayerZoomRange ZoomRange { get; set; }
        /// <summary>
        /// The display mode of the layer
        /// </summary>
        DisplayMode LayerDisplayMode { get; set; }
        /// <summary>
        /// Gets StyleOverride object defining the overriding style used to display map features
        /// </summary>
        StyleOverride StyleOverride { get; set; }
    }
}
