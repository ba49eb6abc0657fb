/*
 * Holds one TileMatrixLimits entry from a layer's TileMatrixSetLink: a tile matrix identifier with
 * its minimum and maximum rows and columns.
 */
namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores the tile matrix limit
    /// </summary>
    internal class TileMatrixLimitsInfo : IWmtsTileMatrixLimits
    {
        public string TileMatrix { get; set; }
        public int MinTileRow { get; set; }
        public int MaxTileRow { get; set; }
        public int MinTileCol { get; set; }
        public int MaxTileCol { get; set; }
    }
}
