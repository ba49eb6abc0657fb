namespace TeltaTro.Wfs.Client
{
    /// <summary>
    /// The base for all filters
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// filter
        /// </summary>
        FilterType FilterType{ get; }
    }
}
