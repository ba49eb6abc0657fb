using TeltaTro.Geometry;
using TeltaTro.TileServer.Controllers;
using TeltaTro.Wmts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// WMTS Server Info class which stores the server parameters to get dynamic tiles from tile server
    /// </summary>
    partial class WmtsInfo : LevelRowColumnTileServerInfo, IWmtsTileServerInfo
    {
        internal const int _minPixelsCoveredByBBoxDimension = 512;
        internal const double _pixelSizeInMeters = 0.00028;
        public const string _tagCapabilitiesUrl = "CapabilitiesUrl";
        public const string _tagGetTilesUrl = "GetTilesUrl";
        public const string _tagVersion = "Version";
        /// <summary>
        /// Oveerde Cordinate property used to override Coordinate order returned from server - needed for ArcGIS
        /// </summary>
        protected const string _tagOverrideCoordinateOrder = "OverrideCoordinateOrder";

        private const int _maxLengthForCacheDir = 225;
        private double _projectionUnitToMeter;

        /// <summary>
        /// Gets the Capabilities url for WMTS.
        /// </summary>
        public string CapabilitiesUrl
        {
            get {
                if (_root != null)
                    return GetElementValue(_root, _tagCapabilitiesUrl);
                return GetElementFromParams(_tagCapabilitiesUrl);
            }
            internal set {
                if (_root != null)
                    SetElementValue(_root, _tagCapabilitiesUrl, value);
                else
                    _tileServerParams[_tagCapabilitiesUrl] = value;
            }
        }

        private int _defaultMinLevelForWmts;

        /// <summary>
        /// Gwt or sets the controller to check if wmts is called inside ArcGis
        /// </summary>
        public IWmtsUtilityController UtilityController
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the unit for project
        /// </summary>
        public double ProjectionUnitToMeter
        {
            get { return _projectionUnitToMeter; }
        }

        /// <summary>
        ///  Gets the layer in the WmtsInfo.
        /// </summary>
        public string Layer
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the style in the WmtsInfo.
        /// </summary>
        public string Style
        {
            get;
            set;
        }
        /// <summary>
        /// Gets suggested coordsysbounds from the server.
        /// </summary>
        public BoundsExtent CoordSysBounds
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the version of wmts
        /// </summary>
        public string Version
        {
            get {
                if (_root != null)
                    return GetElementValue(_root, _tagVersion);
                return GetElementFromParams(_tagVersion);
            }
            internal set {
                if (_root != null)
                    SetElementValue(_root, _tagVersion, value);
                else
                {
                    // In params mode any non-empty value is stored as "1.0.0", while an empty
                    // value is stored as empty.
                    if (value != "")
                        _tileServerParams[_tagVersion] = "1.0.0";
                    else
                        _tileServerParams[_tagVersion] = value;
                }
            }
        }

        public override string AttributionFont
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the tile server URL for WMTS.
        /// </summary>
        public override string TileServerUrl
        {
            get {
                if (_root != null)
                    return GetElementValue(_root, _tagGetTilesUrl);
                return GetElementFromParams(_tagGetTilesUrl);
            }
            set {
                if (_root != null)
                    SetElementValue(_root, _tagGetTilesUrl, value);
                else
                    _tileServerParams[_tagGetTilesUrl] = value;
            }
        }

        /// <summary>
        /// Gets the Tile Matrix Set info for WMTS.
        /// </summary>
        public IWmtsTileMatrixSet TileMatrixSetInfo
        {
            get;
            private set;
        }

        public IWmtsTileMatrixSetLink TileMatrixSetLinkInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Service type for WMTS.
        /// </summary>
        public WmtsServiceMode ServiceMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the WMTS version.
        /// </summary>
        public Version WmtsVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Cache directory path for WMTS.
        /// </summary>
        public string CacheDir
        {
            get;
        }

        /// <summary>
        /// Gets the feature info url for WMTS.
        /// </summary>
        public virtual string FeatureInfoUrl
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets whether the coordinate order is overridden.
        /// </summary>
        public bool CoordinateOrderOverride
        {
            // Any setting other than AutoDetect counts as overridden. Setting true always stores
            // OverrideWithLatLonOrder.
            get => OverrideCoordinateOrder != WmtsOverrideCoordinateOrderSetting.AutoDetect;
            set => OverrideCoordinateOrder = value ? WmtsOverrideCoordinateOrderSetting.OverrideWithLatLonOrder : WmtsOverrideCoordinateOrderSetting.AutoDetect;
        }

        /// <summary>
        /// Gets or sets the WmtsOverrideCoordinateOrderSetting
        /// </summary>
        public WmtsOverrideCoordinateOrderSetting OverrideCoordinateOrder
        {
            get {
                if (_root != null)
                    return !Enum.TryParse(GetElementValue(_root, _tagOverrideCoordinateOrder, true), out WmtsOverrideCoordinateOrderSetting setting) ? WmtsOverrideCoordinateOrderSetting.AutoDetect : setting;

                return !Enum.TryParse(GetElementFromParams(_tagOverrideCoordinateOrder, true), out WmtsOverrideCoordinateOrderSetting paramSetting) ? WmtsOverrideCoordinateOrderSetting.AutoDetect : paramSetting;
            }
            set {
                if (_root != null)
                {
                    // In XML mode AutoDetect is stored by removing the element, so the file stays
                    // as it was for the default. In params mode the numeric value is written.
                    if (value == WmtsOverrideCoordinateOrderSetting.AutoDetect)
                    {
                        RemoveElement(_root, _tagOverrideCoordinateOrder);
                        return;
                    }

                    SetElementValue(_root, _tagOverrideCoordinateOrder, Convert.ToInt32(value).ToString());
                }
                else
                    _tileServerParams[_tagOverrideCoordinateOrder] = Convert.ToInt32(value).ToString();
            }
        }

        public override int DefaultMinLevel
        {
            get { return _defaultMinLevelForWmts; }
        }

        public int DefaultMaxLevel
        {
            get;
            set;
        }

        public override int MaxLevel
        {
            get {
                int maxLevel = 0;
                try
                {
                    if (TileMatrixSetInfo?.Matrices == null || !TileMatrixSetInfo.Matrices.Any())
                        throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TileMatrixSetParseError"));

                    string filelevel = null;

                    if (_root != null)
                        filelevel = GetElementValue(_root, _tagMaxlevel, true);
                    else
                    {
                        // In params mode the stored value must parse as an integer above zero to
                        // be used. A missing entry falls back as in XML mode; a non-numeric one
                        // throws and is rethrown as a WmtsException.
                        if (_tileServerParams.ContainsKey(_tagMaxlevel) && int.Parse(_tileServerParams[_tagMaxlevel]) > 0)
                            filelevel = GetElementFromParams(_tagMaxlevel, true);
                    }
                    // The ceiling is the last matrix index, lowered to DefaultMaxLevel only when
                    // that is positive and no larger than the last index. A stored level is
                    // accepted only when it parses and does not exceed this ceiling.
                    var defaultMaxLevel = ((TileMatrixSetInfo.Matrices.Count() - 1 < DefaultMaxLevel || DefaultMaxLevel <= 0)
                                            ? (TileMatrixSetInfo.Matrices.Count() - 1) : DefaultMaxLevel);
                    if (!int.TryParse(filelevel, out maxLevel) || maxLevel > defaultMaxLevel)
                        maxLevel = defaultMaxLevel;
                }
                catch (WmtsException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new WmtsException(e.Message);
                }
                return maxLevel;
            }
            set {
                if (_root != null)
                    SetElementValue(_root, _tagMaxlevel, value.ToString(CultureInfo.InvariantCulture));
                else
                    _tileServerParams[_tagMaxlevel] = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public override Size TileSize
        {
            get {
                // Tile size is read from the MinLevel matrix and taken to be the same for every
                // level.
                return new Size(TileMatrixSetInfo.Matrices.ElementAt(MinLevel).TileWidth,
                    TileMatrixSetInfo.Matrices.ElementAt(MinLevel).TileHeight);
            }
        }

        /// <summary>
        ///  Gets the supported info format collection for WMTSInfo
        /// </summary>
        public IEnumerable<string> SupportedInfoFormats
        {
            get;
            private set;
        }

        /// <summary>
        ///  Gets the tile matrix set name in the WmtsInfo.
        /// </summary>
        public string TileMatrixSet
        {
            get;
            set;
        }
        /// <summary>
        ///  Gets the tile image format in the WmtsInfo.
        /// </summary>
        public string ImageFormat
        {
            get;
            set;
        }

        /// <summary>
        ///  Gets the passthrough params collection for the WmtsInfo
        /// </summary>
        public Dictionary<string, string> PassThroughParams
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of  WmtsInfo class with the specified capabilities url.
        /// </summary>
        /// <param name="capabilitiesUrl">The WMTS capabilties url for the new WmtsInfo.</param>
        public WmtsInfo(string capabilitiesUrl)
        {
            CapabilitiesUrl = capabilitiesUrl;
            CacheDir = TileServerManager.TileServerSetting.TempDirectory;
        }

        /// <summary>
        /// Initializes a new instance of the WmtsInfo class with the specified cache name .
        /// </summary>
        /// <param name="cachename">Cache name for tile server.</param>
        /// <param name="getTileURL">get tiles url for tile server.</param>
        public WmtsInfo(string cachename, string getTileURL)
            : base(cachename)
        {
            TileServerUrl = getTileURL;
            UpdateCachePath(Path.Combine(TileServerManager.TileServerSetting.TempDirectory, cachename));
        }

        /// <summary>
        /// Constructor for WmtsInfo
        /// </summary>
        /// <param name="xmlFile">Xml content of .tab file.</param>
        /// <param name="xmlDoc">Xml Doc.</param>
        /// <param name="cachename">Cache name of tile server.</param>
        /// <param name="utilityController">Controller which checks for hosting in diff products</param>
        public WmtsInfo(string xmlFile, XmlDocument xmlDoc, string cachename, IWmtsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename)
        {
            UtilityController = utilityController;
            ParseWmtsTileServerUrl(Path.Combine(TileServerManager.TileServerSetting.TempDirectory, cachename));
            UpdateCachePath(Path.Combine(TileServerManager.TileServerSetting.TempDirectory, cachename));
        }

        private void UpdateCachePath(string tempDir)
        {
            if (TileMatrixSetInfo != null)
            {
                // The cache key joins host, layer, matrix set, style and coordinate order setting.
                // Changing any of them gives a separate cache folder. Characters not valid in file
                // names are then removed.
                string invalidExcept = new Uri(this.CapabilitiesUrl).Host + Layer + TileMatrixSetInfo.Identifier + Style + OverrideCoordinateOrder.ToString();

                var invalidChars = Path.GetInvalidFileNameChars();
                invalidExcept = new string(invalidExcept.Where(x => !invalidChars.Contains(x)).ToArray());

                // Keeps tempDir plus the key within 225 characters. If tempDir alone is already
                // 225 characters or more, CacheName is left unchanged.
                var length = _maxLengthForCacheDir - tempDir.Length;

                if (length > 0)
                {
                    invalidExcept = invalidExcept.Length > length ? invalidExcept.Substring(0, length) : invalidExcept;
                    // The key is appended straight after tempDir with no separator.
                    CacheName = tempDir + invalidExcept;
                }
            }
        }

        /// <summary>
        /// Determine Min level for Given Tile matrix Set and extent
        /// </summary>
        /// <param name="tileMatrixSet">TileMatrixSetInfo</param>
        /// <param name="projectionUnitToMeter">Unit for project</param>
        /// <param name="bBox">BBOX in projected units</param>
        /// <returns>Min Level</returns>
        public static int GetMinLevel(IWmtsTileMatrixSet tileMatrixSet, double projectionUnitToMeter, BoundsExtent bBox, IWmtsTileMatrixLimits tileMatrixLimits)
        {
            int minLevel = 0;
            // An empty or missing matrix set gives level 0 and no error.
            if (tileMatrixSet?.Matrices == null || !tileMatrixSet.Matrices.Any())
            {
                return minLevel;
            }

            try
            {
                if (tileMatrixLimits != null)
                {
                    // With published limits, the first limited matrix is taken as the minimum
                    // level. An identifier that is not found gives -1 and falls back to 0.
                    minLevel = tileMatrixSet.Matrices.ToList().FindIndex(p => p.Identifier == tileMatrixLimits.TileMatrix);
                    if (minLevel < 0)
                        minLevel = 0;
                }
                else if (bBox?.LowerCorner != null && bBox.UpperCorner != null)
                {
                    // Levels go from coarsest to finest. The first level whose 512-pixel span is
                    // smaller than the box width or height is kept. If no level qualifies, the
                    // loop ends on the last (finest) level, because minLevel is set before the
                    // test.
                    for (int level = 0; level < tileMatrixSet.Matrices.Count(); level++)
                    {
                        double pixelSpan, tileWidth, tileHeight;
                        GetTileDimensions(out pixelSpan, out tileWidth, out tileHeight, projectionUnitToMeter, tileMatrixSet.Matrices.ElementAt(level));
                        minLevel = level;

                        // Example: at 156543 units per pixel, 512 pixels span about 80 million
                        // units. A box 40000 units wide does not qualify at that level, so the
                        // search moves on to finer levels.
                        if ((pixelSpan * _minPixelsCoveredByBBoxDimension < Math.Abs(bBox.UpperCorner.X - bBox.LowerCorner.X) ||
                            (pixelSpan * _minPixelsCoveredByBBoxDimension < Math.Abs((bBox.UpperCorner.Y - bBox.LowerCorner.Y)))))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return minLevel;
        }

        /// <summary>
        /// Gets the maximum Tiles at level.
        /// </summary>
        /// <param name="level">The tile level.</param>
        /// <param name="matrixSize">The matrix size.</param>
        /// <returns>True if success otherwise false.</returns>
        public bool GetMaxTilesAtLevel(int level, out Rectangle matrixSize)
        {
            try
            {
                if (TileMatrixSetInfo?.Matrices == null || (level < MinLevel) || (level > MaxLevel))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));

                // Getting tile generation limits from TileMatrixSetLinks
                IWmtsTileMatrixLimits tileMatrixLimits = null;
                var tileMatrixSetLimits = TileMatrixSetLinkInfo?.TileMatrixSetLimits;
                if (tileMatrixSetLimits?.TileMatrixLimits != null && tileMatrixSetLimits.TileMatrixLimits.Any())
                    tileMatrixLimits = tileMatrixSetLimits.TileMatrixLimits.FirstOrDefault(tileLimit => tileLimit.TileMatrix == TileMatrixSetInfo.Matrices.ElementAt(level).Identifier);

                // Calculation of bounds considering all the limits
                int minCol = -1, minRow = -1, maxCol = Int32.MaxValue, maxRow = Int32.MaxValue;

                // Priority 1 --> GetTileMatrixLimits API from the server
                if (tileMatrixLimits != null)
                {
                    minCol = tileMatrixLimits.MinTileCol;
                    maxCol = tileMatrixLimits.MaxTileCol;
                    minRow = tileMatrixLimits.MinTileRow;
                    maxRow = tileMatrixLimits.MaxTileRow;
                }
                else if (this.CoordSysBounds != null && Math.Abs(this.ProjectionUnitToMeter) > Double.Epsilon)
                {
                    var tileMatrixInfo = TileMatrixSetInfo.Matrices.ElementAt(level);
                    // Same pixel span formula as GetTileDimensions. Tile size in units is this
                    // span times the tile size in pixels.
                    double pixelSpanInUnits = tileMatrixInfo.ScaleDenominator * WmtsInfo._pixelSizeInMeters / this.ProjectionUnitToMeter;
                    double tileWidthInUnits = pixelSpanInUnits * tileMatrixInfo.TileWidth;
                    double tileHeightInUnits = pixelSpanInUnits * tileMatrixInfo.TileHeight;
                    double topLeftXInUnits = tileMatrixInfo.TopLeftCorner.X;
                    double topLeftYInUnits = tileMatrixInfo.TopLeftCorner.Y;
                    double epsilon = 0.000001;

                    // Column and row bounds come from the coordsys bounds measured from the matrix
                    // origin. The epsilon nudges the lower index up and the upper index down, so
                    // an edge lying exactly on a tile boundary does not pull in the next tile.
                    // Rows count downwards from the top-left Y, which is why Y is subtracted from
                    // topLeftY.
                    minCol = (int)Math.Floor(((this.CoordSysBounds.LowerCorner.X - topLeftXInUnits) / tileWidthInUnits) + epsilon);
                    maxCol = (int)Math.Floor(((this.CoordSysBounds.UpperCorner.X - topLeftXInUnits) / tileWidthInUnits) - epsilon);
                    minRow = (int)Math.Floor(((topLeftYInUnits - this.CoordSysBounds.UpperCorner.Y) / tileHeightInUnits) + epsilon);
                    maxRow = (int)Math.Floor(((topLeftYInUnits - this.CoordSysBounds.LowerCorner.Y) / tileHeightInUnits) - epsilon);

                }

                // Ensure min and max values from all sources are conformed into generic min max bounds for the TileMatrix system
                if (minCol < 0)
                    minCol = 0;
                if (maxCol >= TileMatrixSetInfo.Matrices.ElementAt(level).MatrixWidth)
                    maxCol = TileMatrixSetInfo.Matrices.ElementAt(level).MatrixWidth - 1;

                if (minRow < 0)
                    minRow = 0;
                if (maxRow >= TileMatrixSetInfo.Matrices.ElementAt(level).MatrixHeight)
                    maxRow = TileMatrixSetInfo.Matrices.ElementAt(level).MatrixHeight - 1;

                // The Rectangle holds the first column and row in X/Y, and max minus min in
                // Width/Height. So Right (X+Width) equals maxCol and Bottom equals maxRow, which
                // are inclusive indices.
                var maxWidth = maxCol - minCol;
                var maxHeight = maxRow - minRow;
                matrixSize = new Rectangle(minCol, minRow, maxWidth, maxHeight);
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                matrixSize = new Rectangle(0, 0, 0, 0);
                throw new WmtsException(e.Message);
            }

            return true;
        }

        /// <summary>
        /// Calculates the tile's column index for the url, considering the tile generation limits
        /// Tile generation limits determine the area or extent inside which the service can generate valid tiles.
        /// Area outside the limits will always be blank, and when requested, will return 404 status code (not found). 
        /// It also "determines" the top left (0,0) origin of all the tiles.
        /// </summary>
        /// <param name="col">The tile column index.</param>
        /// <param name="level">The tile level.</param>
        /// <returns>Column Index.</returns>
        public int GetColumnForUrl(int col, int level)
        {
            int column = col;
            try
            {
                if ((level < MinLevel) || (level > MaxLevel))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));

                Rectangle tileMatrixBounds;
                if (GetMaxTilesAtLevel(level, out tileMatrixBounds))
                {
                    // Shifts a zero-based tile column into matrix space by the first valid column.
                    // Example: Left 3 and col 2 give 5. The result may equal Right, because Right
                    // is the last valid column.
                    column += tileMatrixBounds.Left;
                    // Right is X+Width, which equals maxCol, so a column past the last valid one
                    // is rejected.
                    if (column > tileMatrixBounds.Right)
                        throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));
                }
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new WmtsException(e.Message);
            }

            return column;
        }

        /// <summary>
        /// Calculates the tile's row index for the url, considering the tile generation limits
        /// Tile generation limits determine the area or extent inside which the service can generate valid tiles.
        /// Area outside the limits will always be blank, and when requested, will return 404 status code (not found). 
        /// It also "determines" the top left (0,0) origin of all the tiles.
        /// </summary>
        /// <param name="row">The tile row index.</param>
        /// <param name="level">The tile level.</param>
        /// <returns>Row index.</returns>
        public override int GetRowForUrl(int row, int level)
        {
            int rowValue = row;
            try
            {
                if ((level < MinLevel) || (level > MaxLevel))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));

                Rectangle matrixSize;
                if (GetMaxTilesAtLevel(level, out matrixSize))
                {
                    // Same shift as for columns. Bottom equals maxRow, so rowValue may equal it
                    // but not exceed it.
                    rowValue += matrixSize.Y;
                    if (rowValue > matrixSize.Bottom)
                        throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));
                }
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new WmtsException(e.Message);
            }
            return rowValue;
        }

        /// <summary>  
        /// Gets the tile url of Wmts for the specified tile position and level.
        /// </summary> 
        /// <param name="level">The tile level.</param> 
        /// <param name="tileX">The x coordinate.</param>
        /// <param name="tileY">The y coordinate.</param> 
        /// <returns> Tile Url. </returns> 
        public override string GetUrl(int level, int tileX, int tileY)
        {
            string url = TileServerUrl;
            try
            {
                if (string.IsNullOrWhiteSpace(TileServerUrl))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TileServerUrlParseError"));

                if (TileMatrixSetInfo?.Matrices == null || (level < MinLevel) || (level > MaxLevel))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));

                // The cache file name uses the caller's zero-based tileX/tileY, not the shifted
                // matrix indices used in the request.
                SetBaseFilename(level, tileX, tileY);

                // if tile generation limits is available, the following caclulations returns the actual column and row values of the tiles  
                int tileMatrixColumn = GetColumnForUrl(tileX, level);
                int tileMatrixRow = GetRowForUrl(tileY, level);

                // Only the {TileMatrix}, {TileRow} and {TileCol} placeholders are filled here.
                // GetTileUrl has already set format, style, set and dimensions.
                url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileMatrix", TileMatrixSetInfo.Matrices.ElementAt(level).Identifier);
                url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileRow", tileMatrixRow.ToString(CultureInfo.InvariantCulture));
                url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileCol", tileMatrixColumn.ToString(CultureInfo.InvariantCulture));
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                url = null;
                throw new WmtsException(e.Message);
            }
            return url;
        }

        /// <summary>
        /// Updates the tile matrix level, bounds in bounding box, size in pixels, and matrix(col/row) size
        /// </summary>
        /// <param name="dPixelSpanInMeters">view pixel span in meters</param>
        /// <param name="dUnitToMeter">proj unit to meter ratio</param>
        /// <param name="level">tile matrix level</param>
        /// <param name="tileBounds">tile bounds in bbox</param>
        /// <param name="tileSize">tile size in dimension</param>
        /// <param name="matrixSize">total column/rows at the tile matrix level</param>
        /// <returns>A value indicating whether tiles can be fetched and properties are updated successfully</returns>
        public bool UpdateTilesInfo(double dPixelSpanInMeters, double dUnitToMeter, out int level, out DRect tileBounds, out Size tileSize, out Size matrixSize)
        {
            try
            {
                if (TileMatrixSetInfo?.Matrices == null || !TileMatrixSetInfo.Matrices.Any())
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TileMatrixSetParseError"));

                // Zoom based on pixel span only
                level = this.MinLevel;
                // Steps to the deepest level whose pixel span is still no finer than the view's:
                // level n+1 is taken only while its ScaleDenominator * 0.00028 m stays >= the
                // requested span, and the walk never passes MaxLevel. Example: levels at 1.0, 0.5
                // and 0.25 m/pixel with a view of 0.6 m/pixel end on the 1.0 m level, so tiles are
                // drawn at or above view resolution.
                while (level < this.MaxLevel && TileMatrixSetInfo.Matrices.ElementAt(level + 1).ScaleDenominator * _pixelSizeInMeters >= dPixelSpanInMeters)
                    level = level + 1;
                tileSize = new Size(TileMatrixSetInfo.Matrices.ElementAt(level).TileWidth, TileMatrixSetInfo.Matrices.ElementAt(level).TileHeight);


                // A zero unit-to-meter ratio would divide by zero in the next step, so the call
                // fails as out of bounds instead.
                if (Math.Abs(dUnitToMeter) < Double.Epsilon)
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TilesOutOfBoundsError"));

                // Calculate rendered tiles coverage in projection unit - Bounds need to be set according to rendered
                // tiles size, not original one.
                double dPixelSpanAtLevel_u = TileMatrixSetInfo.Matrices.ElementAt(level).ScaleDenominator * _pixelSizeInMeters / dUnitToMeter;
                double dTileWidth_u = TileMatrixSetInfo.Matrices.ElementAt(level).TileWidth * dPixelSpanAtLevel_u;
                double dTileHeight_u = TileMatrixSetInfo.Matrices.ElementAt(level).TileHeight * dPixelSpanAtLevel_u;

                Rectangle tileMatrixSize;
                GetMaxTilesAtLevel(level, out tileMatrixSize);

                // GetMaxTilesAtLevel returns max minus min indices, so one is added on each axis
                // to get the tile count. Example: columns 3..7 give Width 4, and 5 tiles.
                matrixSize = new Size(tileMatrixSize.Width + 1, tileMatrixSize.Height + 1);

                tileBounds = new DRect(0, 0, 0, 0);
                // When the chosen level is more than twice as fine as the view (its pixel span is
                // under half the requested span), the whole matrix at that level is checked
                // against a 2560 pixel budget per axis. Example: 256 px tiles with 11 columns give
                // 2816 px, so nothing is fetched and false is returned with a zero matrix size.
                if (TileMatrixSetInfo.Matrices.ElementAt(level).ScaleDenominator * _pixelSizeInMeters < 0.5 * dPixelSpanInMeters)
                {
                    if (tileSize.Width * matrixSize.Width > 2560 || tileSize.Height * matrixSize.Height > 2560)
                    {
                        matrixSize = new Size(0, 0);
                        return false;
                    }
                }
                // GetColumnForUrl(0, level) yields the first valid column (the limit offset), so
                // x1 is the left edge of that column measured from TopLeftCorner.
                tileBounds.x1 = TileMatrixSetInfo.Matrices.ElementAt(level).TopLeftCorner.X + GetColumnForUrl(0, level) * dTileWidth_u;
                tileBounds.x2 = tileBounds.x1 + matrixSize.Width * dTileWidth_u;
                // WMTS rows grow downwards from TopLeftCorner.Y, so the bottom edge is the
                // top-left Y minus the row offset minus the full height of all rows.
                tileBounds.y1 = TileMatrixSetInfo.Matrices.ElementAt(level).TopLeftCorner.Y - GetRowForUrl(0, level) * dTileHeight_u - matrixSize.Height * dTileHeight_u;
                tileBounds.y2 = tileBounds.y1 + matrixSize.Height * dTileHeight_u;
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception)
            {
                level = 0;
                tileBounds = new DRect(0, 0, 0, 0);
                matrixSize = new Size(0, 0);
                tileSize = new Size(0, 0);
            }

            return true;
        }

        /// <summary>
        /// Gets the tile coordinate system in the WmtsInfo.
        /// </summary>
        /// <param name="tileMatrixSet">WMTS vendor TileMatrixSet string for WMTS.GetTiles.</param>
        /// <param name="layer">WMTS vendor Layer string for WMTS.GetTiles.</param>
        /// <param name="epsgCode">EPSG Code for the tile matrix set used for WMTS.GetTiles.</param>
        /// <param name="coordSysBounds">WMTS vendor BoundingBoc object.</param>
        /// <returns>true if success otherwise false.</returns>
        public bool GetCooordSysBoundsInfoForTileMatrixSet(int overrideCoordinateOrder, string tileMatrixSet, string layer, out string epsgCode, out BoundsExtent coordSysBounds)
        {
            try
            {
                coordSysBounds = null;

                if (tileMatrixSet == null)
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_CoordsysError"));

                // Integers that are not defined in the enum fall back to AutoDetect.
                WmtsOverrideCoordinateOrderSetting coordinateOrder = Enum.IsDefined(typeof(WmtsOverrideCoordinateOrderSetting), overrideCoordinateOrder) ? (WmtsOverrideCoordinateOrderSetting)overrideCoordinateOrder : WmtsOverrideCoordinateOrderSetting.AutoDetect;

                var capabilities = WmtsClientUtilities.GetCapabilities(CapabilitiesUrl, coordinateOrder, "1.0.0");

                TileMatrixSetInfo = capabilities.TileMatrixSets.FirstOrDefault(p => p.Identifier == tileMatrixSet);
                // First throws when no layer matches by identifier or title. That error is
                // swallowed below and leaves epsgCode and bounds null while still returning true.
                var layerInfo = capabilities.LayerInfos.First(x => x.Identifier != null && (x.Identifier.Equals(layer) || x.Title.Equals(layer)));

                coordSysBounds = WmtsInfo.GetCoordSysBoundsInfo(UtilityController, TileMatrixSetInfo, layerInfo, WmtsOverrideCoordinateOrderSetting.OverrideWithLatLonOrder == coordinateOrder, true);

                if (TileMatrixSetInfo?.Matrices == null || !TileMatrixSetInfo.Matrices.Any())
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_CoordsysError"));

                epsgCode = TileMatrixSetInfo.EpsgCode;
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception)
            {
                epsgCode = null;
                coordSysBounds = null;
            }

            return true;
        }

        /// <summary>
        /// Gets the Twms url for wmts.
        /// </summary>
        public void GetTileUrl()
        {
            try
            {
                var wmtsCapabilities = WmtsClientUtilities.GetCapabilities(CapabilitiesUrl, OverrideCoordinateOrder, "1.0.0", this.RequestTimeout) as WmtsCapabilities;
                if (wmtsCapabilities != null)
                {
                    Version = wmtsCapabilities.Version.ToString();

                    var layerInfo = wmtsCapabilities.LayerInfos.FirstOrDefault(t => t != null && ((t.Title == Layer) || (t.Identifier == Layer)));
                    var tileMatrixSetInfo = wmtsCapabilities.TileMatrixSets.FirstOrDefault(t => t != null && ((t.Title == TileMatrixSet) || (t.Identifier == TileMatrixSet)));

                    if (string.IsNullOrWhiteSpace(layerInfo?.Identifier) || string.IsNullOrWhiteSpace(tileMatrixSetInfo?.Identifier))
                        throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_GetTileUrlCreationError"));

                    string kvp;
                    switch (wmtsCapabilities.GetTileServiceMode)
                    {
                        case WmtsServiceMode.Kvp:
                            // KVP form: the base GetTile query is followed by layer, style, format
                            // and set, then the placeholders that GetUrl fills in.
                            kvp = WmtsClientUtilities.CreateKvpUrl(wmtsCapabilities.KvpTileResourceForHttpGet, $@"service=WMTS&request=GetTile&version={wmtsCapabilities.Version}");
                            TileServerUrl = kvp + "&layer=" + layerInfo.Identifier + "&style=" + Style + "&format=" + ImageFormat + "&tileMatrixSet=" + tileMatrixSetInfo.Identifier
                                                  + "&tileMatrix={TileMatrix}&TileRow={TileRow}&TileCol={TileCol}";

                            if (PassThroughParams != null && PassThroughParams.Any())
                                TileServerUrl = PassThroughParams.Keys.Where(key => !string.IsNullOrWhiteSpace(key)).Aggregate(TileServerUrl, (current, key) => current + ("&" + key + "=" + PassThroughParams[key]));

                            if (layerInfo.DimensionInfos != null && layerInfo.DimensionInfos.Any())
                                TileServerUrl = layerInfo.DimensionInfos.Where(key => key != null && (PassThroughParams == null || !PassThroughParams.ContainsKey(key.Identifier)))
                                                         .Aggregate(TileServerUrl, (current, key) => current + ("&" + key.Identifier + "=" + key.Default));
                            break;
                        case WmtsServiceMode.RESTful:
                            // RESTful form: the layer's first "tile" resource template is used.
                            // With no such template, TileServerUrl is left as it was.
                            var urlTemplate = layerInfo.ResourceUrls.FirstOrDefault(p => p.ResourceType == "tile");
                            if (urlTemplate != null)
                            {
                                string temp = urlTemplate.Template;
                                temp = WmtsClientUtilities.UpdateTemplateParameter(temp, "format", ImageFormat);
                                temp = WmtsClientUtilities.UpdateTemplateParameter(temp, "style", Style);
                                temp = WmtsClientUtilities.UpdateTemplateParameter(temp, "TileMatrixSet", tileMatrixSetInfo.Identifier);

                                // Pass-through values fill template placeholders first. Dimension
                                // defaults then fill whatever placeholders remain.
                                if (PassThroughParams != null && PassThroughParams.Any())
                                    temp = PassThroughParams.Keys.Where(key => !string.IsNullOrWhiteSpace(key)).Aggregate(temp, (current, key) => WmtsClientUtilities.UpdateTemplateParameter(current, key, PassThroughParams[key]));

                                if (layerInfo.DimensionInfos != null && layerInfo.DimensionInfos.Any())
                                    temp = layerInfo.DimensionInfos.Where(key => key != null)
                                                         .Aggregate(temp, (current, key) => WmtsClientUtilities.UpdateTemplateParameter(current, key.Identifier, key.Default));
                                TileServerUrl = temp;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new WmtsException(e.Message);
            }
        }

        /// <summary>
        /// Determine the pixel span and tile dimension at the given ScaleDenominator
        /// </summary>
        /// <param name="pixelSpan">pixel span in X axis</param>
        /// <param name="tileWidth">tile width in projection units</param>
        /// <param name="tileHeight">tile height in projection units</param>
        /// <param name="projectionUnitInMeter">projection unit in meters</param>
        /// <param name="matrix">tile matrix</param>
        public static void GetTileDimensions(out double pixelSpan, out double tileWidth, out double tileHeight, double projectionUnitInMeter, IWmtsTileMatrix matrix)
        {
            // Outputs are zero when the unit ratio is zero or the matrix is null.
            pixelSpan = tileWidth = tileHeight = 0;
            if (Math.Abs(projectionUnitInMeter) > Double.Epsilon && matrix != null)
            {
                pixelSpan = matrix.ScaleDenominator * WmtsInfo._pixelSizeInMeters / projectionUnitInMeter;

                tileWidth = matrix.TileWidth * pixelSpan;
                tileHeight = matrix.TileHeight * pixelSpan;
            }
        }

        /// <summary>
        /// Gets the bbox for tileMatrix
        /// </summary>
        /// <param name="matrix">IWmtsTileMatrix</param>
        /// <param name="projectionUnitInMeter">unit of projection</param>
        /// <returns>BoundsExtent</returns>
        public static BoundsExtent GetMatrixBbox(IWmtsTileMatrix matrix, double projectionUnitInMeter)
        {
            BoundsExtent extent = null;
            try
            {
                double pixelSpan, tileWidth, tileHeight;
                GetTileDimensions(out pixelSpan, out tileWidth, out tileHeight, projectionUnitInMeter, matrix);

                if (matrix != null)
                {
                    var extentWidth = matrix.MatrixWidth * tileWidth;
                    var extentHeight = matrix.MatrixHeight * tileHeight;

                    // The matrix spans down and to the right from TopLeftCorner. Lower-left is (X,
                    // Y - height) and upper-right is (X + width, Y).
                    extent = new BoundsExtent(new MapPoint(matrix.TopLeftCorner.X, matrix.TopLeftCorner.Y - extentHeight),
                                              new MapPoint(matrix.TopLeftCorner.X + extentWidth, matrix.TopLeftCorner.Y));
                }
            }
            catch (Exception) { }

            return extent;
        }

        /// <summary>
        /// Extend the bBox so that the matrix tiles at minLevel snaps perfectly inside it
        /// </summary>
        /// <param name="bBox">original bbox</param>
        /// <param name="tileMatrixSet">tile matrix set</param>
        /// <param name="projectionUnitInMeter">unit of projection</param>
        public static void ExtendExtentToCoverFullTile(ref BoundsExtent bBox, IWmtsTileMatrixSet tileMatrixSet, double projectionUnitInMeter, IWmtsLayer layerInfo)
        {
            // A negative or zero unit ratio leaves the box unchanged.
            if (bBox == null || tileMatrixSet == null || layerInfo == null || projectionUnitInMeter < Double.Epsilon)
                return;

            IWmtsTileMatrixLimits tileMatrixLimits = null;
            var tileMatrixSetLink = layerInfo.TileMatrixSetLinks?.FirstOrDefault(p => p.TileMatrixSet != null && p.TileMatrixSet.Equals(tileMatrixSet.Identifier));
            if (tileMatrixSetLink?.TileMatrixSetLimits != null &&
                tileMatrixSetLink.TileMatrixSetLimits.TileMatrixLimits != null &&
                tileMatrixSetLink.TileMatrixSetLimits.TileMatrixLimits.Any())
                tileMatrixLimits = tileMatrixSetLink.TileMatrixSetLimits.TileMatrixLimits.ElementAt(0);


            int minLevel = GetMinLevel(tileMatrixSet, projectionUnitInMeter, bBox, tileMatrixLimits);

            var matrix = tileMatrixSet.Matrices.ElementAt(minLevel);
            var extent = GetMatrixBbox(matrix, projectionUnitInMeter);

            double pixelSpan, tileWidth, tileHeight;
            GetTileDimensions(out pixelSpan, out tileWidth, out tileHeight, projectionUnitInMeter, matrix);
            if (extent == null)
                return;

			// make sure bboxes are big enough to contain any wms image generated for this dataset
            try
            {
                // Moves each edge of the box out to the nearest tile boundary of the min-level
                // matrix grid, counted from the matrix extent. Example: extent left -100, tile
                // width 30, box left -35 gives -40. An edge is left alone when the extent does not
                // go beyond it.
                if (extent.LowerCorner != null && extent.LowerCorner.X < bBox.LowerCorner.X)
                {
                    var x = extent.LowerCorner.X;
                    while (x + tileWidth < bBox.LowerCorner.X)
                    {
                        x += tileWidth;
                    }
                    bBox.LowerCorner.X = x;
                }
                if (extent.LowerCorner != null && extent.LowerCorner.Y < bBox.LowerCorner.Y)
                {
                    var y = extent.LowerCorner.Y;
                    while (y + tileHeight < bBox.LowerCorner.Y)
                    {
                        y += tileHeight;
                    }
                    bBox.LowerCorner.Y = y;
                }

                if (extent.UpperCorner != null && extent.UpperCorner.X > bBox.UpperCorner.X)
                {
                    var x = extent.UpperCorner.X;
                    while (x - tileWidth > bBox.UpperCorner.X)
                    {
                        x -= tileWidth;
                    }
                    bBox.UpperCorner.X = x;
                }
                if (extent.UpperCorner != null && extent.UpperCorner.Y > bBox.UpperCorner.Y)
                {
                    var y = extent.UpperCorner.Y;
                    while (y - tileHeight > bBox.UpperCorner.Y)
                    {
                        y -= tileHeight;
                    }
                    bBox.UpperCorner.Y = y;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Gets the BBox coordinates suggested by Provider
        /// </summary>
        /// <param name="utilityController"></param>
        /// <param name="matrixSetInfo">matrix set info from capabilities</param>
        /// <param name="layerInfo">layer info from capabilities</param>
        /// <param name="bOverrideCoordinateOrder">override coordinate order in the bbox (used for arcgis)</param>
        /// <returns>BoundsExtent of CoordSys bounds</returns>
        public static BoundsExtent GetCoordSysBoundsInfo(IWmtsUtilityController utilityController, IWmtsTileMatrixSet matrixSetInfo, IWmtsLayer layerInfo, bool bOverrideCoordinateOrder, bool bExtendExtent = false)
        {
            BoundsExtent coordSysBoundsInfo = null;
            try
            {
                if ((utilityController != null) && (matrixSetInfo != null) && (layerInfo != null))
                {
                    // Without an override, bounds come from the first available source: the layer
                    // extent, then the WGS84 extent (used as-is for 4326, otherwise converted),
                    // then the matrix set extent.
                    if (bOverrideCoordinateOrder == false)
                    {
                        if (layerInfo.Extent != null)
                            coordSysBoundsInfo = layerInfo.Extent;
                        else if (layerInfo.WgsExtent != null)
                        {
                            if (matrixSetInfo.EpsgCode.Equals(WmtsConstants.kEpsgCodeForWgs84.ToString()))
                            {
                                coordSysBoundsInfo = layerInfo.WgsExtent;
                            }
                            else if (utilityController != null)
                            {
                                utilityController.GetBBoxFromWgs84BBox(matrixSetInfo.EpsgCode, layerInfo.WgsExtent, out coordSysBoundsInfo);
                            }
                        }
                        else if (matrixSetInfo.Extent != null)
                            coordSysBoundsInfo = matrixSetInfo.Extent;
                    }

                    double projectionUnitInMeter;
                    utilityController.GetProjectionUnitInMeter(matrixSetInfo?.EpsgCode, out projectionUnitInMeter);

                    if (bExtendExtent && coordSysBoundsInfo != null)
                        ExtendExtentToCoverFullTile(ref coordSysBoundsInfo, matrixSetInfo, projectionUnitInMeter, layerInfo);

                    // With an override, or when no bounds were found, the extent of the first
                    // (coarsest) matrix replaces any earlier result, including an extended one.
                    if (bOverrideCoordinateOrder || coordSysBoundsInfo == null)
                    {
                        var tmatrix = matrixSetInfo?.Matrices?.FirstOrDefault();
                        if (tmatrix != null)
                            coordSysBoundsInfo = GetMatrixBbox(tmatrix, projectionUnitInMeter);
                    }

                }
            }
            catch (Exception) { }

            return coordSysBoundsInfo;
        }

    }
}
