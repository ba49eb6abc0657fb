/*
 * Converts geometries between the engine's feature geometry types and intermediate OGC geometry
 * objects, and through those to and from WKB bytes and WKT text. GeoJSON work is handed to a
 * lazily created GeoJsonGeometryFactory. Reading goes from a reader to an OgcGeometry, then
 * through a type switch that fills a cached transient geometry; writing goes back through
 * FeatureGeometryToOgcGeometry to a static writer. Each OGC-to-feature converter edits and returns
 * one cached object per result type, so a geometry returned by one call is changed by the next
 * call that produces the same type. The point lists come from one PointListStack shared with the
 * readers and with the OGC objects built here.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Ogc
{
  public class FeatureGeometryFactory
  {
    #region Class Data
    /// <summary>
    /// Coordinate system given to every geometry this factory creates, including the child
    /// factories built for collection members.
    /// </summary>
    CoordSys m_coordsys;

    /// <summary>
    /// Cached result objects, created on first use and then cleared and refilled by later
    /// conversions; linestrings and multilinestrings share m_TransientMultiCurve, and polygons and
    /// multipolygons share m_TransientMultiPolygon.
    /// </summary>
    TeltaTro.Geometry.Point m_TransientPoint;
    MultiPoint m_TransientMultiPoint;
    MultiCurve m_TransientMultiCurve;
    MultiPolygon m_TransientMultiPolygon;
    FeatureGeometryCollection m_TransientFeatureGeometryCollection;

    /// <summary>
    /// Pool of PointList objects handed to the WKB/WKT readers and to every OgcGeometry built for
    /// writing, so all of them draw from the same stack.
    /// </summary>
    PointListStack _pointListStack;
    WkbGeometryReader _wkbReader;
    WktGeometryReader _wktReader;


    GeoJsonGeometryFactory _geoJsonFactory;
    /// <summary>
    /// Default GeoJSON output system, EPSG:4326 (WGS 84); as a field initializer it runs before the
    /// constructor body, so building a factory needs Session.Current even when crs is null.
    /// </summary>
    CoordSys m_CsysWgs84 = Session.Current.CoordSysFactory.CreateCoordSys("EPSG:4326");
    #endregion

    #region Constructors

    public FeatureGeometryFactory(CoordSys crs)
    {
      // A null crs is rejected up front because every geometry created later is given m_coordsys.
      if (crs == null)
        throw new ArgumentNullException("crs");

      m_coordsys = crs;

      _pointListStack = new PointListStack();
    }
    #endregion

    #region OGC to/from Geometry conversion methods
    /// <summary>
    /// Dispatches on the OGC type tag and casts to the matching OGC class; a POLYGON becomes a
    /// MultiPolygon and a LINESTRING a MultiCurve, so the feature side has no single-polygon or
    /// single-line result. Other tags raise OgcException with a localized message naming the type.
    /// </summary>
    FeatureGeometry FeatureGeometryFromOgcGeometry(OgcGeometry ogcGeom)
    {
      //== Do the basic conversions
      switch (ogcGeom.GeometryType)
      {
        case OgcGeometryType.POINT:
          return FeatureGeometryFromOgcPoint((OgcPoint)ogcGeom);

        case OgcGeometryType.MULTIPOINT:
          return FeatureGeometryFromOgcMultiPoint((OgcMultiPoint)ogcGeom);

        case OgcGeometryType.LINESTRING:
          return FeatureGeometryFromOgcLineString((OgcLineString)ogcGeom);

        // Any MLS -> MC
        case OgcGeometryType.MULTILINESTRING:
          return FeatureGeometryFromOgcMultiLineString((OgcMultiLineString)ogcGeom);

        // One polygon -> MP
        case OgcGeometryType.POLYGON:
          return FeatureGeometryFromOgcPolygon((OgcPolygon)ogcGeom);

        // Any MP -> MP
        case OgcGeometryType.MULTIPOLYGON:
          return FeatureGeometryFromOgcMultiPolygon((OgcMultiPolygon)ogcGeom);

        case OgcGeometryType.GEOMETRYCOLLECTION:
          return FeatureGeometryFromOgcGeometryCollection((OgcGeometryCollection)ogcGeom);

        default:
          throw new OgcException(Resources.ResourceManager.GetString(OgcMessageKey.OgcGeometryTypeNotSupported, ogcGeom.GeometryType.ToString())); ;
      }
    }

    TeltaTro.Geometry.Point FeatureGeometryFromOgcPoint(OgcPoint point)
    {
      IPointEdit pointEditor = null;

      // The first call builds the point with X and Y; later calls overwrite that same instance
      // through its editor.
      if (m_TransientPoint == null)
      {
        m_TransientPoint = new TeltaTro.Geometry.Point(m_coordsys, point.X, point.Y);
        pointEditor = m_TransientPoint.GetPointEditor();
      }
      else
      {
        pointEditor = m_TransientPoint.GetPointEditor();

        pointEditor.X = point.X;
        pointEditor.Y = point.Y;
      }

      // Z and M not carried by the input dimensions are set to NaN, so values from an earlier
      // point do not leak into this one; e.g. an XYZM point followed by an XY point ends with Z =
      // M = NaN.
      switch (point.Dimensions)
      {
        case Dimensions.XYZM:
          pointEditor.M = point.M;
          pointEditor.Z = point.Z;
          break;

        case Dimensions.XYZ:
          pointEditor.M = double.NaN;
          pointEditor.Z = point.Z;
          break;

        case Dimensions.XYM:
          pointEditor.M = point.M;
          pointEditor.Z = double.NaN;
          break;

        default:
          pointEditor.M = double.NaN;
          pointEditor.Z = double.NaN;
          break;
      }

      m_TransientPoint.EditingComplete();
      return m_TransientPoint;
    }

    MultiPoint FeatureGeometryFromOgcMultiPoint(OgcMultiPoint multipoint)
    {
      // Z and M arrays are passed only when the buffer reports HasZ or HasM, otherwise null,
      // together with nodeData.Size; the same pattern repeats in every converter below.
      GrowableNodeDataBuffer nodeData = multipoint.PointList.NodeBuffer;

      if (m_TransientMultiPoint == null)
        m_TransientMultiPoint = new MultiPoint(m_coordsys, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);

      else
      {
        // The reuse path replaces all points of the cached multipoint in one call, then completes
        // the edit.
        m_TransientMultiPoint.GetMultiPointEditor().ReplaceAll(nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);
        m_TransientMultiPoint.EditingComplete();
      }

      return m_TransientMultiPoint;
    }

    MultiCurve FeatureGeometryFromOgcLineString(OgcLineString linestring)
    {
      GrowableNodeDataBuffer nodeData = linestring.PointList.NodeBuffer;

      if (m_TransientMultiCurve == null)
        m_TransientMultiCurve = new MultiCurve(m_coordsys, CurveSegmentType.Linear, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);

      else
      {
        // The reuse path calls Clear to drop the curves of the previous result, then adds the
        // single linestring as one linear curve.
        IMultiCurveEdit multiCurveEditor = m_TransientMultiCurve.GetMultiCurveEditor();
        multiCurveEditor.Clear();

        multiCurveEditor.AddCurve(CurveSegmentType.Linear, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);
        m_TransientMultiCurve.EditingComplete();
      }

      return m_TransientMultiCurve;
    }

    /// <summary>
    /// Each PointList of the multilinestring becomes one linear curve, in input order; with no
    /// lists the result is an empty MultiCurve.
    /// </summary>
    MultiCurve FeatureGeometryFromOgcMultiLineString(OgcMultiLineString multilinestring)
    {
      IMultiCurveEdit multiCurveEditor = null;

      if (m_TransientMultiCurve == null)
      {
        m_TransientMultiCurve = new MultiCurve(m_coordsys);
        multiCurveEditor = m_TransientMultiCurve.GetMultiCurveEditor();
      }

      else
      {
        multiCurveEditor = m_TransientMultiCurve.GetMultiCurveEditor();
        multiCurveEditor.Clear();
      }

      foreach (PointList pointlist in multilinestring.MultiPointList)
      {
        GrowableNodeDataBuffer nodeData = pointlist.NodeBuffer;

        multiCurveEditor.AddCurve(CurveSegmentType.Linear, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);
      }

      m_TransientMultiCurve.EditingComplete();

      return m_TransientMultiCurve;
    }

    /// <summary>
    /// Every point list of the OGC polygon, in order, is handed to AddPolygon on the new or cleared
    /// cached MultiPolygon, and the edit is closed with EditingComplete(true), as in the
    /// multipolygon case.
    /// </summary>
    MultiPolygon FeatureGeometryFromOgcPolygon(OgcPolygon polygon)
    {
      IMultiPolygonEdit multiPolygonEditor = null;

      if (m_TransientMultiPolygon == null)
      {
        m_TransientMultiPolygon = new MultiPolygon(m_coordsys);
        multiPolygonEditor = m_TransientMultiPolygon.GetMultiPolygonEditor();
      }

      else
      {
        multiPolygonEditor = m_TransientMultiPolygon.GetMultiPolygonEditor();
        multiPolygonEditor.Clear();
      }

      foreach (PointList pointlist in polygon.MultiPointList)
      {
        GrowableNodeDataBuffer nodeData = pointlist.NodeBuffer;

        multiPolygonEditor.AddPolygon(CurveSegmentType.Linear, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);
      }

      m_TransientMultiPolygon.EditingComplete(true);

      return m_TransientMultiPolygon;
    }

    /// <summary>
    /// Flattens the nested lists: every point list of every member polygon goes to AddPolygon in
    /// turn, so a multipolygon of two polygons with 2 and 1 lists makes 3 AddPolygon calls.
    /// </summary>
    MultiPolygon FeatureGeometryFromOgcMultiPolygon(OgcMultiPolygon multipolygon)
    {
      IMultiPolygonEdit multiPolygonEditor = null;

      if (m_TransientMultiPolygon == null)
      {
        m_TransientMultiPolygon = new MultiPolygon(m_coordsys);
        multiPolygonEditor = m_TransientMultiPolygon.GetMultiPolygonEditor();
      }

      else
      {
        multiPolygonEditor = m_TransientMultiPolygon.GetMultiPolygonEditor();
        multiPolygonEditor.Clear();
      }

      foreach (MultiPointList multipointlist in multipolygon.MultiPointLists)
      {
        foreach (PointList pointlist in multipointlist)
        {
          GrowableNodeDataBuffer nodeData = pointlist.NodeBuffer;

          multiPolygonEditor.AddPolygon(CurveSegmentType.Linear, nodeData.Points, nodeData.HasZ ? nodeData.Z : null, nodeData.HasM ? nodeData.M : null, nodeData.Size);
        }
      }

      m_TransientMultiPolygon.EditingComplete(true);

      return m_TransientMultiPolygon;
    }

    /// <summary>
    /// Empties the cached collection and refills it with one converted member per OGC geometry, in
    /// input order.
    /// </summary>
    FeatureGeometryCollection FeatureGeometryFromOgcGeometryCollection(OgcGeometryCollection geometrycollection)
    {
      IFeatureGeometryCollectionEdit geometryCollectionEditor = null;

      if (m_TransientFeatureGeometryCollection == null)
      {
        m_TransientFeatureGeometryCollection = new FeatureGeometryCollection(m_coordsys, new FeatureGeometry[0]);
        geometryCollectionEditor = m_TransientFeatureGeometryCollection.GetFeatureGeometryCollectionEditor();
      }

      else
      {
        geometryCollectionEditor = m_TransientFeatureGeometryCollection.GetFeatureGeometryCollectionEditor();
        // Removes members from the last index down so the indices still to be removed stay valid;
        // with 3 members it removes 2, then 1, then 0.
        for (int i = geometryCollectionEditor.FeatureGeometryCount; i > 0; i--)
          geometryCollectionEditor.Remove(i - 1);
      }

      // Each member is converted by a fresh factory so it gets its own transient objects;
      // converting with this factory would, for example, make two point members the same Point
      // instance, and a nested collection would clear the collection being filled.
      foreach (OgcGeometry geometry in geometrycollection.Geometries)
        geometryCollectionEditor.Add(new FeatureGeometryFactory(m_coordsys).FeatureGeometryFromOgcGeometry(geometry));

      m_TransientFeatureGeometryCollection.EditingComplete();

      return m_TransientFeatureGeometryCollection;
    }

    /// <summary>
    /// Maps the Is3D and IsMeasured flags to a Dimensions value, e.g. 3D but not measured gives
    /// XYZ, and neither gives XY.
    /// </summary>
    Dimensions DetermineDimensions(FeatureGeometry featureGeometry)
    {
      Dimensions dimensions = Dimensions.XY;
      if (featureGeometry.Is3D && featureGeometry.IsMeasured)
        dimensions = Dimensions.XYZM;
      else if (featureGeometry.Is3D)
        dimensions = Dimensions.XYZ;
      else if (featureGeometry.IsMeasured)
        dimensions = Dimensions.XYM;
      return dimensions;
    }

    /// <summary>
    /// Takes a PointList from the shared stack and fills entry i with the ring's sampled X/Y and,
    /// when dimensions include them, its sampled Z and M; the loop runs to ControlPointCount and
    /// indexes the SamplePoints result with the same i.
    /// </summary>
    PointList Ring2PointList(Ring ring, Dimensions dimensions)
    {
      DPoint[] sampledPoints = ring.SamplePoints();
      PointList pointList = _pointListStack.GetPointList();

      for (int i = 0; i < ring.ControlPointCount; ++i)
      {
        pointList[i].Dimensions = dimensions;
        pointList[i].X = sampledPoints[i].x;
        pointList[i].Y = sampledPoints[i].y;

        if ((dimensions == Dimensions.XYZM) || (dimensions == Dimensions.XYZ))
          pointList[i].Z = ring.SampleZValue(i);

        if ((dimensions == Dimensions.XYZM) || (dimensions == Dimensions.XYM))
          pointList[i].M = ring.SampleMValue(i);
      }
      return pointList;
    }

    /// <summary>
    /// Same filling as Ring2PointList, applied to each curve of a MultiCurve.
    /// </summary>
    PointList Curve2PointList(Curve curve, Dimensions dimensions)
    {
      DPoint[] sampledPoints = curve.SamplePoints();
      PointList pointList = _pointListStack.GetPointList();

      for (int i = 0; i < curve.ControlPointCount; ++i)
      {
        pointList[i].Dimensions = dimensions;
        pointList[i].X = sampledPoints[i].x;
        pointList[i].Y = sampledPoints[i].y;

        if ((dimensions == Dimensions.XYZM) || (dimensions == Dimensions.XYZ))
          pointList[i].Z = curve.SampleZValue(i);

        if ((dimensions == Dimensions.XYZM) || (dimensions == Dimensions.XYM))
          pointList[i].M = curve.SampleMValue(i);
      }
      return pointList;
    }

 /// <summary>
 /// Builds an OgcGeometry by testing the runtime type in a fixed order: Point, MultiPoint,
 /// MultiPolygon, MultiCurve, FeatureGeometryCollection, Rectangle; anything else raises
 /// OgcException. Results are built on _pointListStack, and the callers below dispose them after
 /// writing.
 /// </summary>
 OgcGeometry FeatureGeometryToOgcGeometry(FeatureGeometry featureGeometry)
    {
      if (featureGeometry is TeltaTro.Geometry.Point)
      {
        TeltaTro.Geometry.Point point = (TeltaTro.Geometry.Point)featureGeometry;

        // Z and M become NaN when the source lacks them, matching the Dimensions computed from the
        // same flags.
        return new OgcPoint
        {
          Dimensions = this.DetermineDimensions(featureGeometry),
          X = point.X,
          Y = point.Y,
          Z = featureGeometry.Is3D ? point.Z : double.NaN,
          M = featureGeometry.IsMeasured ? point.M : double.NaN
        };
      }

      if (featureGeometry is MultiPoint)
      {
        MultiPoint multiPoint = (MultiPoint)featureGeometry;

        OgcMultiPoint ogcMultiPoint = new OgcMultiPoint(_pointListStack);
        ogcMultiPoint.Dimensions = this.DetermineDimensions(featureGeometry);
        for (int i = 0; i < multiPoint.PointCount; ++i)
        {
          ogcMultiPoint[i].Dimensions = Dimensions.XY;
          ogcMultiPoint[i].X = multiPoint[i].x;
          ogcMultiPoint[i].Y = multiPoint[i].y;

          if (featureGeometry.Is3D)
            ogcMultiPoint[i].Z = multiPoint.GetZValue(i);
          if (featureGeometry.IsMeasured)
            ogcMultiPoint[i].M = multiPoint.GetMValue(i);
        }
        return ogcMultiPoint;
      }

      if (featureGeometry is MultiPolygon)
      {
        MultiPolygon multiPolygon = (MultiPolygon)featureGeometry;
        MultiPointList multiPointList = null;

        // A multipolygon of exactly one polygon is written as an OGC POLYGON, exterior ring first
        // and then each interior ring; any other count, zero included, goes to the MULTIPOLYGON
        // branch.
        if (multiPolygon.PolygonCount == 1)
        {
          OgcPolygon ogcPolygon = new OgcPolygon(_pointListStack);
          ogcPolygon.Dimensions = this.DetermineDimensions(featureGeometry);

          multiPointList = new MultiPointList();
          multiPointList.Add( this.Ring2PointList(multiPolygon[0].Exterior, ogcPolygon.Dimensions));
          for (int j = 0; j < multiPolygon[0].InteriorCount; ++j)
            multiPointList.Add( this.Ring2PointList(multiPolygon[0].Interior(j), ogcPolygon.Dimensions));

          foreach (PointList pointList in multiPointList)
            ogcPolygon.MultiPointList.Add(pointList);

          return ogcPolygon;
        }
        
        // One MultiPointList per polygon, again exterior then interiors, appended in polygon
        // order.
        OgcMultiPolygon ogcMultiPolygon = new OgcMultiPolygon(_pointListStack);
        ogcMultiPolygon.Dimensions = this.DetermineDimensions(featureGeometry);

        foreach (Polygon polygon in multiPolygon)
        {
          multiPointList = new MultiPointList();
          multiPointList.Add(this.Ring2PointList(polygon.Exterior, ogcMultiPolygon.Dimensions));
          for (int j = 0; j < polygon.InteriorCount; ++j)
            multiPointList.Add(this.Ring2PointList(polygon.Interior(j), ogcMultiPolygon.Dimensions));

          ogcMultiPolygon.MultiPointLists.Add(multiPointList);
        }
        return ogcMultiPolygon;
      }

      if (featureGeometry is MultiCurve)
      {
        MultiCurve multiCurve = (MultiCurve)featureGeometry;

        // Every MultiCurve is written as a MULTILINESTRING, even with one curve, so a LINESTRING
        // read in comes back out as a MULTILINESTRING.
        OgcMultiLineString ogcMultiLineString = new OgcMultiLineString(_pointListStack);
        ogcMultiLineString.Dimensions = this.DetermineDimensions(featureGeometry);
        foreach (Curve curve in multiCurve)
          ogcMultiLineString.MultiPointList.Add(this.Curve2PointList(curve, ogcMultiLineString.Dimensions));

        return ogcMultiLineString;
      }

      if (featureGeometry is FeatureGeometryCollection)
      {
        FeatureGeometryCollection multiNonPointCollection = (FeatureGeometryCollection)featureGeometry;

        OgcGeometryCollection ogcGeometryCollection = new OgcGeometryCollection( _pointListStack);
        ogcGeometryCollection.Dimensions = this.DetermineDimensions(featureGeometry);
        // Members are converted recursively through this same method, so nested collections come
        // out nested.
        foreach (FeatureGeometry fg in multiNonPointCollection)
          ogcGeometryCollection.Geometries.Add(this.FeatureGeometryToOgcGeometry(fg));

        return ogcGeometryCollection;
      }

      // A rectangle becomes an XY polygon with one closed ring of five points walking the bounds
      // corners; e.g. bounds (0,0)-(2,1) give (0,0),(2,0),(2,1),(0,1),(0,0), the last repeating
      // the first.
      if (featureGeometry is Rectangle)
      {
        Rectangle boundingrect = (Rectangle)featureGeometry;
        OgcPolygon ogcPolygon = new OgcPolygon(_pointListStack);
        ogcPolygon.Dimensions = Dimensions.XY;

        PointList pointList = _pointListStack.GetPointList();
        pointList[0].Dimensions = ogcPolygon.Dimensions;
        pointList[0].X = boundingrect.Bounds.x1;
        pointList[0].Y = boundingrect.Bounds.y1;
        pointList[1].Dimensions = ogcPolygon.Dimensions;
        pointList[1].X = boundingrect.Bounds.x2;
        pointList[1].Y = boundingrect.Bounds.y1;
        pointList[2].Dimensions = ogcPolygon.Dimensions;
        pointList[2].X = boundingrect.Bounds.x2;
        pointList[2].Y = boundingrect.Bounds.y2;
        pointList[3].Dimensions = ogcPolygon.Dimensions;
        pointList[3].X = boundingrect.Bounds.x1;
        pointList[3].Y = boundingrect.Bounds.y2;
        pointList[4].Dimensions = ogcPolygon.Dimensions;
        pointList[4].X = boundingrect.Bounds.x1;
        pointList[4].Y = boundingrect.Bounds.y1;

        ogcPolygon.MultiPointList.Add(pointList);
        return ogcPolygon;
      }

      throw new OgcException(Resources.ResourceManager.GetString(OgcMessageKey.FeatureGeometryTypeNotSupported, featureGeometry.Type.ToString()));
    }
    #endregion

    #region OGC to/from byte[], string
    /// <summary>
    /// The reader is created on first use and bound to the shared point-list stack; the parsed
    /// OgcGeometry is converted, then disposed before the transient result is returned.
    /// </summary>
    public FeatureGeometry FeatureGeometryFromWKB(byte[] bytes)
    {
      if (_wkbReader == null)
        _wkbReader = new WkbGeometryReader(_pointListStack);

      OgcGeometry ogcGeom = _wkbReader.ReadWkbGeometry(bytes);
      FeatureGeometry fg = this.FeatureGeometryFromOgcGeometry(ogcGeom);
      ogcGeom.Dispose();
      return fg;
    }

    /// <summary>
    /// Same flow as FeatureGeometryFromWKB, using the lazily created WKT reader.
    /// </summary>
    public FeatureGeometry FeatureGeometryFromWKT(string text)
    {
      if (_wktReader == null)
        _wktReader = new WktGeometryReader(_pointListStack);

      OgcGeometry ogcGeom = _wktReader.ReadGeometry(text);
      FeatureGeometry fg = this.FeatureGeometryFromOgcGeometry(ogcGeom);
      ogcGeom.Dispose();
      return fg;
    }

    /// <summary>
    /// Converts to an OgcGeometry, serializes it with the static WKB writer, and disposes the
    /// intermediate object before returning the bytes.
    /// </summary>
    public byte[] FeatureGeometryToWKB(FeatureGeometry featureGeometry)
    {
      OgcGeometry ogcGeom = this.FeatureGeometryToOgcGeometry(featureGeometry);
      byte[] b = WkbGeometryWriter.WriteGeometry(ogcGeom);
      ogcGeom.Dispose();
      return b;
    }

    public string FeatureGeometryToWKT(FeatureGeometry featureGeometry)
    {
      OgcGeometry ogcGeom = this.FeatureGeometryToOgcGeometry(featureGeometry);
      string s = WktGeometryWriter.WriteGeometry(ogcGeom);
      ogcGeom.Dispose();
      return s;
    }
    #endregion

    #region Geojson

    /// <summary>
    /// GeoJSON skips the OGC objects and is delegated to a GeoJsonGeometryFactory created on first
    /// use with this factory's coordinate system; both directions share that one instance.
    /// </summary>
    public FeatureGeometry FeatureGeometryFromGeoJson(string geoJson)
    {
      if (_geoJsonFactory == null)
        _geoJsonFactory = new GeoJsonGeometryFactory(m_coordsys);

      return _geoJsonFactory.ConvertToFeatureGeometry(geoJson);
    }

    /// <summary>
    /// Without a target system, output is written in m_CsysWgs84.
    /// </summary>
    public string FeatureGeometryToGeoJson(FeatureGeometry featureGeometry)
    {
      return FeatureGeometryToGeoJson(featureGeometry, m_CsysWgs84);
    }

    public string FeatureGeometryToGeoJson(FeatureGeometry featureGeometry, CoordSys toCoordSys)
    {
      if (_geoJsonFactory == null)
        _geoJsonFactory = new GeoJsonGeometryFactory(m_coordsys);

      return _geoJsonFactory.ConvertFromFeatureGeometry(featureGeometry, toCoordSys);
    }
    #endregion
  }
}
