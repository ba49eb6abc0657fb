namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the Display Properties for a grid line TeltaTro Layer/>.
    /// </summary>
    [MapBasicExclude]
    public interface IGridLineLayerDisplayProperties : IDisplayLayerDisplayProperties
    {
        /// <summary>
        /// Gets the coordinate system for the grid.
        /// </summary>
        string CoordSys { get; }
        /// <summary>
        /// Gets or sets whether the spacing will be automatically computed.
        /// </summary>
        bool AutoSpacing { get; set; }
        /// <summary>
        /// Gets or sets grid spacing in coordinate units.
        /// </summary>
        HVValue Spacing { get; set; }
        /// <summary>
        /// Gets or sets the minimum paper spacing in paper units.
        /// </summary>
        HVValue MinimumPaperSpacing { get; set; }
        /// <summary>
        /// Gets or sets SGet or set the paper spacing in paper units.
        /// </summary>
        HVValue PaperSpacing { get; set; }
    }
}
