using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.Wmts
{
    /// <summary>
    /// WMTS layer information
    /// </summary>
    internal class WmtsLayerInfo : IWmtsLayer
    {
        /// <summary>
        /// Returns the unique resource identifiers
        /// </summary>
        public string Identifier { get; internal set; }

        /// <summary>
        /// Returns the Title of the resource
        /// </summary>
        public string Title { get; internal set; }

        /// <summary>
        /// Returns the abstract information
        /// </summary>
        public string Abstract { get; internal set; }

        /// <summary>
        /// Formats supported by the resource
        /// </summary>
        public IEnumerable<string> Formats { get; internal set; }

        /// <summary>
        /// Returns the information format supported by the resource
        /// </summary>
        public IEnumerable<string> InfoFormats { get; internal set; }

        /// <summary>
        /// Style information
        /// </summary>
        public IEnumerable<IWmtsStyle> StyleInfo { get; internal set; }

        /// <summary>
        /// Returns the list of TileMatrixSet supported by the layer
        /// </summary>
        public IEnumerable<string> TileMatrixSets => TileMatrixSetLinks.Select(tmsl => tmsl.TileMatrixSet).Where(el => el != null);

        /// <summary>
        /// When built by ParseLayer, this holds the Dimension elements in document order. It is an
        /// empty list, not null, when the layer has none.
        /// </summary>
        public IEnumerable<IWmtsDimension> DimensionInfos { get; internal set; }

        /// <summary>
        /// WGS 84 Bounding box of the resource
        /// </summary>
        public BoundsExtent WgsExtent { get; set; }

        /// <summary>
        /// Returns the Bounding box
        /// </summary>
        public BoundsExtent Extent { get; internal set; }

        /// <summary>
        /// Returns Tile matrix set links
        /// </summary>
        public IEnumerable<IWmtsTileMatrixSetLink> TileMatrixSetLinks { get; internal set; }

        /// <summary>
        /// Resource Urls
        /// </summary>
        public IEnumerable<IWmtsURLTemplate> ResourceUrls { get; internal set; }
    }
}
