/*
 * Writes geometries as GML 3.2 elements into a caller-supplied XmlWriter, using only static
 * methods and no shared state. Composite writers nest the simpler ones: MultiGeometry calls the
 * multi writers, MultiCurve calls Curve, which calls LineStringSegment, and MultiSurface calls
 * Polygon, which calls LinearRing. Each branch ends in PublishCoordinates ("x,y" pairs) or
 * PublishPosList (flat "x y" list). Every method closes each element it opens, so the writer is
 * left where it started. Most object elements get a gml:id built from featureName and a new GUID,
 * so ids differ on every call even for the same feature.
 */
namespace TeltaTro.Persistence;

using System;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Geometry;

/// <summary>
/// This class can be used to publish TeltaTro CoreTypes geometries in GML 3.2
/// </summary>
public sealed class Gml3_2Writer
{
    private const int ELLIPSE_RESOLUTION = 30;

    /// <summary>
    /// Namespace of the wfs:boundedBy wrapper that PublishBoundedBy writes; its children still use
    /// the GML 3.2 namespace.
    /// </summary>
    public const String WFS_2_0_NAMESPACE_URI = "http://www.opengis.net/wfs/2.0";

    public const String WFS_2_0_SCHEMA_LOCATION = "http://schemas.opengis.net/wfs/2.0/";

    /// <summary>
    /// All members are static, so the private constructor keeps the class from being instantiated.
    /// </summary>
    private Gml3_2Writer()
    {
    }

    /// <summary>
    /// Publishes the xml for the GML3.2 TeltaTro.Geometry.CurveSegment
    /// </summary>
    public static void PublishLineStringSegment(XmlWriter xmlWriter, LineString segment)
    {
        if (segment == null)
        {
            throw new ArgumentNullException("segment");
        }

        // An empty segment writes nothing at all, not even an empty LineStringSegment element.
        if (segment.ControlPointCount == 0)
            return;

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.LINE_STRING_SEGMENT, "http://www.opengis.net/gml/3.2");

        PublishCoordinates(xmlWriter, segment.GetControlPoints());

        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Point
    /// </summary>
    /// <param name="point">The actual point in geographic space.</param>
    /// <param name="coordSys">The coord sys for the point</param>
    /// <param name="featureName">The feature name.</param>
    public static void PublishPoint(XmlWriter xmlWriter, DPoint point, CoordSys coordSys, string featureName)
    {
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.POINT, "http://www.opengis.net/gml/3.2");

        // The id joins featureName, GmlUtilities.UnderbarChar and a fresh GUID, so two calls with
        // the same featureName still yield distinct ids.
        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        // A null coordSys simply leaves out srsName.
        if (coordSys != null)
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(coordSys, true));

        // The single point goes through the same coordinates writer as lines, as a one-element
        // array.
        PublishCoordinates(xmlWriter, new DPoint[] { point });

        xmlWriter.WriteEndElement(); //Point
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Point
    /// </summary>
    /// <param name="point">Point.</param>
    /// <param name="featureName">The feature name.</param>
    public static void PublishPoint(XmlWriter xmlWriter, Point point, string featureName)
    {
        if (point == null)
        {
            throw new ArgumentNullException("point");
        }

        PublishPoint(xmlWriter, point.Data, point.CoordSys, featureName);
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.MultiPoint
    /// </summary>
    /// <param name="featureName">The feature name.</param>
    public static void PublishMultiPoint(XmlWriter xmlWriter, MultiPoint multiPoint, bool writeSrs, string featureName)
    {
        if (multiPoint == null)
        {
            throw new ArgumentNullException("multiPoint");
        }

        // An empty MultiPoint writes no element, so the caller's enclosing element may end up
        // empty.
        if (multiPoint.PointCount == 0)
        {
            return;
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.MULTI_POINT, "http://www.opengis.net/gml/3.2");

        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(multiPoint.CoordSys, true));
        }

        // Add the point members
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.POINT_MEMBERS, "http://www.opengis.net/gml/3.2");

        // Each member point writes its own srsName whenever multiPoint.CoordSys is non-null,
        // whatever writeSrs says, because the DPoint overload only checks coordSys.
        foreach (DPoint point in multiPoint)
            PublishPoint(xmlWriter, point, multiPoint.CoordSys, featureName);

        // </gml:pointMembers>
        xmlWriter.WriteEndElement();
        // </gml:MultiPoint>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Curve.
    /// </summary>
    public static void PublishCurve(XmlWriter xmlWriter, Curve curve, bool writeSrs, string featureName)
    {
        if (curve == null)
        {
            throw new ArgumentNullException("curve");
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.CURVE, "http://www.opengis.net/gml/3.2");
        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        if (writeSrs)
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(curve.CoordSys, true));

        // A curve without segments still writes a gml:Curve with id and srsName but no segments
        // child.
        if (curve.CurveSegmentCount != 0)
        {
            xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.SEGMENTS, "http://www.opengis.net/gml/3.2");

            foreach (CurveSegment seg in curve)
            {
                // Every segment must be a LineString; any other CurveSegment type throws
                // InvalidCastException here.
                var line = (LineString)seg;
                PublishLineStringSegment(xmlWriter, line);
            }

            // </gml:segments>
            xmlWriter.WriteEndElement();
        }

        // </gml:Curve>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.MultiCurve.
    /// </summary>
    public static void PublishMultiCurve(XmlWriter xmlWriter, MultiCurve multiCurve, bool writeSrs, string featureName)
    {
        if (multiCurve == null)
        {
            throw new ArgumentNullException("multiCurve");
        }

        // A MultiCurve with one curve is written as a bare gml:Curve with no MultiCurve wrapper,
        // and writeSrs and featureName pass through unchanged.
        if (multiCurve.CurveCount <= 1)
        {
            PublishCurve(xmlWriter, multiCurve[0], writeSrs, featureName);
            return;
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.MULTI_CURVE, "http://www.opengis.net/gml/3.2");

        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        // Member curves get the same writeSrs flag, so with true each curve repeats srsName
        // beneath the MultiCurve one.
        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(multiCurve.CoordSys, true));
        }

        // Add the curve members
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.CURVE_MEMBERS, "http://www.opengis.net/gml/3.2");

        // Add the curves.
        foreach (Curve curve in multiCurve)
            PublishCurve(xmlWriter, curve, writeSrs, featureName);

        // </gml:curveMembers>
        xmlWriter.WriteEndElement();

        // </gml:MultiCurve>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Ring as a LinearRing.
    /// </summary>
    public static void PublishLinearRing(XmlWriter xmlWriter, Ring ring, bool writeSrs)
    {
        if (ring == null)
        {
            throw new ArgumentNullException("ring");
        }

        // An empty ring fails with a localized message instead of writing a LinearRing with an
        // empty posList.
        if (ring.CurveSegmentCount == 0)
        {
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.RingEmpty"), "ring");
        }

        // <gml:LinearRing>
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.LINEAR_RING, "http://www.opengis.net/gml/3.2");
        // Rings are written as one posList built by joining all segment points; PublishPolygon
        // passes false here because the Polygon element already carries srsName.
        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(ring.CoordSys, true));
        }

        // <gml:posList>
        PublishPosList(xmlWriter, GetPointsFromCurveSegmentList(ring));

        // </gml:LinearRing>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Polygon.
    /// </summary>
    public static void PublishPolygon(XmlWriter xmlWriter, Polygon polygon, bool writeSrs, string featureName)
    {
        if (polygon == null)
        {
            throw new ArgumentNullException("polygon");
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.POLYGON, "http://www.opengis.net/gml/3.2");
        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(polygon.CoordSys, true));
        }

        // outer ring
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.EXTERIOR, "http://www.opengis.net/gml/3.2");
        // The exterior ring is always written; a ring with no segments throws from
        // PublishLinearRing after the exterior start tag is open.
        PublishLinearRing(xmlWriter, polygon.Exterior, false);
        xmlWriter.WriteEndElement(); // </gml:exterior>

        // inner rings
        if (polygon.InteriorCount != 0)
        {
            // Each interior ring gets its own gml:interior wrapper, in enumerator order.
            for (IRingEnumerator ire = polygon.GetInteriorEnumerator(); ire.MoveNext();)
            {
                xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.INTERIOR, "http://www.opengis.net/gml/3.2");

                PublishLinearRing(xmlWriter, ire.Current, false);

                // </gml:interior>
                xmlWriter.WriteEndElement();
            }
        }

        // </gml:Polygon>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.MultiPolygon.
    /// </summary>
    public static void PublishMultiSurface(XmlWriter xmlWriter, MultiPolygon multiPolygon, bool writeSrs, string featureName)
    {
        if (multiPolygon == null)
        {
            throw new ArgumentNullException("multiPolygon");
        }

        // A single polygon is written as a bare gml:Polygon with no MultiSurface wrapper.
        if (multiPolygon.PolygonCount <= 1)
        {
            PublishPolygon(xmlWriter, multiPolygon[0], writeSrs, featureName);
            return;
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.MULTI_SURFACE, "http://www.opengis.net/gml/3.2");

        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
           featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(multiPolygon.CoordSys, true));
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.SURFACE_MEMBERS, "http://www.opengis.net/gml/3.2");

        foreach (Polygon polygon in multiPolygon)
        {
            // Member polygons pass false for writeSrs, so only the MultiSurface carries srsName.
            PublishPolygon(xmlWriter, polygon, false, featureName);
        }

        // </gml:surfaceMembers>
        xmlWriter.WriteEndElement();
        // </gml:MultiSurface>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.MultiGeometry.
    /// </summary>
    public static void PublishMultiGeometry(XmlWriter xmlWriter, FeatureGeometryCollection fgc, bool writeSrs, string featureName)
    {
        if (fgc == null)
        {
            throw new ArgumentNullException("fgc");
        }

        // <gml:MultiGeometry>
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.MULTI_GEOMETRY, "http://www.opengis.net/gml/3.2");

        xmlWriter.WriteAttributeString(GmlElements.PREFIX, GmlElements.ID, "http://www.opengis.net/gml/3.2",
            featureName + GmlUtilities.UnderbarChar + Guid.NewGuid().ToString());

        if (writeSrs)
        {
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(fgc.CoordSys, true));
        }

        // <gml:geometryMembers>
        if (fgc.FeatureGeometryCount != 0)
        {
            // An empty collection writes a MultiGeometry with no geometryMembers child.
            xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.GEOMETRY_MEMBERS, "http://www.opengis.net/gml/3.2");

            foreach (FeatureGeometry geom in fgc)
            {
                // Members always pass true for writeSrs, whatever the caller asked, and types
                // other than these three cases are skipped with no output.
                switch (geom.Type)
                {
                    case GeometryType.MultiPoint:

                        PublishMultiPoint(xmlWriter, (MultiPoint)geom, true, featureName);
                        break;
                    case GeometryType.MultiCurve:

                        PublishMultiCurve(xmlWriter, (MultiCurve)geom, true, featureName);
                        break;
                    case GeometryType.MultiPolygon:

                        PublishMultiSurface(xmlWriter, (MultiPolygon)geom, true, featureName);
                        break;
                }
            }

            // </gml:geometryMembers>
            xmlWriter.WriteEndElement();
        }

        // </gml:MultiGeometry>
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publishes the xml for the GML 3.2 TeltaTro.Geometry.Envelope.
    /// </summary>
    public static void PublishEnvelope(XmlWriter xmlWriter, DRect rect, CoordSys coordSys)
    {
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.ENVELOPE, "http://www.opengis.net/gml/3.2");
        if (coordSys != null)
            xmlWriter.WriteAttributeString(GmlAttributes.SRS_NAME, GmlUtilities.GetSrsName(coordSys, true));

        // The rectangle's defining points go out in one coordinates element, in the order
        // DefiningPoints returns them.
        PublishCoordinates(xmlWriter, rect.DefiningPoints());

        xmlWriter.WriteEndElement(); // </gml:Envelope>
    }

    /// <summary>
    /// Publish wfs:boundedBy
    /// </summary>
    public static void PublishBoundedBy(XmlWriter xmlWriter, DRect rect, CoordSys coordSys, bool bInApplicable)
    {
        // Written with the wfs prefix in the WFS 2.0 namespace, while the envelope or Null inside
        // uses GML 3.2.
        xmlWriter.WriteStartElement("wfs", GmlElements.BOUNDED_BY, WFS_2_0_NAMESPACE_URI);

        // Only a rectangle with zero width and zero height counts as no bounds, so a single point
        // gets a gml:Null in place of an envelope, while a horizontal line keeps its envelope.
        if (rect.Width() != 0 || rect.Height() != 0)
            PublishEnvelope(xmlWriter, rect, coordSys);
        // There is no bounded-by information 
        else if (bInApplicable)
            xmlWriter.WriteElementString(GmlElements.NULL, "http://www.opengis.net/gml/3.2", "inapplicable");
        else
            xmlWriter.WriteElementString(GmlElements.NULL, "http://www.opengis.net/gml/3.2", "missing");

        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Publish wfs:boundedBy
    /// </summary>
    public static void PublishBoundedBy(XmlWriter xmlWriter, Envelope envelope, bool bInApplicable = false)
    {
        // A null envelope leaves a zero-size rectangle and no coordinate system, which
        // PublishBoundedBy writes as gml:Null "missing", or "inapplicable" if asked.
        var rect = new DRect(0, 0, 0, 0);
        CoordSys coordSys = null;

        if (envelope != null)
        {
            rect = envelope.Bounds;
            coordSys = envelope.CoordSys;
        }

        PublishBoundedBy(xmlWriter, rect, coordSys, bInApplicable);
    }

    /// <summary>
    /// Returns the DPoint array from a TeltaTro.Geometry.CurveSegmentList
    /// </summary>
    public static DPoint[] GetPointsFromCurveSegmentList(CurveSegmentList csl)
    {
        // The array is sized by the list's ControlPointCount, and every segment must be a
        // LineString or the cast below throws.
        var dpoints = new DPoint[csl.ControlPointCount];

        var offset = 0;

        foreach (CurveSegment segment in csl)
        {
            var dpointsSeg = ((LineString)segment).GetControlPoints();
            var count = dpointsSeg.Length;
            dpointsSeg.CopyTo(dpoints, offset);
            // Advancing by count - 1 makes each segment's first point overwrite the previous
            // segment's last point. Segments of 3 and 4 points land at 0–2 and then 2–5, filling 6
            // slots, and CopyTo throws if the array is shorter.
            offset += count - 1;
        }

        return dpoints;
    }

    public static void PublishCoordinates(XmlWriter xmlWriter, DPoint[] points)
    {
        if (points == null)
        {
            throw new ArgumentNullException("points");
        }

        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.COORDINATES, "http://www.opengis.net/gml/3.2");

        // XmlConvert writes culture-invariant numbers, so decimal commas never clash with the
        // comma separator; points (1,2) and (3.5,4) give "1,2 3.5,4".
        var sb = new System.Text.StringBuilder();

        // Coordinates are written as "x,y" pairs separated by blanks.
        foreach (var p in points)
        {
            sb.Append(XmlConvert.ToString(p.x));
            sb.Append(',');
            sb.Append(XmlConvert.ToString(p.y));
            sb.Append(' ');
        }

        // Trim drops the trailing blank; an empty array writes an empty coordinates element.
        xmlWriter.WriteString(sb.ToString().Trim());
        xmlWriter.WriteEndElement(); // </gml:coordinates>
    }

    public static void PublishPosList(XmlWriter xmlWriter, DPoint[] points)
    {
        if (points == null)
        {
            throw new ArgumentNullException("points");
        }

        // Same loop as PublishCoordinates but with blanks only, so (1,2) and (3.5,4) give "1 2 3.5
        // 4".
        xmlWriter.WriteStartElement(GmlElements.PREFIX, GmlElements.POSLIST, "http://www.opengis.net/gml/3.2");

        var sb = new System.Text.StringBuilder();

        foreach (var p in points)
        {
            sb.Append(XmlConvert.ToString(p.x));
            sb.Append(' ');
            sb.Append(XmlConvert.ToString(p.y));
            sb.Append(' ');
        }

        xmlWriter.WriteString(sb.ToString().Trim());
        xmlWriter.WriteEndElement(); // </gml:posList>
    }
}
