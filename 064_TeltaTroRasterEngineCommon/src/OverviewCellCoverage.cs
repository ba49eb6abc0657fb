using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Indicates whether and when a cell is used on an overview.
    /// </summary>
    public enum OverviewCellCoverage
    {
        /// <summary>
        /// Any
        /// </summary>
        Any = 0x0001,
        /// <summary>
        /// Half
        /// </summary>
        Half = 0x0002,
        /// <summary>
        /// Majority
        /// </summary>
        Majority = 0x0003,
        /// <summary>
        /// Full
        /// </summary>
        Full = 0x0004
    }
}
