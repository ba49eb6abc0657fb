namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores the tile matrix set links
    /// </summary>
    internal class TileMatrixSetLinkInfo : IWmtsTileMatrixSetLink
    {
        /// <summary>
        /// Gets or sets the tile matrix set content identifier
        /// </summary>
        public string TileMatrixSet { get; internal set; }

        /// <summary>
        /// Never null when built by ParseTileMatrixSetLink, though its limit list may be empty.
        /// </summary>
        public IWmtsTileMatrixSetLimits TileMatrixSetLimits { get; internal set; }
    }
}
