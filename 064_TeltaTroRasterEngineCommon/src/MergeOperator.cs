namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Summary description for MergeOperator.
    /// </summary>
    public enum MergeOperator
    {
        /// <summary>
        /// Stamp
        /// </summary>
        Stamp = 0,
        /// <summary>
        /// Minimum 
        /// </summary>
        Minimum = 1,
        /// <summary>
        /// Maximum
        /// </summary>
        Maximum = 2,
        /// <summary>
        /// Average
        /// </summary>
        Average = 3,
        /// <summary>
        /// Sum
        /// </summary>
        Sum = 4,
        /// <summary>
        /// Median
        /// </summary>
        Median = 5,
        /// <summary>
        /// AverageMinMax
        /// </summary>
        AverageMinMax = 6,
        /// <summary>
        /// Count
        /// </summary>
        Count = 7
    }
}
