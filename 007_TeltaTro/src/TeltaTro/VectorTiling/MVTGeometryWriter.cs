/*
 * Encodes a geometry into a vector-tile feature as MVT geometry commands: MoveTo, LineTo and
 * ClosePath command integers interleaved with zigzag-encoded coordinate deltas. The entry write
 * picks the MVT geometry type, converts shapes such as arcs, rectangles, ellipses and envelopes
 * into curves or polygons, and dispatches to overloads. The multi-part overloads pass the last
 * written point along as a cursor, so each delta is taken from the previous point across parts and
 * rings. Coordinates are rounded to integers only when each delta is encoded.
 */
using System;
using System.Net;
using System.Collections.Generic;

using TeltaTro.Geometry;
using VectorTiling;

namespace TeltaTro.VectorTiling
{
    class MVTGeometryWriter
    {
        /// <summary>
        /// Resolution used when arcs and ellipses are converted into line segments.
        /// </summary>
        private const int ELLIPSE_RESOLUTION = 30;

        private MVTGeometryWriter() { }

        public static void write(Tile.Types.Feature featureBuilder, FeatureGeometry geometry)
        {
            Tile.Types.GeomType geomType = Tile.Types.GeomType.Unknown;
            switch (geometry.Type)
            {
                case GeometryType.Point:

                    geomType = Tile.Types.GeomType.Point;
                    write(featureBuilder, (Point)geometry);
                    break;
                case GeometryType.MultiPoint:

                    geomType = Tile.Types.GeomType.Point;
                    write(featureBuilder, (MultiPoint)geometry);
                    break;
                case GeometryType.Arc:

                    geomType = Tile.Types.GeomType.Linestring;
                    LegacyArc arc = (LegacyArc)geometry;
                    write(featureBuilder, arc.CreateMultiCurve(ELLIPSE_RESOLUTION));
                    break;
                case GeometryType.MultiCurve:
                case GeometryType.Curve:
                case GeometryType.LineString:

                    geomType = Tile.Types.GeomType.Linestring;
                    write(featureBuilder, (MultiCurve)geometry);
                    break;
                case GeometryType.Rectangle:

                    geomType = Tile.Types.GeomType.Polygon;
                    Rectangle rect = (Rectangle)geometry;
                    write(featureBuilder, rect.CreateMultiPolygon());
                    break;
                case GeometryType.RoundedRectangle:

                    geomType = Tile.Types.GeomType.Polygon;
                    RoundedRectangle rRect = (RoundedRectangle)geometry;
                    write(featureBuilder, rRect.CreateMultiPolygon());
                    break;
                case GeometryType.Ellipse:

                    geomType = Tile.Types.GeomType.Polygon;
                    Ellipse ellipse = (Ellipse)geometry;
                    write(featureBuilder, ellipse.CreateMultiPolygon(ELLIPSE_RESOLUTION));
                    break;
                case GeometryType.MultiPolygon:
                case GeometryType.Ring:
                case GeometryType.Polygon:
                case GeometryType.Unknown:

                    geomType = Tile.Types.GeomType.Polygon;
                    write(featureBuilder, (MultiPolygon)geometry);
                    break;
                case GeometryType.Envelope:

                    geomType = Tile.Types.GeomType.Polygon;
                    // An envelope is written as the polygon of its bounds rectangle.
                    write(featureBuilder, new Rectangle(geometry.CoordSys, geometry.Envelope.Bounds).CreateMultiPolygon());
                    break;
                default:
                    throw new VTException(HttpStatusCode.InternalServerError, VTResourceManager.GetString("TeltaTro.VectorTiling.MVTGeometryWriter.NotSupportedGeometryType", geometry.Type.ToString()));
            }
            // The type is set after the geometry commands have been written.
            featureBuilder.Type = geomType;
        }

        private static void write(Tile.Types.Feature featureBuilder, Point geometry)
        {
            // A single point is one MoveTo with count 1, and its delta is taken from the origin.
            featureBuilder.AddGeometry(getMoveToCommandInt(1));
            DPoint point = geometry.Data;
            write(featureBuilder, new DPoint(0.0, 0.0), point);
        }

        private static void write(Tile.Types.Feature featureBuilder, MultiPoint geometry)
        {
            // One MoveTo header covers all points, and each point is a delta from the previous
            // one. For example, (10,10) then (12,15) gives deltas (10,10) and (2,5), which encode
            // as 20, 20, 4, 10.
            featureBuilder.AddGeometry(getMoveToCommandInt(geometry.PointCount));
            DPoint prevPoint = new DPoint(0.0, 0.0);
            foreach (DPoint point in geometry)
            {
                write(featureBuilder, prevPoint, point);
                prevPoint = point;
            }
        }

        private static void write(Tile.Types.Feature featureBuilder, MultiCurve geometry)
        {
            // The cursor carries across every curve, so each line's MoveTo is relative to the last
            // point of the line before it; segments with fewer than two points are skipped.
            DPoint prevPoint = new DPoint();
            foreach (Curve curve in geometry)
                foreach (CurveSegment cs in curve)
                {
                    DPoint[] points = (cs as LineString).GetControlPoints();
                    if (points.Length > 1)
                        prevPoint = write(featureBuilder, prevPoint, points, points.Length);
                }
        }

        private static void write(Tile.Types.Feature featureBuilder, MultiPolygon geometry)
        {
            // The cursor is threaded through every polygon, and for each polygon through its
            // exterior and then its interiors.
            DPoint prevPoint = new DPoint();
            foreach (Polygon polygon in geometry)
                prevPoint = write(featureBuilder, prevPoint, polygon);
        }

        private static DPoint write(Tile.Types.Feature featureBuilder, DPoint prevPoint, Polygon geometry)
        {
            prevPoint = write(featureBuilder, prevPoint, geometry.Exterior);
            bool isClockwise = geometry.Exterior.IsClockwise;
            IRingEnumerator e = geometry.GetInteriorEnumerator();
            while (e.MoveNext())
            {
                Ring ring = e.Current;
                // An interior ring with the same winding as the exterior is rebuilt reversed,
                // taking segments from last to first and reversing each segment's points, so that
                // interiors are written with the opposite winding to the exterior.
                if (ring.IsClockwise == isClockwise)
                {
                    List<LineString> lsList = new List<LineString>();
                    for (int i = ring.CurveSegmentCount - 1; i >= 0; i--)
                    {
                        DPoint[] points = (ring[i] as LineString).GetControlPoints();
                        if (points.Length > 1)
                        {
                            Array.Reverse(points);
                            lsList.Add(new LineString(ring.CoordSys, points));
                        }
                    }
                    ring = new Ring(ring.CoordSys, lsList.ToArray());
                }
                prevPoint = write(featureBuilder, prevPoint, ring);
            }
            return prevPoint;
        }

        private static DPoint write(Tile.Types.Feature featureBuilder, DPoint prevPoint, Ring geometry)
        {
            // Ring segments are concatenated; for example, a closed segment
            // (0,0),(4,0),(4,4),(0,0) yields 3 points, encoded as MoveTo 1, LineTo 2 and then
            // ClosePath.
            List<DPoint> ringPoints = new List<DPoint>();
            foreach (LineString ls in geometry)
            {
                DPoint[] points = ls.GetControlPoints();
                // The last point of a ring segment is skipped because the next segment starts there
                // and ClosePath returns the cursor to the start.
                for (int i = 0; i < points.Length - 1; i++)
                    ringPoints.Add(points[i]);
            }
            prevPoint = write(featureBuilder, prevPoint, ringPoints.ToArray(), ringPoints.Count);
            featureBuilder.AddGeometry(getClosePathCommandInt());
            return prevPoint;
        }

        private static DPoint write(Tile.Types.Feature featureBuilder, DPoint prevPoint, DPoint[] contiguousPoints, int count)
        {
            // The first point becomes a MoveTo, and the rest become one LineTo with count minus
            // one; the loop stops after count points even if the array is longer. At least one
            // point is required.
            System.Collections.IEnumerator pointsIt = contiguousPoints.GetEnumerator();
            pointsIt.MoveNext();
            DPoint nextPoint = (DPoint)pointsIt.Current;
            count--;
            featureBuilder.AddGeometry(getMoveToCommandInt(1));
            write(featureBuilder, prevPoint, nextPoint);
            featureBuilder.AddGeometry(getLineToCommandInt(count));
            DPoint point = nextPoint;
            while (pointsIt.MoveNext() && count != 0)
            {
                nextPoint = (DPoint)pointsIt.Current;
                write(featureBuilder, point, nextPoint);
                point = nextPoint;
                count--;
            }
            // The last written point is returned as the cursor for the next part.
            return nextPoint;
        }

        private static void write(Tile.Types.Feature featureBuilder, DPoint prevPoint, DPoint point)
        {
            // Each delta is rounded separately by getParameterInt.
            featureBuilder.AddGeometry(getParameterInt(point.x - prevPoint.x));
            featureBuilder.AddGeometry(getParameterInt(point.y - prevPoint.y));
        }

        private static int getMoveToCommandInt(int count)
        {
            return getCommandInt(1, count);
        }

        private static int getLineToCommandInt(int count)
        {
            return getCommandInt(2, count);
        }

        private static int getClosePathCommandInt()
        {
            return getCommandInt(7, 1);
        }

        private static int getCommandInt(int command, int count)
        {
            // The command id fills the low 3 bits and the count fills the rest. For example,
            // LineTo with count 3 is 2 | 24 = 26, and ClosePath is 7 | 8 = 15.
            return (command & 0x7) | (count << 3);
        }

        private static int getParameterInt(double value)
        {
            int n = (int)Math.Round(value);
            // Zigzag encoding interleaves signed values as non-negative ones: 0→0, -1→1, 1→2, 3→6.
            // For n = -1, -2 ^ -1 gives 1.
            return (n << 1) ^ (n >> 31);
        }
    }
}
