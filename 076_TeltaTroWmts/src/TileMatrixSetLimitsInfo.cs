using System.Collections.Generic;

namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores the limit information.
    /// </summary>
    internal class TileMatrixSetLimitsInfo : IWmtsTileMatrixSetLimits
    {
        /// <summary>
        /// A lazy sequence: enumerating it re-parses the limit elements each time.
        /// </summary>
        public IEnumerable<IWmtsTileMatrixLimits> TileMatrixLimits { get; internal set; }
    }
}
