namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An interface for handling the list of label overrides.
    /// </summary>
    [MapBasicExclude]
    public interface ILabelOverrides : ILayersList
    {
        /// <summary>
        /// Add a new label override. Unsuppored in the SMOS context
        /// </summary>
        void AddOverride(LayerZoomRange labelDisplayZoomRange = null);
    }
}
