using TeltaTro.Geometry;
using TeltaTro.Wmts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TeltaTro.Wmts.Client;

namespace TeltaTro.TileServer
{
    using Size = System.Drawing.Size;

    /// <summary>
    /// Signature for handlers raised when a tile download exceeds its timeout; the sender is
    /// whatever raised it and the details travel in the event args.
    /// </summary>
    internal delegate void DownloadTimeoutEventHandler(object sender, DownloadTimeoutEventArgs e);

    /// <summary>
    /// Interface for tile server metadata.
    /// </summary>
    internal interface ITileServerInfo
    {
        /// <summary>
        /// Gets or sets the Tile Server attribution text.
        /// </summary>
        string AttributionText { get; set; }

        /// <summary>
        /// Gets the attribution text supported at the current level and box.
        /// </summary>
        /// <param name="level">The zoom level.</param>
        /// <param name="mbr">The box.</param>
        string GetAttributionText(int level, DRect mbr);

        /// <summary>
        /// Sets the attribution text supported at the passed in min and max level with the passed in box.
        /// </summary>
        /// <param name="text">The text that needs to be set.</param>
        /// <param name="minLevel">The minimum level at which the attribution needs to be set.</param>
        /// <param name="maxLevel">The maximum level at which the attribution needs to be set.</param>
        /// <param name="mbr">The box at which the attribution needs to be set.</param>
        /// <returns>True if the text is set, else false</returns>
        bool SetAttributionText(string text, int minLevel, int maxLevel, DRect mbr);

        /// <summary>
        /// Gets or sets the font of the attribution
        /// </summary>
        string AttributionFont { get; set; }

        /// <summary>
        /// Gets or sets the Tile Server URL.
        /// </summary>
        string TileServerUrl { get; set; }

        /// <summary>
        /// Gets or sets the Tile Server Type
        /// </summary>
        string TileServerType { get; set; }

        /// <summary>
        /// Gets or sets the Cache Name
        /// </summary>
        string CacheName { get; set; }

        /// <summary>
        /// Gets the default HTTP request timeout.
        /// </summary>
        int DefaultRequestTimeout { get; }

        /// <summary>
        /// Gets or sets the HTTP request timeout.
        /// </summary>
        int RequestTimeout { get; set; }

        /// <summary>
        /// Gets the default HTTP read timeout.
        /// </summary>
        int DefaultReadTimeout { get; }

        /// <summary>
        /// Gets or sets the HTTP read timeout.
        /// </summary>
        int ReadTimeout { get; set; }

        /// <summary>
        /// Do not throw exceptions if error occurred while user trying to update data.
        /// </summary>
        bool IgnoreExceptions { get; set; }

        /// <summary>
        /// Gets or sets the extension for tiles stored in the cache.
        /// </summary>
        string TileFileExtension { get; set; }

        /// <summary>
        /// Gets or sets the tile size.
        /// </summary>
        Size TileSize { get; set; }

        /// <summary>
        /// Gets or sets the minimum zoom level supported by the Tile Server.
        /// </summary>
        int MinLevel { get; set; }

        /// <summary>
        /// Gets the default minimum supported by a Tile Server of this type.
        /// </summary>
        int DefaultMinLevel { get; }

        /// <summary>
        /// Gets or sets the maximum zoom level supported by the Tile Server.
        /// </summary>
        int MaxLevel { get; set; }

        /// <summary>
        /// Gets or sets the lowest possible tile number when tile number system starts from 0.
        /// </summary>
        int StartTileNum { get; set; }

        /// <summary>
        /// Default start tile number based on Tile server settings.
        /// </summary>
        int DefaultStartTileNum { get; }

        /// <summary>
        /// Gets or sets the origin of the tile server.
        /// </summary>
        /// <value>
        /// The possible values are 
        /// 1. LowerLeft means with source coordinate system starting from lower left (0,0) referenced corner
        /// 2. UpperLeft means with source coordinate system starting from top left corner (0,0) referenced corner
        /// </value>
        string Origin { get; set; }

        /// <summary>
        /// Gets or sets the current locale.
        /// </summary>
        string Locale { get; set; }

        /// <summary>
        /// Gets the logo file.
        /// </summary>
        string LogoFile { get; }

        /// <summary>
        /// Writes tile server properties to an XML file.
        /// </summary>
        /// <param name="xmlFile">The path to an XML file.</param>
        /// <returns>True if successful.</returns>
        bool WriteXml(string xmlFile);

        /// <summary>
        /// Gets the request URL for the given tile.
        /// </summary>
        /// <param name="level">The tile zoom level.</param>
        /// <param name="column">The tile column.</param>
        /// <param name="row">The tile row.</param>
        /// <returns>The URL request string</returns>
        string GetUrl(int level, int column, int row);

        /// <summary>
        /// Gets the cache file base name for the current configuration.
        /// </summary>
        /// <returns>The base name.</returns>
        string GetBaseFilename();

        /// <summary>
        /// Level to perform test at
        /// </summary>
        int TestLevel { get; set; }

        /// <summary>
        /// Row to perform test at
        /// </summary>
        int TestRow { get; set; }

        /// <summary>
        /// Column to perform test at
        /// </summary>
        int TestColumn { get; set; }
    }

    /// <summary>
    /// Tile server contract for standards-based tile matrix services, adding capabilities, layer,
    /// style, format and tile matrix set selection on top of the common tile server settings.
    /// </summary>
    internal interface IWmtsTileServerInfo : ITileServerInfo
    {
        /// <summary>
        /// Lets the configuration override the axis order the service reports, so bounds and tile
        /// origins are read with the axes the server actually uses.
        /// </summary>
        WmtsOverrideCoordinateOrderSetting OverrideCoordinateOrder { get; set; }

        /// <summary>
        /// Read-only because it is expected to come from the server configuration rather than be
        /// set by callers.
        /// </summary>
        string CapabilitiesUrl { get; }
        string TileMatrixSet { get; set; }

        string Layer { get; set; }
        string Style { get; set; }
        string ImageFormat { get; set; }

        /// <summary>
        /// Extra query parameters forwarded unchanged with tile requests, keyed by parameter name.
        /// </summary>
        Dictionary<string, string> PassThroughParams { get; set; }

        /// <summary>
        /// The tile matrix set resolved for the selected TileMatrixSet name; read-only, so callers
        /// cannot replace it directly.
        /// </summary>
        IWmtsTileMatrixSet TileMatrixSetInfo { get; }

        /// <summary>
        /// Returns nothing, so any URL it works out is kept on the instance rather than handed
        /// back.
        /// </summary>
        void GetTileUrl();

        /// <summary>
        /// Looks up the EPSG code and coordinate system bounds for one tile matrix set and layer.
        /// Read the out values only when it returns true. The override order is passed as an int
        /// here rather than as the setting type.
        /// </summary>
        bool GetCooordSysBoundsInfoForTileMatrixSet(int overrideCoordinateOrder, string tileMatrixSet, string layer, out string epsgCode, out BoundsExtent coordSysBounds);

        /// <summary>
        /// Picks the level whose pixel span fits the requested span and reports that level's tile
        /// bounds, tile size and matrix size. The span is in meters and the unit factor converts
        /// map units to meters. The out values are meaningful only when it returns true.
        /// </summary>
        bool UpdateTilesInfo(double dPixelSpanInMeters, double dUnitToMeter, out int level, out DRect tileBounds, out Size tileSize, out Size matrixSize);
    }

    /// <summary>
    /// Tile server whose levels come from explicit resolutions and origins rather than a standard
    /// grid; both lists are indexed by zoom level and are expected to line up.
    /// </summary>
    internal interface ICustomTileServerInfo : ITileServerInfo
    {
        /// <summary>
        /// The collection of values representing a resolution (meters per pixel) at a given zoom level.
        /// </summary>
        List<double> CustomResolutions { get; set; }

        /// <summary>
        /// The collection of x , y  tuple values representing the origin(0,0) of a given zoom level.
        /// </summary>
        List<Tuple<double, double>> CustomTileOrigins { get; set; }
    }
}
