namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the display properties of a Dipslay Layer or Map Ovr layer .
    /// </summary>
    [MapBasicExclude]
    public interface IDisplayOvrLayerDisplayProperties : ILayerDisplayProperties
    {
        /// <summary>
        /// Gets or sets whether centroids are to be displayed.
        /// </summary>
        bool ShowCentroids { get; set; }
        /// <summary>
        /// Gets or sets whether nodes are to be displayed.
        /// </summary>
        bool ShowNodes { get; set; }
        /// <summary>
        /// Gets or sets whether line direction arrows are to be displayed.
        /// </summary>
        bool ShowLineDirection { get; set; }
    }
}
