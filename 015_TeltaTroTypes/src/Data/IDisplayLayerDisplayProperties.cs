namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the display properties of a layer.
    /// </summary>
    [MapBasicExclude]
    public interface IDisplayLayerDisplayProperties : IDisplayOvrLayerDisplayProperties, ILayerDisplayProperties
    {
        /// <summary>
        /// Whether map objects of type region exist in the table.
        /// </summary>
        bool HasRegionObjects { get; }
        /// <summary>
        /// Whether map objects of type line exist in the table.
        /// </summary>
        bool HasLineObjects { get; }
        /// <summary>
        /// Whether map objects of type point exist in the table
        /// </summary>
        bool HasPointObjects { get; }
        /// <summary>
        /// Whether miscellaneous map objects exist in the table.
        /// </summary>
        bool HasMiscellaneousObjects { get; }
    }
}
