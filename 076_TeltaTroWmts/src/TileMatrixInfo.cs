namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores the tile matrix definition
    /// </summary>
    internal class TileMatrixInfo : IWmtsTileMatrix
    {
        /// <summary>
        /// Gets or sets Identifier of the tile matrix
        /// relative to the scale of the tile set 
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Scale Denominator
        /// </summary>
        public double ScaleDenominator { get; set; }

        /// <summary>
        /// Gets or sets top left corner map point
        /// </summary>
        public MapPoint TopLeftCorner { get; set; }

        /// <summary>
        /// Tile width in pixels 
        /// </summary>
        public int TileWidth { get; set; }

        /// <summary>
        /// Tile height in pixels
        /// </summary>
        public int TileHeight { get; set; }

        /// <summary>
        /// Total number of Matrix width in this tile matrix
        /// </summary>
        public int MatrixWidth { get; set; }

        /// <summary>
        /// Total number of Matrix height in this tile matrix
        /// </summary>
        public int MatrixHeight { get; set; }
    }
}
