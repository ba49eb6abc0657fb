namespace TeltaTro.RasterEngine.Models
{
    /// <summary>
    /// Absolute,
    /// Percentage,
    /// Percentile
    /// </summary>
    public enum BreakType
    {
        /// <summary>
        /// Chooses whether break values are raw data values, percentages of the range, or
        /// percentiles.
        /// </summary>
        Absolute,
        Percentage,
        Percentile
    }
}
