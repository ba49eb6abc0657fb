/*
 * Exports a table's features to a GeoJSON file. ExportToGeoJsonFile checks the table type, the
 * path, its extension and the overwrite flag, then hands the table to
 * MxtToGeoJsonFeatureCollection. That method builds a target coordinate system bounded to
 * -180..180 by -90..90. It turns each feature's non-null attributes into a property dictionary and
 * reprojects its geometry into that system before MxtToGeoJsonGeometry converts it.
 * MxtToGeoJsonGeometry maps each geometry type to a GeoJSON type, recursing for shapes it first
 * turns into polygons or curves, and MxtPointToJsonPosition rounds every vertex. The finished
 * collection is serialized with Json.NET and written in a single call.
 */
#region using directives

using System;
using System.IO;
using System.Collections.Generic;

using TeltaTro.Engine;
using TeltaTro.Geometry;

using GeoJSON.Net;
using GeoJSON.Net.Geometry;
using GeoJSON.Net.Feature;
using Newtonsoft.Json;
using TeltaTro.Data.Common;

#endregion

namespace TeltaTro.Data
{
    /// <summary>
    /// Class for exporting a Table to GeoJSON.
    /// TableInfo.TableType needs to be one of the following.
    /// Table, View, Query or Label
    /// </summary>
    public sealed class TableExportFactory
    {
        /// <summary>
        /// The private constructor blocks instantiation, so the class is used only through its
        /// static export method.
        /// </summary>
        private TableExportFactory()
        {
        }

        #region Public static methods

        #region JSON Export

        /// <summary>
        /// Write the content of the table as JSON/GJSON into a file.
        /// </summary>
        /// <param name="table">TableInfo.TableType needs to be one of the following.
        /// Table, View, Query or Label</param>
        /// <param name="geoJsonFilePath">The file name that is going to be together with folder path</param>
        /// <param name="bOverWrite">If the file already exist, whether to overwrite it or not.</param>
        public static void ExportToGeoJsonFile(Table table, string geoJsonFilePath, Boolean bOverWrite = true)
        {
            // Raster, tile server, grid and WMS tables are rejected before any path checks,
            // because they have no vector features to export.
            switch (table.TableInfo.TableType)
            {
                case TableType.Raster:
                case TableType.TileServer:
                case TableType.Grid:
                case TableType.Wms:
                    throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.WriteGeoJsonType"));
                default:
                    break;
            }

            if ((null == geoJsonFilePath) || geoJsonFilePath.Length == 0)
                throw new ArgumentException(
                                    string.Format(Session.Current.Resources.GetString("ArgumentNullException"),
                                                  geoJsonFilePath));

            // Path.GetExtension returns an empty string for a path with no extension, so such a
            // path fails the check below. Lower-casing lets ".GeoJSON" or ".JSON" pass.
            string fileExtension = Path.GetExtension(geoJsonFilePath);
            if (!fileExtension.ToLower().Equals(".json") && !fileExtension.ToLower().Equals(".geojson"))
                throw new ArgumentException(
                            string.Format(Session.Current.Resources.GetString("TeltaTro.Data.InvalidGeoJsonExtension"),
                                          geoJsonFilePath));

            // With bOverWrite false, an existing file stops the export; with the default true,
            // File.WriteAllText replaces the file.
            if (!bOverWrite && File.Exists(geoJsonFilePath))
                throw new UnauthorizedAccessException(
                                    string.Format(Session.Current.Resources.GetString("TeltaTro.Data.FileExist"),
                                                  geoJsonFilePath));

            // The whole table is converted and serialized in memory before anything is written, so
            // a conversion error leaves any existing file untouched.
            string mxtJson = JsonConvert.SerializeObject(MxtToGeoJsonFeatureCollection(table));

            //write to file
            try
            {
                File.WriteAllText(geoJsonFilePath, mxtJson);
            }
            catch (Exception e)
            {
                // Any write failure, whatever its type, is rethrown as UnauthorizedAccessException
                // carrying the path and the original message.
                throw new UnauthorizedAccessException(
                    string.Format(Session.Current.Resources.GetString("TeltaTro.Data.JsonWriteFailed"),
                                  geoJsonFilePath, e.Message));
            }
        }

        #endregion JSON Export

        #endregion Public static methods
        #region TeltaTro type to GeoJSON data type mapping

        /// <summary>
        /// Builds the target coordinate system in two steps. It first creates it from a definition
        /// string, then recreates it from the same type, datum, units, parameters and affine
        /// transform with the bound rectangle replaced by -180,-90 to 180,90. That second system is
        /// used for every geometry and for the fallback bounding box.
        /// </summary>
        private static GeoJSON.Net.Feature.FeatureCollection MxtToGeoJsonFeatureCollection(IFeatureCollection fc)
        {
            #region Initialize Crs Info + GeoJson features List

            //According to https://tools.ietf.org/html/rfc7946#section-4
            //The coordinates MUST be in WGS84 CRS projection system

            //This is the teltatro definition of WGS84 CRS projection system
            CoordSys mxtGeoJsonCrs = Session.Current.CoordSysFactory.CreateCoordSys("teltatro:coordsys 1,104");

            //This will be the rect bound for X: -180 to 180 and Y: -90 to 90
            DRect boundRect = new DRect(-180.0f, -90.0f, 180.0f, 90.0f);

            //this is the coordsysparms of the WGS84 CRS projection system
            CoordSysParams cp = new CoordSysParams(mxtGeoJsonCrs.OriginLongitude,
                mxtGeoJsonCrs.OriginLatitude,
                mxtGeoJsonCrs.StandardParallelOne,
                mxtGeoJsonCrs.StandardParallelTwo,
                mxtGeoJsonCrs.Azimuth,
                mxtGeoJsonCrs.ScaleFactor,
                mxtGeoJsonCrs.FalseEasting,
                mxtGeoJsonCrs.FalseNorthing,
                mxtGeoJsonCrs.Range,
                mxtGeoJsonCrs.Bearing);

            //And finally this is the  WGS84 CRS projection system taking in the 
            //new rect bound because it's different from the teltatro definition
            mxtGeoJsonCrs = Session.Current.CoordSysFactory.CreateCoordSys(mxtGeoJsonCrs.Type,
                mxtGeoJsonCrs.Datum,
                mxtGeoJsonCrs.Units,
                cp,
                boundRect,
                mxtGeoJsonCrs.AffineTransform);

            List<GeoJSON.Net.Feature.Feature> geoJsonFeatList = new List<GeoJSON.Net.Feature.Feature>();

            #endregion
            // Each item in the collection is cast to Feature. Attributes are turned into
            // properties and the geometry attribute into the feature's geometry.
            foreach (Feature mxtFeature in fc)
            {
                IGeometryObject featureGeometry = null;
                Dictionary<string, object> attributesDict = new Dictionary<string, object>();
                foreach (IAttributeValue av in mxtFeature.Attributes)
                {
                    // Null attribute values are skipped, so they are absent from the GeoJSON
                    // properties rather than written as null.
                    if (av.IsNull) continue;

                    // The property name is the column alias. Because the dictionary uses Add, two
                    // attributes with the same alias would throw ArgumentException.
                    string attrName = ((Column)((TeltaTro.Data.Common.AttributeValue)av).Column).Alias;
                    object attrValue = null;

                    switch (av.DataType)
                    {
                        case MIDbType.DateTime:
                            attrValue = av.GetDateTime();
                            break;
                        case MIDbType.Date:
                            attrValue = av.GetDate();
                            break;
                        case MIDbType.Time:
                            attrValue = av.GetTime();
                            break;
                        case MIDbType.Boolean:
                            attrValue = av.GetBoolean();
                            break;
                        // Double and dBaseDecimal columns are both read as double.
                        case MIDbType.Double:
                        case MIDbType.dBaseDecimal:
                            attrValue = av.GetDouble();
                            break;
                        case MIDbType.SmallInt:
                            attrValue = av.GetShort();
                            break;
                        case MIDbType.Int:
                            attrValue = av.GetInt();
                            break;
                        // Int64 needs the extended interface cast, since the base attribute
                        // interface only offers up to GetInt.
                        case MIDbType.Int64:
                            // Int64 is read through GetInt64 so the full 64-bit value is kept.
                            attrValue = ((IAttributeValueExtended)av).GetInt64();
                            break;
                        case MIDbType.String:
                            attrValue = av.GetString();
                            break;
                        case MIDbType.FeatureGeometry:
                            // The geometry is copied into the export coordinate system before
                            // conversion. If a feature had several geometry attributes, the last
                            // one would win.
                            featureGeometry = MxtToGeoJsonGeometry
                                (
                                    av.GetFeatureGeometry().CopyFeatureGeometry(mxtGeoJsonCrs)
                                );
                            break;

                        // Unlisted types leave attrValue null, so the check below drops them from
                        // the properties.
                        default:
                            break;
                    }
                    if (null != attrValue)
                        attributesDict.Add(attrName, attrValue);
                }

                // A feature with no geometry attribute, or with an unmapped geometry type, is
                // still exported with a null geometry.
                GeoJSON.Net.Feature.Feature geoJsonFeat = new GeoJSON.Net.Feature.Feature(featureGeometry, attributesDict);
                geoJsonFeatList.Add(geoJsonFeat);
            }

            GeoJSON.Net.Feature.FeatureCollection geoJsonFc = new GeoJSON.Net.Feature.FeatureCollection(geoJsonFeatList);

            //see if the feature collection has a bounding box? if yes, use it
            if (null != fc.Envelope)
            {
                // When the collection has an envelope, it is reprojected into the export system
                // and its corners become the bbox array in x1, y1, x2, y2 order.
                DRect dr = fc.Envelope.CopyEnvelope(mxtGeoJsonCrs).Bounds;

                geoJsonFc.BoundingBoxes = new double[] { dr.x1, dr.y1, dr.x2, dr.y2 };
            }
            else //if no, then use the WGS84 CRS bounding box
            {
                // Without an envelope, the bbox falls back to the export system's bounds, which
                // were set to -180,-90 to 180,90 above.
                DRect dr = mxtGeoJsonCrs.Bounds;

                //assign the extracted bound to the top level feature collection
                geoJsonFc.BoundingBoxes = new double[] { dr.x1, dr.y1, dr.x2, dr.y2 };
            }

            return geoJsonFc;
        }

        /// <summary>
        /// Maps one geometry to its GeoJSON form and returns null for types not listed. Ellipse,
        /// rectangle, rounded rectangle and legacy arc are first turned into polygon or curve
        /// geometries, then passed back through this method.
        /// </summary>
        private static IGeometryObject MxtToGeoJsonGeometry(FeatureGeometry fg)
        {
            IGeometryObject geoJsonGeo = null;

            switch (fg.Type)
            {
                case GeometryType.Point:
                    geoJsonGeo = new GeoJSON.Net.Geometry.Point(MxtPointToJsonPosition((TeltaTro.Geometry.Point)fg));
                    break;
                case GeometryType.MultiPoint:
                    // Each multipoint vertex becomes its own GeoJSON Point inside a MultiPoint.
                    TeltaTro.Geometry.DPoint[] points = ((TeltaTro.Geometry.MultiPoint)fg).GetPoints();

                    List<GeoJSON.Net.Geometry.Point> pointArr = new List<GeoJSON.Net.Geometry.Point>(points.Length);

                    foreach (TeltaTro.Geometry.DPoint gjDPoint in points)
                    {
                        GeoJSON.Net.Geometry.Point multiPointGeo = new GeoJSON.Net.Geometry.Point(MxtPointToJsonPosition(gjDPoint));
                        pointArr.Add(multiPointGeo);
                    }
                    geoJsonGeo = new GeoJSON.Net.Geometry.MultiPoint(pointArr);
                    break;
                case GeometryType.MultiCurve:
                    //Multilinestring
                    List<GeoJSON.Net.Geometry.LineString> multilineStrings = new List<GeoJSON.Net.Geometry.LineString>();
                    // Each curve becomes one LineString. The segments are cast to LineString and
                    // their points are appended in order, so a curve of two segments yields one
                    // coordinate list that joins both.
                    foreach (Curve curve in (TeltaTro.Geometry.MultiCurve)fg)
                    {
                        var coords = new List<Position>();

                        foreach (CurveSegment curveSegment in curve)
                        {
                            foreach (DPoint dPoint in ((TeltaTro.Geometry.LineString)curveSegment)) coords.Add(MxtPointToJsonPosition(dPoint));
                        }

                        var lineString = new GeoJSON.Net.Geometry.LineString(coords);
                        multilineStrings.Add(lineString);
                    }
                    geoJsonGeo = new GeoJSON.Net.Geometry.MultiLineString(multilineStrings);
                    break;
                case GeometryType.Ellipse:
                    // The ellipse is turned into a multipolygon with the argument 30 and then
                    // converted by the MultiPolygon branch.
                    geoJsonGeo = MxtToGeoJsonGeometry(((TeltaTro.Geometry.Ellipse)fg).CreateMultiPolygon(30));
                    break;
                case GeometryType.RoundedRectangle:
                    geoJsonGeo = MxtToGeoJsonGeometry(((TeltaTro.Geometry.RoundedRectangle)fg).CreateMultiPolygon());
                    break;
                case GeometryType.Rectangle:
                    geoJsonGeo = MxtToGeoJsonGeometry(((TeltaTro.Geometry.Rectangle)fg).CreateMultiPolygon());
                    break;
                case GeometryType.MultiPolygon:
                    //Multipolygon
                    List<GeoJSON.Net.Geometry.Polygon> multiPolygon = new List<GeoJSON.Net.Geometry.Polygon>();

                    // Each polygon becomes a GeoJSON Polygon whose first line string is the
                    // exterior ring and whose later line strings are the interior rings.
                    foreach (TeltaTro.Geometry.Polygon singlePolygon in (TeltaTro.Geometry.MultiPolygon)fg)
                    {
                        var lineStrings = new List<GeoJSON.Net.Geometry.LineString> { };

                        //exterior ring
                        TeltaTro.Geometry.Ring exterior = singlePolygon.Exterior;
                        var tmpCoordinates = new List<Position>();
                        // The exterior ring's points are kept in their stored order; only interior
                        // rings are reoriented below.
                        foreach (CurveSegment segment in exterior)
                        {
                            foreach (DPoint dPoint in ((TeltaTro.Geometry.LineString)segment)) tmpCoordinates.Add(MxtPointToJsonPosition(dPoint));
                        }
                        lineStrings.Add(new GeoJSON.Net.Geometry.LineString(tmpCoordinates));

                        //inner rings
                        IRingEnumerator innerRingEnum = singlePolygon.GetInteriorEnumerator();
                        // Interior rings are read through the polygon's ring enumerator. Any ring
                        // that turns the same way as the exterior is reversed, so holes always run
                        // opposite to the outer ring.
                        while (innerRingEnum.MoveNext())
                        {
                            TeltaTro.Geometry.Ring innerRing = innerRingEnum.Current;
                            // The coordinate list is cleared and refilled for each interior ring.
                            tmpCoordinates.Clear();

                            foreach (CurveSegment segment in innerRing)
                            {
                                foreach (DPoint dPoint in ((TeltaTro.Geometry.LineString)segment)) tmpCoordinates.Add(MxtPointToJsonPosition(dPoint));
                            }

                            //Ref: http://gis.stackexchange.com/questions/13766/right-hand-rule-for-geojson-multipolygons
                            if (innerRing.IsClockwise == exterior.IsClockwise)
                                tmpCoordinates.Reverse();

                            lineStrings.Add(new GeoJSON.Net.Geometry.LineString(tmpCoordinates));
                        }

                        GeoJSON.Net.Geometry.Polygon polygon = new GeoJSON.Net.Geometry.Polygon(lineStrings);

                        multiPolygon.Add(polygon);
                    }

                    geoJsonGeo = new GeoJSON.Net.Geometry.MultiPolygon(multiPolygon);

                    break;
                case GeometryType.LegacyArc:
                    // The legacy arc is turned into a multicurve with the argument 30 and exported
                    // through the MultiCurve branch.
                    geoJsonGeo = MxtToGeoJsonGeometry(((TeltaTro.Geometry.LegacyArc)fg).CreateMultiCurve(30));
                    break;
                default:
                    break;
            }
            return geoJsonGeo;
        }

        private static Position MxtPointToJsonPosition(DPoint dp)
        {
            // Position takes latitude first, so y is passed before x. Each coordinate is rounded
            // to six decimals, for example 12.3456789 becomes 12.345679.
            return new Position(System.Math.Round(dp.y, 6), System.Math.Round(dp.x, 6));
        }

        private static Position MxtPointToJsonPosition(TeltaTro.Geometry.Point p)
        {
            return new Position(System.Math.Round(p.Y, 6), System.Math.Round(p.X, 6));
        }
        #endregion TeltaTro type to GeoJSON data type mapping
    }
}
