/*
 * Clips a geometry to a rectangular window. It returns the input object itself when the geometry
 * lies fully inside, null when it misses the window, and a newly built clipped geometry otherwise.
 * The public clip first builds m_rectWindow from the window in the geometry's coordinate system,
 * then dispatches by type to private overloads that all read that field, so they depend on it
 * having been set for the current call. Line work goes through CohenSutherland and rings through
 * SutherlandHodgeman, both with the raw DRect. Arcs, rectangles, rounded rectangles and ellipses
 * are first turned into curves or polygons, and collection overloads drop parts that clip away,
 * returning null when none remain.
 */
using TeltaTro.Geometry;
using System;
using System.Collections.Generic;
using System.Net;

namespace TeltaTro.VectorTiling
{
    public sealed class ClipOp
    {
        /// <summary>
        /// Clip bounds fixed at construction; passed directly to the line and ring clipping
        /// algorithms.
        /// </summary>
        private DRect m_window;
        /// <summary>
        /// Rebuilt at the start of every public clip call because it takes the coordinate system of
        /// the geometry being clipped; every private overload reads it for its containment tests.
        /// </summary>
        private Rectangle m_rectWindow;
        /// <summary>
        /// Resolution passed when arcs and ellipses are converted into line segments before
        /// clipping.
        /// </summary>
        private const int ELLIPSE_RESOLUTION = 30;

        public ClipOp(DRect window)
        {
            this.m_window = window;
        }

        public Geometry.Geometry clip(Geometry.Geometry geometry)
        {
            m_rectWindow = new Rectangle(geometry.CoordSys, m_window);
            // Envelopes are never cut: they are kept whole if they touch the window and dropped
            // otherwise.
            if (geometry.Type == GeometryType.Envelope)
            {
                if (geometry.Envelope.Intersects(m_rectWindow))
                {
                    return geometry;
                }
                return null;
            }

            // We do it here becuase it affects geometry reducer as well.
            if (geometry.Type == GeometryType.Arc)
                geometry = ((LegacyArc)geometry).CreateMultiCurve(ELLIPSE_RESOLUTION);

            // if no intersection then return null
            if (!geometry.Intersects(m_rectWindow))
                return null;

            // if no clipping needed then return same geometry object
            if (m_rectWindow.Contains(geometry))
                return geometry;

            // Only geometries that intersect the window but are not wholly inside it reach this
            // switch.
            switch (geometry.Type)
            {
                case GeometryType.Point:
                    return clip((Point)geometry);
                case GeometryType.MultiPoint:
                    return clip((MultiPoint)geometry);
                case GeometryType.LineString:
                    // The bool only selects the overload that wraps the pieces in a MultiCurve;
                    // the list-returning overload is kept for per-segment use by the Curve case.
                    return clip((LineString)geometry, false);
                case GeometryType.Curve:
                    return clip((Curve)geometry);
                case GeometryType.MultiCurve:
                    return clip((MultiCurve)geometry);
                case GeometryType.Ring:
                    return clip((Ring)geometry);
                case GeometryType.Polygon:
                    return clip((Polygon)geometry);
                case GeometryType.MultiPolygon:
                    return clip((MultiPolygon)geometry);
                case GeometryType.Rectangle:
                    return clip(((Rectangle)geometry).CreateMultiPolygon());
                case GeometryType.RoundedRectangle:
                    return clip(((RoundedRectangle)geometry).CreateMultiPolygon());
                case GeometryType.Ellipse:
                    return clip(((Ellipse)geometry).CreateMultiPolygon(ELLIPSE_RESOLUTION));
                default:
                    // Any other geometry type aborts clipping with an HTTP 500 VTException.
                    throw new VTException(HttpStatusCode.InternalServerError, VTResourceManager.GetString("TeltaTro.VectorTiling.MVTGeometryWriter.NotSupportedGeometryType", geometry.TypeName));
            }
        }

        private Point clip(Point point)
        {
            if (m_rectWindow.ContainsPoint(point.Data))
                return point;
            return null;
        }

        /// <summary>
        /// Inside points are kept in their original order; the array is sized for the worst case,
        /// trimmed to the number kept, and null is returned when none survive.
        /// </summary>
        private MultiPoint clip(MultiPoint multiPoint)
        {
            DPoint[] points = new DPoint[multiPoint.PointCount];
            int count = 0;
            foreach (DPoint point in multiPoint)
            {
                if (m_rectWindow.ContainsPoint(point))
                {
                    points[count] = point;
                    count++;
                }
            }
            if (count > 0)
            {
                Array.Resize(ref points, count);
                return new MultiPoint(multiPoint.CoordSys, points);
            }
            return null;
        }

        // SingleSegment Geometry
        private List<Curve> clip(LineString lineString)
        {
            // A fully inside line is wrapped whole in one Curve; otherwise the Cohen–Sutherland
            // pieces are returned, which may be an empty list rather than null.
            if (m_rectWindow.Contains(lineString))
                return new List<Curve>(1) { new Curve(lineString.CoordSys, lineString) };

            return CohenSutherland.clip(lineString, m_window);
        }

        // SingleSegment Geometry
        private MultiCurve clip(LineString lineString, bool dummy)
        {
            // No containment check is needed here because the public clip already returned
            // contained geometries unchanged.
            List<Curve> list = CohenSutherland.clip(lineString, m_window);
            if (list.Count > 0)
                return new MultiCurve(lineString.CoordSys, list.ToArray());
            return null;
        }

        // MultiSegment Geometry
        private MultiCurve clip(Curve curve)
        {
            List<Curve> list = new List<Curve>(curve.CurveSegmentCount);

            if (m_rectWindow.Contains(curve))
                list.Add(curve);
            else
            {
                // Each segment is cast to LineString and clipped on its own, and its pieces are
                // appended in segment order, so one curve can become several curves.
                for (int i = 0; i < curve.CurveSegmentCount; i++)
                {
                    List<Curve> ls = clip(curve[i] as LineString);
                    if (ls != null)
                        list.AddRange(ls);
                }
            }
            if (list.Count > 0)
                return new MultiCurve(curve.CoordSys, list.ToArray());
            return null;
        }

        // MultiSegment Geometry
        private MultiCurve clip(MultiCurve multiCurve)
        {
            List<Curve> list = new List<Curve>(multiCurve.CurveCount);
            foreach (Curve curve in multiCurve)
            {
                // Each curve's clipped pieces are flattened into a single list for one MultiCurve.
                MultiCurve mc = clip(curve);
                if (mc != null)
                {
                    for (int j = 0; j < mc.CurveCount; j++)
                        list.Add(mc[j]);
                }
            }
            if (list.Count > 0)
                return new MultiCurve(multiCurve.CoordSys, list.ToArray());
            return null;
        }

        private Ring clip(Ring ring)
        {
            if (m_rectWindow.Contains(ring))
                return ring;
            // Rings that are not wholly inside are clipped with Sutherland–Hodgman against the raw
            // window.
            return SutherlandHodgeman.clip(ring, m_window);
        }

        private MultiPolygon clip(Polygon polygon)
        {
            if (m_rectWindow.Contains(polygon))
                return new MultiPolygon(polygon.CoordSys, polygon);
            // The exterior and each interior are clipped independently, and every surviving ring
            // goes into one ring array for the MultiPolygon constructor.
            List<Ring> list = new List<Ring>(polygon.InteriorCount + 1);
            if (polygon.Exterior != null)
            {
                Ring ring = clip(polygon.Exterior);
                if (ring != null)
                    list.Add(ring);
            }
            IRingEnumerator e = polygon.GetInteriorEnumerator();
            while (e.MoveNext())
            {
                Ring ring = clip(e.Current);
                if (ring != null)
                    list.Add(ring);
            }
            if (list.Count > 0)
                return new MultiPolygon(polygon.CoordSys, list.ToArray());
            return null;
        }

        /// <summary>
        /// Rebuilds a flat ring list from each clipped polygon, exterior first and then interiors,
        /// and makes one MultiPolygon from all of them.
        /// </summary>
        private MultiPolygon clip(MultiPolygon multiPolygon)
        {
            List<Ring> list = new List<Ring>();
            foreach (Polygon polygon in multiPolygon)
            {
                MultiPolygon mp = clip(polygon);
                if (mp != null)
                {
                    foreach (Polygon p in mp)
                    {
                        list.Add(new Ring(multiPolygon.CoordSys, p.Exterior));
                        // Interiors are read from the clipped polygon, not from the
                        // unclipped source one.
                        IRingEnumerator e = p.GetInteriorEnumerator();
                        while (e.MoveNext())
                            list.Add(new Ring(multiPolygon.CoordSys, e.Current));
                    }
                }
            }
            if (list.Count > 0)
                return new MultiPolygon(multiPolygon.CoordSys, list.ToArray());
            return null;
        }
    }
}
