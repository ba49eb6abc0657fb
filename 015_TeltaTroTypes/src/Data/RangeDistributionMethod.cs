using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Display texts differ from member names: EqualDistribution shows "Equal Ranges" and EqualSize
    /// shows "Equal Count". Map by value, not by name.
    /// </summary>
    [MapBasicExclude]
    public enum RangeDistributionMethod
    {
        /// <summary>
        /// Custom distribution
        /// </summary>
        [Description("Custom")]
        Custom = 0,

        /// <summary>
        /// Equal ranges
        /// </summary>
        [Description("Equal Ranges")]
        EqualDistribution = 1,

        /// <summary>
        /// Equal count
        /// </summary>
        [Description("Equal Count")]
        EqualSize = 2,

        /// <summary>
        /// Natural Break
        /// </summary>
        [Description("Natural Break")]
        Natural = 3,

        /// <summary>
        /// Standard deviation
        /// </summary>
        [Description("StdDev")]
        StandardDeviation = 4,

        /// <summary>
        /// QUantile ranges
        /// </summary>
        [Description("Quantile")]
        Quantile = 5
    }
}
