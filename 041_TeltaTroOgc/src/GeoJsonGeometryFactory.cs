/*
 * Converts geometry between the program's FeatureGeometry types and GeoJSON text, in both
 * directions. Reading parses the text with GeoJSON.Net's converter and dispatches on the GeoJSON
 * type. It builds geometries in the constructor's coordinate system, reusing one cached result
 * object per geometry kind and shared point and Z buffers. Writing transforms each geometry's
 * points into a target coordinate system and maps each shape onto a GeoJSON.Net object, first
 * turning rectangles, ellipses and arcs into polygons or curves, then serialises the result as
 * indented JSON. Reads return those cached objects, so a later read of the same kind on the same
 * instance rewrites a geometry returned earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Geometry;
using GeoJSON.Net;
using GeoJSON.Net.Converters;
using GeoJSON.Net.Geometry;
using LineString = GeoJSON.Net.Geometry.LineString;
using Newtonsoft.Json;
using TeltaTro.Ogc;

namespace TeltaTro.Ogc
{
    // Converter for features to and from feature geometry
    // This will be one off or transient instance per call.  
    // It is not designed for reuse
    internal class GeoJsonGeometryFactory
    {
        /// <summary>
        /// The coordinate system given here is stamped on every geometry built by the read path;
        /// coordinates read from GeoJSON are stored as they are, with no transform applied.
        /// </summary>
        internal GeoJsonGeometryFactory(CoordSys coordSys)
        {
            m_coordsys = coordSys;
        }

#region Public Methods
        /// <summary>
        /// Returns null for blank input, for text that fails to parse, for JSON that is not a
        /// GeoJSON object, and for GeoJSON types the dispatcher does not handle, such as a feature
        /// collection; any exception thrown while reading is swallowed.
        /// </summary>
        public FeatureGeometry ConvertToFeatureGeometry(string geoJsonGeometry)
        {
            FeatureGeometry featureGeom = null;

            if (!string.IsNullOrWhiteSpace(geoJsonGeometry))
            {
                try
                {
                    using (System.IO.TextReader txtReader = new System.IO.StringReader(geoJsonGeometry))
                    {
                        using (JsonReader jsReader = new JsonTextReader(txtReader))
                        {
                            // A fresh JsonTextReader sits before the first token, so this Read
                            // moves it onto the opening token that the converter's ReadJson starts
                            // from.
                            jsReader.Read();
                            // The converter is called directly with null object type, existing
                            // value and serializer, and the result is kept only if it is a GeoJSON
                            // object.
                            IGeoJSONObject geoJsonObject = m_geoJsonConverter.ReadJson(jsReader, null, null, null) as IGeoJSONObject;

                            if (geoJsonObject != null)
                                featureGeom = FeatureGeometryFromGeoJsonGeometry(geoJsonObject);
                        }
                    }
                }
                catch
                {
                    // if reading/deserialising fails, the result stays null
                }               
            }

            return featureGeom;
        }

        /// <summary>
        /// Returns null if the geometry is null, if its type has no mapping, or if any step throws;
        /// the geometry's own coordinate system is the source of the point transform and toCoordSys
        /// is its target.
        /// </summary>
        public string ConvertFromFeatureGeometry(FeatureGeometry featureGeometry, CoordSys toCoordSys)
        {
            string geoJsonGeometry = null;
            if (featureGeometry != null)
            {
                try
                {
                    // The transform is built with the target first and the geometry's system
                    // second, matching the CoordSys2ToCoordSys1 calls below that move geometry
                    // points into the target system.
                    var coorSysTransform = new CoordinateTransform(toCoordSys, featureGeometry.CoordSys);
                    if (coorSysTransform != null)
                    {
                        var ioGeojson = FeatureGeometryToGeoJsonGeometry(featureGeometry, coorSysTransform);
                        if (ioGeojson != null)
                            geoJsonGeometry = JsonConvert.SerializeObject(ioGeojson, Formatting.Indented);
                    }
                }
                catch
                {
                    geoJsonGeometry = null;
                }
            }

            return geoJsonGeometry;
        }

        #endregion


        /// <summary>
        /// Dispatches on the geometry's Type, and types without a case leave the result null. Each
        /// shape-specific helper also returns null when the object is not the class its type
        /// suggests.
        /// </summary>
        private IGeoJSONObject FeatureGeometryToGeoJsonGeometry(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            IGeoJSONObject geoJsonObj  = null;
            switch (featureGeom.Type)
            {
                case GeometryType.Point:
                    geoJsonObj = FeatureGeometryToGeoJsonPoint(featureGeom, coorSysTransform);
                    break;
                case GeometryType.MultiPoint:
                    geoJsonObj = FeatureGeometryToGeoJsonMultiPoint(featureGeom, coorSysTransform);
                    break;
                case GeometryType.MultiCurve:
                    geoJsonObj = FeatureGeometryToGeoJsonMultiLineString(featureGeom, coorSysTransform);
                    break;
                case GeometryType.MultiPolygon:
                // GridSurface shares the polygon path, which only produces output when the object
                // is a MultiPolygon; otherwise the cast there fails and null comes back.
                case GeometryType.GridSurface:
                    geoJsonObj = FeatureGeometryToGeoJsonPolygon(featureGeom, coorSysTransform);
                    break;
                case GeometryType.FeatureGeometryCollection:
                    geoJsonObj = FeatureGeometryToGeoJsonGeometryCollection(featureGeom, coorSysTransform);
                    break;
                // Rectangles, rounded rectangles and ellipses have no GeoJSON form, so each is
                // first turned into a MultiPolygon and then written as a Polygon or MultiPolygon.
                case GeometryType.Rectangle:
                    {
                        Rectangle rec = featureGeom as Rectangle;
                        if (rec != null)
                            geoJsonObj = FeatureGeometryToGeoJsonPolygon(rec.CreateMultiPolygon(), coorSysTransform);
                    }
                    break;
                case GeometryType.RoundedRectangle:
                    {
                        RoundedRectangle rec = featureGeom as RoundedRectangle;
                        if (rec != null)
                            geoJsonObj = FeatureGeometryToGeoJsonPolygon(rec.CreateMultiPolygon(), coorSysTransform);
                    }
                    break;
                case GeometryType.Ellipse:
                    {
                        Ellipse ell = featureGeom as Ellipse;
                        if (ell != null)
                            geoJsonObj = FeatureGeometryToGeoJsonPolygon(ell.CreateMultiPolygon(100), coorSysTransform);
                    }
                    break;
                // A legacy arc becomes a MultiCurve and goes back through this dispatcher, which
                // sends it to the MultiCurve case, so it comes out as a MultiLineString.
                case GeometryType.ArcLegacy:
                    {
                        LegacyArc arc = featureGeom as LegacyArc;
                        if (arc != null)
                            geoJsonObj = FeatureGeometryToGeoJsonGeometry(arc.CreateMultiCurve(100), coorSysTransform);
                    }
                    break;
            }
            return geoJsonObj;
        }

        /// <summary>
        /// Children whose conversion returns null or is not a geometry object are dropped. For
        /// example, a collection of three where one member has an unmapped type yields a
        /// GeometryCollection of two, and an empty source gives an empty collection.
        /// </summary>
        private IGeoJSONObject FeatureGeometryToGeoJsonGeometryCollection(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            IGeoJSONObject geoJsonObj = null;
            FeatureGeometryCollection fgc = featureGeom as FeatureGeometryCollection;
            if (fgc != null)
            {
                List<IGeometryObject> lst = new List<IGeometryObject>();

                foreach (FeatureGeometry g in fgc)
                {
                    //Call FeatureGeometryToGeoJsonGeometry for each feature in Geometry Collection
                    IGeometryObject go = FeatureGeometryToGeoJsonGeometry(g, coorSysTransform) as IGeometryObject;
                    if (go != null)
                        lst.Add(go);
                }
                geoJsonObj = new GeometryCollection(lst);
            }
            return geoJsonObj;
        }


        private IGeoJSONObject FeatureGeometryToGeoJsonPoint(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            IGeoJSONObject geoJsonObj = null;

            TeltaTro.Geometry.Point pntFeaGeom = featureGeom as TeltaTro.Geometry.Point;
            if (pntFeaGeom != null)
            {
                // Only the centroid is written, after it is transformed into the target system.
                DPoint DPoint = coorSysTransform.CoordSys2ToCoordSys1(pntFeaGeom.Centroid);
                double y = DPoint.y;
                double x = DPoint.x;

                double? z = null;
                if (pntFeaGeom.Is3D)
                    z = pntFeaGeom.Z;

                // GeoJSON.Net's Position takes latitude first, so y goes in as latitude and x as
                // longitude; z stays null unless the point is 3D, which leaves the position
                // two-dimensional.
                geoJsonObj = new GeoJSON.Net.Geometry.Point(new Position(y, x, z));
            }

            return geoJsonObj;
        }

        private IGeoJSONObject FeatureGeometryToGeoJsonMultiPoint(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            TeltaTro.Geometry.MultiPoint mpointFeaGeom;
            IGeoJSONObject geoJsonObj = null;

            mpointFeaGeom = featureGeom as TeltaTro.Geometry.MultiPoint;
            if (mpointFeaGeom != null)
            {
                var pointList = mpointFeaGeom.GetPoints();

                // The transform rewrites the points of this list in place, so the Select below
                // reads coordinates that are already transformed.
                coorSysTransform.CoordSys2ToCoordSys1(pointList);

                // The lambda advances this counter for each projected point to fetch the matching
                // Z; it only stays in step if the projection is enumerated once, in order.
                var index = -1;

                geoJsonObj = new GeoJSON.Net.Geometry.MultiPoint(pointList.Select(point =>
                {
                    double? z = null;
                    if (mpointFeaGeom.Is3D)
                    {
                        try
                        {
                            // If reading a Z value throws, that point is written without altitude
                            // while the other points keep theirs.
                            z = mpointFeaGeom.GetZValue(++index);
                        }
                        catch
                        {
                            //pass null value to z coordinate
                        }
                    }
                    return new GeoJSON.Net.Geometry.Point(new Position(point.y, point.x, z));
                }));
            }
            return geoJsonObj;
        }

        private IGeoJSONObject FeatureGeometryToGeoJsonPolygon(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            IGeoJSONObject geoJsonObj  = null;
            TeltaTro.Geometry.MultiPolygon fgPolygons = featureGeom as TeltaTro.Geometry.MultiPolygon;
            if (fgPolygons !=null)
            {
                // A single polygon becomes a GeoJSON Polygon; any other count, zero included,
                // becomes a MultiPolygon, so an empty source yields an empty MultiPolygon. For
                // example, two polygons with one hole each give a MultiPolygon of two Polygons,
                // each holding two rings.
                if (fgPolygons.PolygonCount == 1)
                {
                    List<LineString> polygonCoordinates = new List<LineString>();

                    //Add the external ring/polygon
                    polygonCoordinates.Add(RingToLineString(fgPolygons[0].Exterior, coorSysTransform,fgPolygons.Is3D));

                    //Add internal rings
                    for (int iInterior = 0; iInterior < fgPolygons[0].InteriorCount; iInterior++)
                        polygonCoordinates.Add(RingToLineString(fgPolygons[0].Interior(iInterior), coorSysTransform, fgPolygons.Is3D));

                    // The exterior ring has to be first in the list, because GeoJSON reads the
                    // first ring as the outer boundary and every later ring as a hole.
                    geoJsonObj = new GeoJSON.Net.Geometry.Polygon(polygonCoordinates);
                }
                else
                {
                    List<GeoJSON.Net.Geometry.Polygon> dotnetGeoJSonPolygonCollection = new List<GeoJSON.Net.Geometry.Polygon>();
                    // Each polygon gets its own ring list, built the same way as the
                    // single-polygon case, with Z sampling decided by the collection-wide Is3D
                    // flag.
                    IPolygonEnumerator polygonEnum = fgPolygons.GetEnumerator();
                    while (polygonEnum.MoveNext())
                    {
                        TeltaTro.Geometry.Polygon fgPolygon = polygonEnum.Current;
                        List<LineString> polygonCoordinates = new List<LineString>();

                        //Add the external ring/polygon
                        polygonCoordinates.Add(RingToLineString(fgPolygon.Exterior, coorSysTransform, fgPolygons.Is3D));

                        //Add internal rings
                        for (int iInterior = 0; iInterior < fgPolygon.InteriorCount; iInterior++)
                            polygonCoordinates.Add(RingToLineString(fgPolygon.Interior(iInterior), coorSysTransform, fgPolygons.Is3D));

                        dotnetGeoJSonPolygonCollection.Add(new GeoJSON.Net.Geometry.Polygon(polygonCoordinates));
                    }
                    //New structure, main Multipolygon is an object containing all Individual<I> polygon objects
                    geoJsonObj = new GeoJSON.Net.Geometry.MultiPolygon(dotnetGeoJSonPolygonCollection);
                }
            }

            return geoJsonObj;
        }

        private IGeoJSONObject FeatureGeometryToGeoJsonMultiLineString(FeatureGeometry featureGeom, CoordinateTransform coorSysTransform)
        {
            TeltaTro.Geometry.MultiCurve fgLines;
            IGeoJSONObject geojson = null;

            fgLines = featureGeom as TeltaTro.Geometry.MultiCurve;
            if (fgLines != null)
            {
                List<LineString> geoJsonLines = new List<LineString>();

                // Each curve becomes one LineString, in enumeration order; an empty MultiCurve
                // gives an empty MultiLineString.
                ICurveEnumerator curveEnum = fgLines.GetEnumerator();
                while (curveEnum.MoveNext())
                {
                    TeltaTro.Geometry.Curve fgLine = curveEnum.Current;
                    geoJsonLines.Add(CurveToLineString(fgLine, coorSysTransform, fgLines.Is3D));
                }

                geojson = new MultiLineString(geoJsonLines);
            }

            return geojson;
        }

        /// <summary>
        /// Samples the ring's points and, when 3D, its Z values, then hands both to the shared
        /// position builder, which transforms the sampled points in place.
        /// </summary>
        private LineString RingToLineString(Ring ring, CoordinateTransform transform, bool is3d)
        {
            double[] zCurve;

            if (is3d)
                zCurve = ring.SampleZValues();
            else
                zCurve = null;

            var sampledPoints = ring.SamplePoints();
            return new LineString(DPointsToTransformedIPositions (sampledPoints, zCurve, transform, is3d));
        }

        /// <summary>
        /// Works like RingToLineString, but for one curve of a MultiCurve.
        /// </summary>
        private LineString CurveToLineString(Curve curve, CoordinateTransform transform, bool is3d)
        {
            double[] zCurve;

            if (is3d)
                zCurve = curve.SampleZValues();
            else
                zCurve = null;


            var fgpoints = curve.SamplePoints();
            return new LineString(DPointsToTransformedIPositions(fgpoints, zCurve, transform, is3d));
        }


        /// <summary>
        /// Transforms the points in place into the target system and pairs each with its Z value
        /// when one is available. For example, five points with five Z values give five 3D
        /// positions, while five points with four Z values drop all five to 2D rather than pairing
        /// them wrongly.
        /// </summary>
        private IEnumerable<IPosition> DPointsToTransformedIPositions(DPoint[] dPoints, double[] zValues, CoordinateTransform transform, bool is3d)
        {
            // When is3d is set, zValues must be non-null here; the length check turns the output
            // 2D when the counts differ.
            if (is3d)
                is3d = zValues.Length == dPoints.Length;

            //Transform this Coords' coordinate system to Wgs84 coordinate system
            transform.CoordSys2ToCoordSys1(dPoints);

            var index = -1;

            // ToList runs the projection at once, so the captured index walks the Z array exactly
            // once; a lazily enumerated result could be read a second time with the index already
            // past the end.
            return dPoints.Select(point =>
                {
                    double? z = null;  // z is null by default.
                    if (is3d)
                    {
                        z = zValues[++index];
                    }

                    return new GeoJSON.Net.Geometry.Position(point.y, point.x, z);
                }).ToList();
        }

        /// <summary>
        /// Maps a parsed GeoJSON object to a FeatureGeometry by its type. A Feature is unwrapped
        /// and its geometry dispatched recursively, and any other type returns null.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonGeometry(IGeoJSONObject geoGeom)
        {
            if (geoGeom == null)
                return null;

            switch(geoGeom.Type)
            {
                case GeoJSONObjectType.Point:
                    return FeatureGeometryFromGeoJsonPoint(geoGeom);
                case GeoJSONObjectType.MultiPoint:
                    return FeatureGeometryFromGeoJsonMultiPoint(geoGeom);
                case GeoJSONObjectType.LineString:
                    return FeatureGeometryFromGeoJsonLineString(geoGeom);
                case GeoJSONObjectType.MultiLineString:
                    return FeatureGeometryFromGeoJsonMultiLineString(geoGeom);
                case GeoJSONObjectType.Polygon:
                    return FeatureGeometryFromGeoJsonPolygon(geoGeom);
                case GeoJSONObjectType.MultiPolygon:
                    return FeatureGeometryFromGeoJsonMultiPolygon(geoGeom);
                case GeoJSONObjectType.GeometryCollection:
                    return FeatureGeometryFromGeoJsonGeometryCollection(geoGeom);
                case GeoJSONObjectType.Feature:
                    GeoJSON.Net.Feature.Feature ft = geoGeom as GeoJSON.Net.Feature.Feature;
                    if (ft!=null)
                        return FeatureGeometryFromGeoJsonGeometry(ft.Geometry as IGeoJSONObject);
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reuses the cached point: the first call creates it and later calls overwrite X and Y
        /// through its editor, so a point returned earlier changes too. Longitude goes to X and
        /// latitude to Y.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonPoint(IGeoJSONObject geoJsonObject)
        {
            IPointEdit pointEdit = null;

            if (geoJsonObject is GeoJSON.Net.Geometry.Point)
            {
                var point = ((GeoJSON.Net.Geometry.Point)geoJsonObject).Coordinates;

                if (point != null)
                {
                    if (m_TransientPoint == null)
                    {
                        
                        m_TransientPoint = new Geometry.Point(m_coordsys, point.Longitude, point.Latitude);
                        pointEdit = m_TransientPoint.GetPointEditor();
                        
                    }
                    else
                    {
                        pointEdit = m_TransientPoint.GetPointEditor();
                        pointEdit.X = point.Longitude;
                        pointEdit.Y = point.Latitude;
                        
                    }

                    // M and Z are reset to NaN before altitude is applied, so a reused point does
                    // not keep the Z of a previous read when the new position has none.
                    pointEdit.M = double.NaN;
                    pointEdit.Z = double.NaN;
                    if (point.Altitude != null)
                        pointEdit.Z = point.Altitude.Value;
                }
                m_TransientPoint.EditingComplete();
            }
            return m_TransientPoint;
        }

        /// <summary>
        /// Point coordinates are copied into the shared buffers. The count argument tells the
        /// MultiPoint how many leading entries to use, since the buffer can be longer, and Z values
        /// are passed only when every point had an altitude.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonMultiPoint(IGeoJSONObject geoJsonObject)
        {
            if (geoJsonObject is GeoJSON.Net.Geometry.MultiPoint)
            {
                GeoJSON.Net.Geometry.MultiPoint MPoint = geoJsonObject as GeoJSON.Net.Geometry.MultiPoint;
                if (MPoint != null)
                {
                    bool hasZ = false;
                    // Example: after an earlier 150-point read the buffer holds 150 entries; a
                    // 3-point read then fills the first three and passes Count 3, so the older
                    // tail is not used.
                    TeltaTro.Geometry.DPoint[] nodes = ToNodeData(MPoint.Coordinates, out hasZ);
                    if (m_TransientMultiPoint == null)
                        m_TransientMultiPoint = new TeltaTro.Geometry.MultiPoint(m_coordsys, nodes, hasZ ? m_zpoints : null, null, MPoint.Coordinates.Count);
                    else
                    {
                        m_TransientMultiPoint.GetMultiPointEditor().ReplaceAll(nodes, hasZ ? m_zpoints : null, null, MPoint.Coordinates.Count);
                        m_TransientMultiPoint.EditingComplete();
                    }
                }
            }
            return m_TransientMultiPoint;
        }

        /// <summary>
        /// A single LineString is stored as a MultiCurve holding one curve. It shares the cached
        /// MultiCurve with the MultiLineString path, so either kind of read rewrites the other's
        /// result.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonLineString(IGeoJSONObject geoJsonObject)
        {
            if (geoJsonObject is GeoJSON.Net.Geometry.LineString)
            {
                var lineString = geoJsonObject as GeoJSON.Net.Geometry.LineString;
                if (lineString != null)
                {
                    bool hasZ = false;
                    var nodes = ToNodeData(lineString.Coordinates, out hasZ);
                    if (m_TransientMultiCurve == null)
                        m_TransientMultiCurve = new Geometry.MultiCurve(m_coordsys, CurveSegmentType.Undefined, nodes, hasZ ? m_zpoints : null, null, lineString.Coordinates.Count);
                    else
                    {
                        var MultiCurveEdit = m_TransientMultiCurve.GetMultiCurveEditor();
                        // Clearing first drops the curves of any previous read, so the result
                        // holds only this line.
                        MultiCurveEdit.Clear();
                        //Support only one curve for WFS
                        MultiCurveEdit.AddCurve(CurveSegmentType.Undefined, nodes, hasZ ? m_zpoints : null, null, lineString.Coordinates.Count);
                        m_TransientMultiCurve.EditingComplete();
                    }
                }
            }
            return m_TransientMultiCurve;
        }

        /// <summary>
        /// Each LineString becomes one curve, in order, in the cached MultiCurve, which is cleared
        /// first when reused. The shared buffers are refilled for every line, and each call passes
        /// that line's own Count.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonMultiLineString(IGeoJSONObject geoJsonObject)
        {
            GeoJSON.Net.Geometry.MultiLineString multiLineString = geoJsonObject as GeoJSON.Net.Geometry.MultiLineString;
            if (multiLineString != null)
            {
                IMultiCurveEdit multiCurveEdit = null;
                if (m_TransientMultiCurve == null)
                {
                    m_TransientMultiCurve = new TeltaTro.Geometry.MultiCurve(m_coordsys);
                    multiCurveEdit = m_TransientMultiCurve.GetMultiCurveEditor();
                }
                else
                {
                    multiCurveEdit = m_TransientMultiCurve.GetMultiCurveEditor();
                    multiCurveEdit.Clear();
                }

                foreach (LineString lineString in multiLineString.Coordinates)
                {
                    bool hasZ = false;
                    DPoint[] dPoints = ToNodeData(lineString.Coordinates, out hasZ);
                    multiCurveEdit.AddCurve(CurveSegmentType.Undefined, dPoints, hasZ ? m_zpoints : null, null, lineString.Coordinates.Count);
                }

                m_TransientMultiCurve.EditingComplete();
            }

            return m_TransientMultiCurve;
        }

        /// <summary>
        /// Builds a MultiPolygon of exactly one polygon; Polygon and MultiPolygon reads share the
        /// same cached object, which is cleared first when reused.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonPolygon(IGeoJSONObject geoJsonObject)
        {
            GeoJSON.Net.Geometry.Polygon geoJsonPolygon = geoJsonObject as GeoJSON.Net.Geometry.Polygon;
            if (geoJsonPolygon != null)
            {
                IMultiPolygonEdit multiPolygonEdit = null;
                if (m_TransientMultiPolygon == null)
                {
                    m_TransientMultiPolygon = new TeltaTro.Geometry.MultiPolygon(m_coordsys);
                    multiPolygonEdit = m_TransientMultiPolygon.GetMultiPolygonEditor();
                }
                else
                {
                    multiPolygonEdit = m_TransientMultiPolygon.GetMultiPolygonEditor();
                    multiPolygonEdit.Clear();
                }

                multiPolygonEdit.AddPolygon(ToFetureGeometryPolygon(geoJsonPolygon));

                m_TransientMultiPolygon.EditingComplete(true);
            }
            return m_TransientMultiPolygon;
        }

        /// <summary>
        /// Each GeoJSON polygon becomes one polygon, in order; an empty MultiPolygon input gives an
        /// empty result.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonMultiPolygon(IGeoJSONObject geoJsonObject)
        {
            GeoJSON.Net.Geometry.MultiPolygon multiPolygon = geoJsonObject as GeoJSON.Net.Geometry.MultiPolygon;
            if (multiPolygon != null)
            {
                IMultiPolygonEdit multiPolygonEdit = null;
                if (m_TransientMultiPolygon == null)
                {
                    m_TransientMultiPolygon = new TeltaTro.Geometry.MultiPolygon(m_coordsys);
                    multiPolygonEdit = m_TransientMultiPolygon.GetMultiPolygonEditor();
                }
                else
                {
                    multiPolygonEdit = m_TransientMultiPolygon.GetMultiPolygonEditor();
                    multiPolygonEdit.Clear();
                }

                foreach (GeoJSON.Net.Geometry.Polygon geoJsonPolygon in multiPolygon.Coordinates)
                {
                    multiPolygonEdit.AddPolygon(ToFetureGeometryPolygon(geoJsonPolygon));

                }
                m_TransientMultiPolygon.EditingComplete(true);
            }
            return m_TransientMultiPolygon;
        }

        /// <summary>
        /// Rebuilds the cached collection from each member geometry, and members that map to null,
        /// such as unsupported types, are skipped.
        /// </summary>
        private FeatureGeometry FeatureGeometryFromGeoJsonGeometryCollection(IGeoJSONObject geoJsonObject)
        {
            GeoJSON.Net.Geometry.GeometryCollection geoJsonPolygonCollection = geoJsonObject as GeoJSON.Net.Geometry.GeometryCollection;
            if (geoJsonPolygonCollection != null)
            {
                IFeatureGeometryCollectionEdit featureGeometryCollectionEdit = null;
                if (m_TransientFeatureGeometryCollection == null)
                {
                    m_TransientFeatureGeometryCollection = new FeatureGeometryCollection(m_coordsys, new FeatureGeometry[0]);
                    featureGeometryCollectionEdit = m_TransientFeatureGeometryCollection.GetFeatureGeometryCollectionEditor();
                }
                else
                {
                    featureGeometryCollectionEdit = m_TransientFeatureGeometryCollection.GetFeatureGeometryCollectionEditor();
                    // Removing from the last index down keeps the remaining indices valid; going
                    // upward would shift items left and skip every second one.
                    for (int i = featureGeometryCollectionEdit.FeatureGeometryCount; i > 0; i--)
                        featureGeometryCollectionEdit.Remove(i - 1);
                }


                foreach (GeoJSON.Net.Geometry.IGeometryObject singlePolygon in geoJsonPolygonCollection.Geometries)
                {
                    //Call FeatureGeometryFromGeoJsonGeometry for each feature in Geometry Collection
                    FeatureGeometry featureGeom = new GeoJsonGeometryFactory(m_coordsys).FeatureGeometryFromGeoJsonGeometry(singlePolygon as IGeoJSONObject);
                    if (featureGeom != null)
                        featureGeometryCollectionEdit.Add(featureGeom);
                }
                m_TransientFeatureGeometryCollection.EditingComplete();
            }
            return m_TransientFeatureGeometryCollection;
        }

        /// <summary>
        /// The first ring becomes the exterior and each later ring an interior, in order; for
        /// example, three rings give an exterior and an interior array of two. Each ring gets
        /// freshly allocated point and Z arrays rather than the shared buffers.
        /// </summary>
        private TeltaTro.Geometry.Polygon ToFetureGeometryPolygon(GeoJSON.Net.Geometry.Polygon polygon)
        {
            Ring exterior = null;
            Ring[] interior = null;
            TeltaTro.Geometry.Polygon fgPolygon = null;

            // The interior array exists only when there is more than one ring, and that decides
            // which Polygon constructor is used below.
            if (polygon.Coordinates.Count > 1)
                interior = new Ring[polygon.Coordinates.Count - 1];

            int lineString = 0;
            foreach (LineString ls in polygon.Coordinates)
            {
                DPoint[] points = null;
                double[] zpoints = null;
                ToNodeDataEx(ls.Coordinates, out points, out zpoints);
                if (lineString == 0)
                    exterior = new Ring(m_coordsys, CurveSegmentType.Undefined, points, zpoints, null);
                else
                    interior.SetValue(new Ring(m_coordsys, CurveSegmentType.Undefined, points, zpoints, null), lineString - 1);
                lineString++;
            }

            if (interior != null)
                fgPolygon = new TeltaTro.Geometry.Polygon(m_coordsys, exterior, interior);
            else
                fgPolygon = new TeltaTro.Geometry.Polygon(m_coordsys, exterior);
            return fgPolygon;
        }


        /// <summary>
        /// Fills the shared buffers from a collection of GeoJSON points and returns the point
        /// buffer itself, which may be longer than the collection, so callers pass the collection
        /// count with it. hasZ ends true only when every non-null position has an altitude; a
        /// single missing altitude makes it false for the whole set.
        /// </summary>
        private TeltaTro.Geometry.DPoint[] ToNodeData(ICollection<GeoJSON.Net.Geometry.Point> geoJsonPointCollection, out bool hasZ)
        {
            Reset(geoJsonPointCollection.Count);
            hasZ = true;
            int i = 0;
            foreach (GeoJSON.Net.Geometry.Point geoJsonPoint in geoJsonPointCollection)
            {
                GeoJSON.Net.Geometry.IPosition pos = geoJsonPoint.Coordinates;
                if (pos != null)
                {
                    m_dpoints[i].x = pos.Longitude;  //Omiting to change these values as these are real world coordinates and so will use different coord sys which aaded to CoordinateTransform when calculating Feature geometry  
                    m_dpoints[i].y = pos.Latitude;
                    if (pos.Altitude.HasValue)
                    {
                        m_zpoints[i] = pos.Altitude.Value;
                        hasZ = hasZ && true;
                    }
                    else
                        hasZ = false;
                }
                // The index advances even for null positions, so their slots keep whatever an
                // earlier read left there.
                i++;
            }
            return m_dpoints;
        }

        /// <summary>
        /// Works like the point overload but reads positions directly; the line string paths use
        /// it.
        /// </summary>
        private TeltaTro.Geometry.DPoint[] ToNodeData(ICollection<GeoJSON.Net.Geometry.IPosition> geoJsonPoints, out bool hasZ)
        {
            Reset(geoJsonPoints.Count);
            hasZ = true;
            int i = 0;
            foreach (GeoJSON.Net.Geometry.IPosition pos in geoJsonPoints)
            {
                if (pos != null)
                {
                    m_dpoints[i].x = pos.Longitude;  //Omiting to change these values as these are real world coordinates and so will use different coord sys which aaded to CoordinateTransform when calculating Feature geometry  
                    m_dpoints[i].y = pos.Latitude;
                    if (pos.Altitude.HasValue)
                    {
                        m_zpoints[i] = pos.Altitude.Value;
                        hasZ = hasZ && true;
                    }
                    else
                        hasZ = false;
                }
                i++;
            }
            return m_dpoints;
        }

        /// <summary>
        /// Unlike ToNodeData, allocates new arrays sized to the input. The Z array is created at
        /// the first altitude found and stays null when no position has one; in a partly 3D ring,
        /// positions without altitude are left at 0.
        /// </summary>
        private void ToNodeDataEx(ICollection<GeoJSON.Net.Geometry.IPosition> geoJsonPositions, out TeltaTro.Geometry.DPoint[] dpoints, out double[] zValues)
        {
            int i = 0;
            dpoints = new TeltaTro.Geometry.DPoint[geoJsonPositions.Count];
            zValues = null;
            foreach (GeoJSON.Net.Geometry.IPosition pos in geoJsonPositions)
            {
                if (pos != null)
                {
                    dpoints[i].x = pos.Longitude;
                    dpoints[i].y = pos.Latitude;
                    if (pos.Altitude.HasValue)
                    {
                        if (zValues == null)
                            zValues = new double[geoJsonPositions.Count];
                        zValues[i] = pos.Altitude.Value;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// One converter is shared by all instances and is used only through ReadJson.
        /// </summary>
        private static readonly GeoJsonConverter m_geoJsonConverter = new GeoJsonConverter();

        //To avoid garbage collection caused by repetitive memory allocation and release
        private TeltaTro.Geometry.DPoint[] m_dpoints = new TeltaTro.Geometry.DPoint[100];
        /// <summary>
        /// The Z buffer keeps the same length as the point buffer, so an index valid for one is
        /// valid for the other; Reset replaces both together.
        /// </summary>
        private double[] m_zpoints = new double[100];
        /// <summary>
        /// Set once in the constructor and carried by every geometry built from GeoJSON.
        /// </summary>
        private readonly CoordSys m_coordsys;

        //For Geometry This will be only object of corresponding coordinate type
        private TeltaTro.Geometry.Point m_TransientPoint;
        private TeltaTro.Geometry.MultiPoint m_TransientMultiPoint;
        /// <summary>
        /// Shared by LineString and MultiLineString reads.
        /// </summary>
        private TeltaTro.Geometry.MultiCurve m_TransientMultiCurve;
        /// <summary>
        /// Shared by Polygon and MultiPolygon reads.
        /// </summary>
        private TeltaTro.Geometry.MultiPolygon m_TransientMultiPolygon;
        private TeltaTro.Geometry.FeatureGeometryCollection m_TransientFeatureGeometryCollection;

        #region PrivateMethods

        /// <summary>
        /// Grows both buffers to exactly sizeNeeded when they are too small and never shrinks them;
        /// the new arrays start zeroed and earlier contents are not carried over. For example, a
        /// 150-point read on the default buffers replaces both with 150-element arrays.
        /// </summary>
        private void Reset(int sizeNeeded)
        {
            if (sizeNeeded > m_dpoints.Length)
            {
                m_dpoints = new TeltaTro.Geometry.DPoint[sizeNeeded];
                m_zpoints = new double[sizeNeeded];
            }
        }
        #endregion
    }
}
