/*
 * Produces vector tiles for a zoom level, column and row from tables searched in the current
 * session, with an optional file cache. Each constructor loads data through a 1x1 map that is not
 * kept. Init then resolves the target coordinate system, the tile grid bounds, the file extension
 * and the cache directory. GetTile first checks the cache and otherwise calls GenerateSingleTile,
 * which turns the grid position into a box, searches every catalog table for features touching it
 * and hands them to the MVT builder. Cached files are read, written and cleared through TileCache.
 */
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TeltaTro.VectorTile.Server")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MapServices.Tests")]

namespace TeltaTro.VectorTiling
{
    /// <summary>
    /// Settings are fixed by Init during construction and no method changes them afterwards, so one
    /// instance can serve many GetTile calls.
    /// </summary>
    public class MXT_TileGenerator
    {

        //default Spatial Rerence System
        private const string DEFAULT_SRS = "EPSG:3857"; 

        //Workspace root namespace
        private const string MXP_NAMESPACE_URI = @"http://www.teltatro.com/mxp";

        //Default Tile Boundaries
        private static readonly DRect DEFAULT_TILE_BOUNDS = new DRect(-20026376.39, -20048966.10, 20026376.39, 20048966.10);

        //Empty DRect
        private static readonly DRect ZERO_DRECT = new DRect(0d, 0d, 0d, 0d);

        /// <summary>
        /// Coordinate system the tiles are cut in. Init rebuilds it with _tileBounds as its bounds,
        /// except when no bounds are given for a system other than the default SRS.
        /// FeaturesWithinBBox builds its query rectangle in it.
        /// </summary>
        private CoordSys _targetCoordSys;

        /// <summary>
        /// When false, GetTile skips the cache and generates the tile on every call.
        /// </summary>
        private bool _cacheEnabled;

        /// <summary>
        /// Extent of the level-0 tile; GetBBoxForXYZ splits it into 2^level columns and 2^level
        /// rows.
        /// </summary>
        private DRect _tileBounds;

        /// <summary>
        /// Passed unchanged to the MVT builder with each tile's box.
        /// </summary>
        private double _clippingBufferRatio;

        /// <summary>
        /// Stored even when caching is off, in which case Init neither checks nor creates it.
        /// </summary>
        private string _cacheDir = string.Empty;

        /// <summary>
        /// Tile file extension with a leading dot, for example ".pbf".
        /// </summary>
        private string _extension = string.Empty;

        // Set for the tile server, which builds one generator per tile: the tables it loaded are
        // closed once its tile is made.
        private bool _closeTablesAfterTile;

        /// <summary>
        /// Loads the tables named in the list, then applies the shared settings through Init.
        /// </summary>
        public MXT_TileGenerator(List<string> tables, string srsName, DRect tileBounds, double clippingBufferRatio, string tileImgFmt, bool cacheEnabled, string cacheDir)
        {
            Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(1, 1));
            map.Load(new MapTableLoader(tables.ToArray()));
            Init(srsName, tileBounds, clippingBufferRatio, tileImgFmt, cacheEnabled, cacheDir);
        }

        /// <summary>
        /// Builds a workspace XML document in memory from the tile set's data source definitions
        /// and the optional connection markup, then loads it. Both strings are written raw, so they
        /// must be well-formed XML fragments.
        /// </summary>
        internal MXT_TileGenerator(VtTileSet tileSet, double clippingBufferRatio, string tileImgFmt, string cacheDir, string connectionSet)
        {
            using (var stream = new MemoryStream())
            {
                XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
                writer.WriteStartDocument();
                writer.WriteStartElement("WorkSpace", MXP_NAMESPACE_URI);
                writer.WriteAttributeString("version", "MXP_Workspace_1_5");
                writer.WriteAttributeString("locale", "en_US");
                writer.WriteAttributeString("date", "1970-07-24T03:24:00");

                //write database connections
                if (!string.IsNullOrEmpty(connectionSet))
                    writer.WriteRaw(connectionSet);
                //write data sources
                writer.WriteRaw(tileSet.DataSourceDefinitionSet);
                // An empty MapDefinitionSet follows the raw fragments; WriteEndDocument then
                // closes the WorkSpace root.
                writer.WriteElementString("MapDefinitionSet", MXP_NAMESPACE_URI, "");
                writer.WriteEndDocument();
                writer.Flush();
                // Rewinds so the loader reads from the start; after writing, the stream is
                // positioned at its end.
                stream.Position = 0;
                Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(1, 1));
                map.Load(new MapWorkSpaceLoader(stream));
                stream.Close();
            }

            // Each tile set caches in its own subfolder: cache directory "tiles" and set "roads"
            // give "tiles\roads".
            Init(tileSet.SRSName, tileSet.TileBounds, clippingBufferRatio, tileImgFmt, 
                tileSet.CachingEnabled, cacheDir + "\\" + tileSet.Name);
            // GetTile reads this after each generated tile to close all catalog tables.
            _closeTablesAfterTile = true;
        }

        /// <summary>
        /// Checks every table type before loading any. Anything but Normal, Image or Raster throws
        /// a VTException with status 500, and nothing is loaded.
        /// </summary>
        public MXT_TileGenerator(List<TableInfo> tableInfoList, string srsName, DRect tileBounds, double clippingBufferRatio, string tileImgFmt, bool cacheEnabled, string cacheDir)
        {
            foreach (TableInfo tableInfo in tableInfoList)
            {
                if (tableInfo.TableType != TableType.Normal && tableInfo.TableType != TableType.Image && tableInfo.TableType != TableType.Raster)
                    throw new VTException(HttpStatusCode.InternalServerError, 
                        VTResourceManager.GetString("TeltaTro.VectorTiling.ValueDictionary.NotSupportedDataType"));
            }

            Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(1, 1));
            map.Load(new MapTableLoader(tableInfoList.ToArray()));

            Init(srsName, tileBounds, clippingBufferRatio, tileImgFmt, cacheEnabled, cacheDir);
        }

        /// <summary>
        /// Throws VTException (500) when caching is on and the cache directory is null or empty,
        /// cannot be created, or lacks write access.
        /// </summary>
        private void Init(string srsName, DRect tileBounds, double clippingBufferRatio, 
            string tileImgFmt, bool cacheEnabled, string cacheDir)
        {
            if (cacheEnabled)
            {
                if (string.IsNullOrEmpty(cacheDir))                
                    throw new VTException(HttpStatusCode.InternalServerError, 
                        VTResourceManager.GetString("TeltaTro.VectorTiling.MXT_TileGenerator.MissingCacheDir"));

                bool dirHasWriteAccess;

                // A directory created here is taken as writable without the HasWriteAccessToFolder
                // check used for an existing one.
                if (!Directory.Exists(cacheDir))
                {
                    try
                    {
                        Directory.CreateDirectory(cacheDir);
                        dirHasWriteAccess = true;
                    }
                    catch (Exception)
                    {
                        throw new VTException(HttpStatusCode.InternalServerError,
                            VTResourceManager.GetString("TeltaTro.VectorTiling.MXT_TileGenerator.NoWriteAccess",cacheDir));
                    }
                }
                else
                {
                    dirHasWriteAccess = ErrorLog.HasWriteAccessToFolder(cacheDir);
                    if (!dirHasWriteAccess)
                        throw new VTException(HttpStatusCode.InternalServerError, 
                            VTResourceManager.GetString("TeltaTro.VectorTiling.MXT_TileGenerator.NoWriteAccess", cacheDir));
                }
            }

            _cacheDir = cacheDir;

            // Only a format without a dot is lowercased: "PBF" becomes ".pbf", while ".PBF" is
            // kept as given.
            if (!tileImgFmt.StartsWith(".")) tileImgFmt = "." + tileImgFmt.ToLower();
            _extension = tileImgFmt;

            if (string.IsNullOrEmpty(srsName)) srsName = DEFAULT_SRS;
            _tileBounds = tileBounds;

            CoordSysFactory coordSysFactory = Session.Current.CoordSysFactory;
            _targetCoordSys = coordSysFactory.CreateCoordSys(srsName);

            // Copies the projection parameters so the system can be recreated with other bounds
            // below.
            CoordSysParams oParams = new CoordSysParams(_targetCoordSys.OriginLongitude,
              _targetCoordSys.OriginLatitude,
              _targetCoordSys.StandardParallelOne,
              _targetCoordSys.StandardParallelTwo,
              _targetCoordSys.Azimuth,
              _targetCoordSys.ScaleFactor,
              _targetCoordSys.FalseEasting,
              _targetCoordSys.FalseNorthing,
              _targetCoordSys.Range,
              _targetCoordSys.Bearing);

            // Three cases apply. Given bounds rebuild the system with them. No bounds with the
            // default SRS use DEFAULT_TILE_BOUNDS and rebuild. No bounds with another SRS take
            // that system's own bounds unchanged.
            if (!_tileBounds.Equals(ZERO_DRECT))
            {
                _targetCoordSys = coordSysFactory.CreateCoordSys(
                  _targetCoordSys.Type,
                  _targetCoordSys.Datum,
                  _targetCoordSys.Units,
                  oParams,
                  _tileBounds,
                  _targetCoordSys.AffineTransform);
            }
            else
            {
                CoordSys webmercatsr = coordSysFactory.CreateCoordSys(MXT_TileGenerator.DEFAULT_SRS);
                if (_targetCoordSys.Equals(webmercatsr))
                {
                    _tileBounds = DEFAULT_TILE_BOUNDS;
                    _targetCoordSys = coordSysFactory.CreateCoordSys(
                          _targetCoordSys.Type,
                          _targetCoordSys.Datum,
                          _targetCoordSys.Units,
                          oParams,
                          _tileBounds,
                          _targetCoordSys.AffineTransform);
                }
                else
                {
                    _tileBounds = _targetCoordSys.Bounds;
                }
            }
            _clippingBufferRatio = clippingBufferRatio;
            _cacheEnabled = cacheEnabled;
        }

        /// <summary>
        /// Nothing is cached here; GetTile handles caching around this call.
        /// </summary>
        public byte[] GenerateSingleTile(int level, int col, int row)
        {
            var bbox = GetBBoxForXYZ(level, col, row);
            return VectorTileWriterBuilder
                .newMVTBuilder(FeaturesWithinBBox(bbox))
                .ProcessAndGetMVTTileStream(bbox, _targetCoordSys, _clippingBufferRatio);
        }

        private DRect GetBBoxForXYZ(int level, int col, int row)
        {
            // Each level halves tile width and height. For bounds x 0..100, y 0..100 at level 1,
            // resXY is 2 and tiles are 50 units. Col 1, row 0 then gives x 50..100, y 50..100,
            // because rows count down from the top edge y2.
            int resXY = (int)Math.Pow(2, level);
            double tileLength = _tileBounds.Width() / resXY;
            double tileHeight = _tileBounds.Height() / resXY;

            DRect bbox = new DRect();
            bbox.x1 = _tileBounds.x1 + col * tileLength;
            bbox.x2 = bbox.x1 + tileLength;
            bbox.y2 = _tileBounds.y2 - row * tileHeight;
            bbox.y1 = bbox.y2 - tileHeight;
            return bbox;
        }

        private MultiResultSetFeatureCollection FeaturesWithinBBox(TeltaTro.Geometry.DRect bbox)
        {
            var rectangle = new TeltaTro.Geometry.Rectangle(_targetCoordSys, bbox);
            // A feature matches if its geometry intersects the box or it lies partly inside it;
            // the two filters are joined with OR.
            var filters = new IQueryFilter[2];
            filters[0] = new IntersectFilter(rectangle, IntersectType.Geometry);
            filters[1] = new ContainsFilter(rectangle, ContainsType.Partial);
            SearchInfo info = new SearchInfo(new QueryDefinition(new LogicalFilter(LogicalOperation.Or, filters)));
            MultiResultSetFeatureCollection mrsfc = new MultiResultSetFeatureCollection();

            // Searches every table in the session catalog and keeps one result set per table.
            foreach (Table table in Session.Current.Catalog)
            {
                IResultSetFeatureCollection fc = Session.Current.Catalog.Search(table, info);
                mrsfc.Add(fc);
            }
            return mrsfc;
        }

        public byte[] GetTile(int level, int col, int row)
        {
            var result = new byte[1];

            if (_cacheEnabled)
            {  
                var tilePath = TileCache.GetTilePath(level, row, col, _cacheDir, _extension);
                result = TileCache.GetTileStream(tilePath);
                // GetTileStream swallows errors, so a null here means the file is missing or
                // unreadable; only then is the tile generated.
                if (result == null && !string.IsNullOrEmpty(tilePath)) // not in cache
                {
                    result = GenerateSingleTile(level, col, row);
                    // Tables are closed right after encoding, before the save is attempted.
                    if (_closeTablesAfterTile)
                        Session.Current.Catalog.CloseAll();
                    try
                    {
                        if (result != null)
                            TileCache.SaveTile(result, tilePath, level, _cacheDir);
                    }
                    catch (Exception)
                    {
                        // If saving throws, any file at the path is removed, so later calls
                        // regenerate the tile rather than read that file.
                        if(File.Exists(tilePath))
                            File.Delete(tilePath);
                    }
                }
            }
            else
            {
                result = GenerateSingleTile(level, col, row);
                if (_closeTablesAfterTile)
                    Session.Current.Catalog.CloseAll();
            }

            return result;
        }

        /// <summary>
        /// Deletes tiles on file system for given zoom level
        /// </summary>
        /// <param name="level">Zoom level</param>
        public void ClearCache(int level)
        {
            TileCache.ClearCache(level, _cacheDir, _extension);
        }

        /// <summary>
        /// Deletes tiles on file system for given zoom level and bounds
        /// </summary>
        /// <param name="level">Zoom level</param>
        /// <param name="minRow">Minimum row for analyzed area</param>
        /// <param name="minCol">Minimum column for analyzed area</param>
        /// <param name="maxRow">Maximum row for analyzed area</param>
        /// <param name="maxCol">Maximum column for analyzed area</param>
        public void ClearCache(int level, int minRow, int minCol, int maxRow, int maxCol)
        {
            TileCache.ClearCache(level, minRow, minCol, maxRow, maxCol, _cacheDir, _extension);
        }
    }
}
