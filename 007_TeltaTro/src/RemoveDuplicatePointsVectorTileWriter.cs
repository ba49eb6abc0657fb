/*
 * Rounds feature coordinates to whole numbers and removes the duplicates this creates, then
 * forwards the feature to another tile writer. The public dispatcher picks an overload by geometry
 * type. Multipoints become a set of distinct rounded points. Curves and polygons are rebuilt
 * segment by segment through the line-string overload, which drops repeated neighbouring points.
 * Other geometry types pass through untouched.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Geometry;

public class RemoveDuplicatePointsVectorTileWriter : IVectorTileWriter
{
   IVectorTileWriter m_targetWriter;
   public RemoveDuplicatePointsVectorTileWriter(IVectorTileWriter targetWriter)
   {
      m_targetWriter = targetWriter;
   }

   public void startTile(Envelope mbr)
   {
      m_targetWriter.startTile(mbr);
   }

   public byte[] endTile()
   {
      return m_targetWriter.endTile();
   }

   public void startLayer(String name)
   {
      m_targetWriter.startLayer(name);
   }

   public void AddFeature(ulong key, FeatureGeometry geometry, Dictionary<String, object> attributes)
   {
      geometry = cleanGeometryPoints(geometry);
      // Only feature forwarding checks for a missing target; without one, the rounded geometry is
      // discarded.
      if (m_targetWriter != null)
         m_targetWriter.AddFeature(key, geometry, attributes);
   }

   public void endLayer()
   {
      m_targetWriter.endLayer();
   }

   public static FeatureGeometry cleanGeometryPoints(FeatureGeometry featureGeometry)
   {
      // Types other than the three below fall through and come back as the same object.
      switch (featureGeometry.Type)
      {
         case GeometryType.MultiCurve:
            return cleanGeometryPoints((MultiCurve)featureGeometry);

         case GeometryType.MultiPoint:
            return cleanGeometryPoints((MultiPoint)featureGeometry);

         case GeometryType.MultiPolygon:
            return cleanGeometryPoints((MultiPolygon)featureGeometry);
      }
      return featureGeometry;
   }
     

   static MultiPoint cleanGeometryPoints(MultiPoint multiPoint)
   {
      // Uniqueness uses DPoint's own equality and hash. Since HashSet enumeration order is
      // unspecified, the output point order may differ from the input.
      HashSet<DPoint> uniquePoints = new HashSet<DPoint>();       

      foreach (DPoint pt in multiPoint)
         uniquePoints.Add(RoundOff(pt));

      DPoint[] multiPointArr = new DPoint[uniquePoints.Count];
      uniquePoints.CopyTo(multiPointArr);

      return new MultiPoint(multiPoint.CoordSys, multiPointArr);
   }

   static MultiPolygon cleanGeometryPoints(MultiPolygon multiPolygon)
   {
      List<Ring> rings = new List<Ring>();


      // The exterior and interior rings of every polygon are appended to one flat list. The result
      // therefore receives rings only, not their grouping into polygons.
      foreach (Polygon polygon in multiPolygon)
      {
         Ring exteriorRing = polygon.Exterior;

         CurveSegment[] curveSegments = new CurveSegment[exteriorRing.CurveSegmentCount];

         for (int cSegIdx = 0; cSegIdx < exteriorRing.CurveSegmentCount; cSegIdx++)
            curveSegments[cSegIdx] = cleanGeometryPoints(exteriorRing[cSegIdx] as LineString);

         rings.Add(new Ring(exteriorRing.CoordSys, curveSegments));

         var interiorRings = polygon.GetInteriorEnumerator();

         while (interiorRings.MoveNext())
         {
            Ring interiorRing = interiorRings.Current;
            CurveSegment[] interiorCurveSegments = new CurveSegment[interiorRing.CurveSegmentCount];

            for (int cSegIdx = 0; cSegIdx < interiorRing.CurveSegmentCount; cSegIdx++)
               interiorCurveSegments[cSegIdx] = cleanGeometryPoints(interiorRing[cSegIdx] as LineString);

            rings.Add(new Ring(interiorRing.CoordSys, interiorCurveSegments));


         }
      }
         
      return new MultiPolygon(multiPolygon.CoordSys, rings.ToArray());
   }

   static MultiCurve cleanGeometryPoints(MultiCurve multiCurve)
   {
      List<Curve> multiCurveList = new List<Curve>();

      foreach (Curve curve in multiCurve)
      {
         CurveSegment[] curveSegments = new CurveSegment[curve.CurveSegmentCount];

         for (int cSegIdx = 0; cSegIdx < curve.CurveSegmentCount; cSegIdx++)
            curveSegments[cSegIdx] = cleanGeometryPoints(curve[cSegIdx] as LineString);


         multiCurveList.Add(new Curve(multiCurve.CoordSys, curveSegments));
      }


      return new MultiCurve(multiCurve.CoordSys, multiCurveList.ToArray());
   }

   /// <summary>
   /// Math.Round with no mode rounds halves to the even integer, so 2.5 becomes 2 and 3.5 becomes
   /// 4.
   /// </summary>
   static DPoint RoundOff(DPoint pt)
   {
      return new DPoint(Math.Round(pt.x), Math.Round(pt.y));
   }

   static LineString cleanGeometryPoints(LineString lineString)
   {
      List<DPoint> lineStringPoints = new List<DPoint>();
      IPointEnumerator iter = lineString.GetEnumerator();
      // The first point is read without checking MoveNext's result, so the line string must hold
      // at least one point.
      iter.MoveNext();

      DPoint prevPt = RoundOff(iter.Current);
      lineStringPoints.Add(prevPt);

      while (iter.MoveNext())
      {
         DPoint pt = RoundOff(iter.Current);

         // Only consecutive repeats are removed. For example, (0.2,0.4), (0.4,0.1), (1.6,0) rounds
         // to (0,0), (0,0), (2,0) and yields (0,0), (2,0). A ring's closing point is not next to
         // its first point, so it is kept.
         if (!(prevPt.Equals(pt)))
         {
            lineStringPoints.Add(pt);
            prevPt = pt;
         }
      }

      return new LineString(lineString.CoordSys, lineStringPoints.ToArray());
   }
}
