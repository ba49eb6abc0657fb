using System;
using System.Collections.Generic;
using MICoordSys = TeltaTro.Geometry.CoordSys;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System.Text;
using System.Xml;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// This class can be used to write out geometries to gml
    /// </summary>
    public sealed class Gml3Writer
    {
        /// <summary>
        /// Namespace for the non-GML elements Rectangle, Line, RoundedRect, Ellipse and Arc and
        /// their child elements.
        /// </summary>
        private const string NamespaceURI = "http://www.teltatro.com/mxp";

        /// <summary>
        /// Private constructor; every member is static.
        /// </summary>
        private Gml3Writer() { }

        #region Methods to write arbitrary gml elements (Not TeltaTro Geometry)
        /// <summary>
        /// Publishes the points
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter used to publish the gml</param>
        /// <param name="points">The points to publish</param>
        public static void PublishCoordinates(XmlWriter xmlWriter, DPoint[] points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // Even in this writer, coordinates go in the GML_NAMESPACE_URI namespace, not the 3.2
            // one.
            xmlWriter.WriteStartElement("coordinates", GmlUtilities.GML_NAMESPACE_URI);
            StringBuilder builder = new StringBuilder();
            foreach (DPoint point in points)
            {
                // Invariant formatting keeps the comma usable as the x,y separator; pairs are
                // joined by spaces and the trailing space is trimmed.
                builder.Append(XmlConvert.ToString(point.x));
                builder.Append(',');
                builder.Append(XmlConvert.ToString(point.y));
                builder.Append(" ");
            }

            xmlWriter.WriteString(builder.ToString().Trim());
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a DPoint and an the CoordSys associated with it
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter used to publish the XML</param>
        /// <param name="point">The DPoint to be published</param>
        /// <param name="coordSys">The CoordSys associated with the given DPoint</param>
        public static void PublishPoint(XmlWriter xmlWriter, DPoint point, MICoordSys coordSys)
        {
            xmlWriter.WriteStartElement("Point", GmlUtilities.GML_NAMESPACE_URI);
            if (coordSys != null)
            {
                // GetSrsName is called with false, so the short "EPSG:code" form is written here
                // too.
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(coordSys, false));
            }

            // Publish points
            PublishCoordinates(xmlWriter, new DPoint[1] { point });
            xmlWriter.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Publishes a TeltaTro Point object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="point">The TeltaTro Point, must not be null</param>
        public static void PublishPoint(XmlWriter xmlWriter, Point point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // srsName is always written when the point has a coordinate system; this overload has
            // no writeSrs switch.
            PublishPoint(xmlWriter, point.Data, point.CoordSys);
        }

        /// <summary>
        /// Publishes a TeltaTro Envelope object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="rect">The DRect bounds to write</param>
        /// <param name="coordSys">The CoordSys associated with the given DRect</param>
        public static void PublishEnvelope(XmlWriter xmlWriter, DRect rect, MICoordSys coordSys)
        {
            // Writes the envelope as a coordinates list from DefiningPoints.
            xmlWriter.WriteStartElement("Envelope", GmlUtilities.GML_NAMESPACE_URI);
            if (coordSys != null)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(coordSys, false));
            }

            // Publish
            PublishCoordinates(xmlWriter, rect.DefiningPoints());
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Envelope (representing a simple Bounding Box) object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="envelope">The TeltaTro Envelope, must not be null</param>
        public static void PublishEnvelope(XmlWriter xmlWriter, Envelope envelope)
        {
            if (envelope == null)
            {
                throw new ArgumentNullException("envelope");
            }

            PublishEnvelope(xmlWriter, envelope.Bounds, envelope.CoordSys);
        }

        /// <summary>
        /// Publish the gml3.2:boundedBy element for gml3.2
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="rect">The rectangle to use for publishing the gml3.2:Envelope element</param>
        /// <param name="coordSys">The coordinate system to use</param>
        public static void PublishBoundedBy(XmlWriter xmlWriter, DRect rect, MICoordSys coordSys)
        {
            // Always writes a boundedBy element, even with no usable extent.
            xmlWriter.WriteStartElement("boundedBy", GmlUtilities.GML_NAMESPACE_URI);
            // If this envelope is missing (null r0 dimension) then output gml3.2:null element with "missing" tag
            // according to gml 3.2 spec Null lexical values:
            //  inapplicable, missing, template, unknown, withheld=unset, "" 
            if (rect.Width() != 0 || rect.Height() != 0)
                PublishEnvelope(xmlWriter, rect, coordSys);
            else
                xmlWriter.WriteElementString("Null", GmlUtilities.GML_NAMESPACE_URI, "missing");
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publish the gml3.2:boundedBy element for gml3.2
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="envelope">The envelope to use for publishing the gml3.2:Envelope element</param>
        public static void PublishBoundedBy(XmlWriter xmlWriter, Envelope envelope)
        {
            // A null envelope falls back to a zero rectangle, which the overload writes as Null
            // "missing".
            DRect rect = new DRect(0, 0, 0, 0);
            MICoordSys coordSys = null;
            if (envelope != null)
            {
                rect = envelope.Bounds;
                coordSys = envelope.CoordSys;
            }
            PublishBoundedBy(xmlWriter, rect, coordSys);
        }


        /// <summary>
        /// Publishes a TeltaTro Rectangle object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="rect">The TeltaTro Rectangle, must not be null</param>
        public static void PublishRectangle(XmlWriter xmlWriter, Rectangle rect)
        {
            if (rect == null)
            {
                throw new ArgumentNullException("rect");
            }

           // The Rectangle wrapper is in the custom namespace, and the Envelope inside it is in
           // the GML namespace.
           xmlWriter.WriteStartElement("Rectangle", NamespaceURI);
            PublishEnvelope(xmlWriter, rect.Data, rect.CoordSys);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiCurve that is a legacy line as a Line element with start and end points
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiCurve">The TeltaTro MultiCurve, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiCurve is written</param>
        public static void PublishLine(XmlWriter xmlWriter, MultiCurve multiCurve, bool writeSrs)
        {
            if (multiCurve == null)
            {
                throw new ArgumentNullException("multiCurve");
            }

            // Only legacy lines are accepted, because only the start and end points of the first
            // curve are written.
            if (!multiCurve.IsLegacyLine)
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.WrongPropertyValue", "multiCurve.IsLegacyLine", "true"));
            }

            // Only the first curve is read. If the multi-curve has more curves, they are not
            // written.
            Curve curve = multiCurve[0];
            xmlWriter.WriteStartElement("Line", NamespaceURI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiCurve.CoordSys, false));
            }

            xmlWriter.WriteStartElement("StartPoint", NamespaceURI);
            // Each endpoint is written as a one-point coordinates list.
            PublishCoordinates(xmlWriter, new DPoint[1] { curve.StartPoint });
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("EndPoint", NamespaceURI);
            PublishCoordinates(xmlWriter, new DPoint[1] { curve.EndPoint });
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MeasureType object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="name">The name of the property, must not be null</param>
        /// <param name="ns">The namespace of the property, must not be null</param>
        /// <param name="scalar">The numeric value to write</param>
        /// <param name="units">The units associated with the given numeric value</param>
        public static void PublishMeasureType(XmlWriter xmlWriter, string name, string ns, double scalar, DistanceUnit units)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            xmlWriter.WriteStartElement(name, ns);
            xmlWriter.WriteAttributeString("uom", "teltatro:length " + DistanceUnitMap.GetDistanceUnitCode(units));
            xmlWriter.WriteString(XmlConvert.ToString(scalar));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes out the given TeltaTro rounded rectangle in MXP XML format.
        /// </summary>
        /// <param name="xmlWriter">The XML writer to write out on.</param>
        /// <param name="rr">The TeltaTro rounded rectangle to write out.</param>
        public static void PublishRoundedRect(XmlWriter xmlWriter, RoundedRectangle rr)
        {
            if (rr == null)
            {
                throw new ArgumentNullException("rr");
            }

            xmlWriter.WriteStartElement("RoundedRect", NamespaceURI);
            PublishEnvelope(xmlWriter, rr.Data, rr.CoordSys);
            // Non-earth coordinate systems measure the radius as a Cartesian distance; all others
            // measure it on the sphere. rr.CoordSys is dereferenced without a null check.
            DistanceType dt = CoordSysType.NonEarth == rr.CoordSys.Type ? DistanceType.Cartesian : DistanceType.Spherical;
            // The radius is computed in the coordinate system's own units, and the same units are
            // written to uom so the two agree.
            PublishMeasureType(xmlWriter, "CornerRadius", NamespaceURI, rr.CornerRadius(rr.CoordSys.Units, dt), rr.CoordSys.Units);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Ellipse object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="ellipse">The TeltaTro Ellipse, must not be null</param>
        public static void PublishEllipse(XmlWriter xmlWriter, Ellipse ellipse)
        {
            if (ellipse == null)
            {
                throw new ArgumentNullException("ellipse");
            }

            xmlWriter.WriteStartElement("Ellipse", NamespaceURI);
            PublishEnvelope(xmlWriter, ellipse.Data, ellipse.CoordSys);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Arc object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="arc">The TeltaTro Arc, must not be null</param>
        public static void PublishArc(XmlWriter xmlWriter, LegacyArc arc)
        {
            if (arc == null)
            {
                throw new ArgumentNullException("arc");
            }

            xmlWriter.WriteStartElement("Arc", NamespaceURI);
            // Get the data as a DRect from the Arc
            PublishEnvelope(xmlWriter, arc.Data, arc.CoordSys);
            // The angles are tagged with the coordinate system's distance unit code, using the
            // same MeasureType format as lengths.
            PublishMeasureType(xmlWriter, "StartAngle", NamespaceURI, arc.BeginAngle, arc.CoordSys.Units);
            PublishMeasureType(xmlWriter, "EndAngle", NamespaceURI, arc.EndAngle, arc.CoordSys.Units);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiPoint object to XML
        /// If the MultiPoint has zero points this method does nothing.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiPoint">The TeltaTro MultiPoint, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiPoint is written</param>
        public static void PublishMultiPoint(XmlWriter xmlWriter, MultiPoint multiPoint, bool writeSrs)
        {
            if (multiPoint == null)
            {
                throw new ArgumentNullException("multiPoint");
            }

            // An empty MultiPoint writes nothing at all.
            if (multiPoint.PointCount == 0)
            {
                return;
            }

            xmlWriter.WriteStartElement("MultiPoint", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiPoint.CoordSys, false));
            }

            // A single pointMembers wrapper holds all points, each written without srsName.
            xmlWriter.WriteStartElement("pointMembers", GmlUtilities.GML_NAMESPACE_URI);
            foreach (DPoint point in multiPoint)
            {
                PublishPoint(xmlWriter, point, null);
            }

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro LineString object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="segment">The TeltaTro LineString segment (control point container), must not be null</param>
        public static void PublishLineStringSegment(XmlWriter xmlWriter, LineString segment)
        {
            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            // An empty segment writes nothing, so segments may hold fewer children than the curve
            // has segments.
            if (segment.ControlPointCount == 0)
            {
                return;
            }

            xmlWriter.WriteStartElement("LineStringSegment", GmlUtilities.GML_NAMESPACE_URI);
            PublishCoordinates(xmlWriter, segment.GetControlPoints());
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publish TeltaTro Curve as gml3.2:Curve, a gml3.2:Curve is composite like TeltaTro's Polyline
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="curve">The TeltaTro Curve, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Curve is written</param>
        public static void PublishCurve(XmlWriter xmlWriter, Curve curve, bool writeSrs)
        {
            if (curve == null)
            {
                throw new ArgumentNullException("curve");
            }

            xmlWriter.WriteStartElement("Curve", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(curve.CoordSys, false));
            }
            // TeltaTro Curve has limited option of GML line segments, write LineStringSegment instead of Arc segments
            if (curve.CurveSegmentCount != 0)
            {
                xmlWriter.WriteStartElement("segments", GmlUtilities.GML_NAMESPACE_URI);
                foreach (CurveSegment curveSegment in curve)
                {
                    // Every segment is assumed to be a LineString; any other segment type makes
                    // the cast throw.
                    LineString segment = (LineString)curveSegment;
                    // Here actually a LineString is a member of the TeltaTro Polyline(Curve) GeometryList
                    PublishLineStringSegment(xmlWriter, segment);

                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publish TeltaTro LineString directly as gml3.2:LineString
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="curve">The TeltaTro Curve, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Curve is written</param>
        public static void PublishLineString(XmlWriter xmlWriter, Curve curve, bool writeSrs)
        {
            if (curve == null)
            {
                throw new ArgumentNullException("curve");
            }

            xmlWriter.WriteStartElement("LineString", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(curve.CoordSys, false));
            }
            // Shared joints are written once because of the flattening in
            // GetPointsFromCurveSegmentList.
            PublishCoordinates(xmlWriter, GetPointsFromCurveSegmentList(curve));
            xmlWriter.WriteEndElement();
        }


        /// <summary>
        /// Publishes a TeltaTro MultiCurve object to XML as gml3.2:MultiCurve
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiCurve">The TeltaTro MultiCurve, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiCurve is written</param>
        public static void PublishMultiCurve(XmlWriter xmlWriter, MultiCurve multiCurve, bool writeSrs)
        {
            if (multiCurve == null)
            {
                throw new ArgumentNullException("multiCurve");
            }

            xmlWriter.WriteStartElement("MultiCurve", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiCurve.CoordSys, false));
            }

            // An empty MultiCurve is written as an element with no curveMembers wrapper.
            if (multiCurve.CurveCount != 0)
            {
                xmlWriter.WriteStartElement("curveMembers", GmlUtilities.GML_NAMESPACE_URI);
                foreach (Curve curve in multiCurve)
                {
                    // Members are written as Curve, with segments, and without srsName.
                    PublishCurve(xmlWriter, curve, false);
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiCurve with legacy line type object to XML as gml3.2:MultiLineString
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiCurve">The TeltaTro MultiCurve, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiCurve is written</param>
        public static void PublishMultiLineString(XmlWriter xmlWriter, MultiCurve multiCurve, bool writeSrs)
        {
            if (multiCurve == null)
            {
                throw new ArgumentNullException("multiCurve");
            }

            xmlWriter.WriteStartElement("MultiLineString", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiCurve.CoordSys, false));
            }
            
            // With no curves this yields an empty MultiLineString element.
            foreach (Curve curve in multiCurve)
            {
                xmlWriter.WriteStartElement("lineStringMember", GmlUtilities.GML_NAMESPACE_URI);
                PublishLineString(xmlWriter, curve, false);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Ring object to XML as gml3.2:LinearRing, used for TeltaTro ring attributes
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="ring">The TeltaTro Ring, must not be null or the CurveSegmentCount property is 0</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Ring is written</param>
        public static void PublishLinearRing(XmlWriter xmlWriter, Ring ring, bool writeSrs)
        {
            if (ring == null)
            {
                throw new ArgumentNullException("ring");
            }

            // An empty ring throws, which also aborts a polygon in the middle of writing its
            // exterior or interior.
            if (ring.CurveSegmentCount == 0)
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.RingEmpty"), "ring");
            }

            xmlWriter.WriteStartElement("LinearRing", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(ring.CoordSys, false));
            }

            DPoint[] points = GetPointsFromCurveSegmentList(ring);
            PublishCoordinates(xmlWriter, points);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Ring object to gml3.2 element, used for TeltaTro ring attributes
        /// Ring should be written to gml as a LinearRing element. SHP element 'Ring' is not part of gml specification
        /// This method is kept for backward compatibility in this class.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="ring">The TeltaTro Ring, must not be null or the CurveSegmentCount property is 0</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Ring is written</param>
        public static void PublishRing(XmlWriter xmlWriter, Ring ring, bool writeSrs)
        {
            if (ring == null)
            {
                throw new ArgumentNullException("ring");
            }

            if (ring.CurveSegmentCount == 0)
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.RingEmpty"), "ring");
            }

            // Each segment becomes its own curveMember, Curve and segments nesting, so the
            // segments stay separate rather than being merged into one point list.
            xmlWriter.WriteStartElement("Ring", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(ring.CoordSys, false));
            }

            // Ring inherits from CurveSegmentList
            // Write gml element curveMember
            foreach (CurveSegment curveSegment in ring)
            {
                LineString segment = (LineString)curveSegment;
                xmlWriter.WriteStartElement("curveMember", GmlUtilities.GML_NAMESPACE_URI);
                xmlWriter.WriteStartElement("Curve", GmlUtilities.GML_NAMESPACE_URI);
                xmlWriter.WriteStartElement("segments", GmlUtilities.GML_NAMESPACE_URI);
                PublishLineStringSegment(xmlWriter, segment);
                // These closes match, innermost first, the three start elements opened above.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Polygon object to XML as gml3.2:Polygon
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="polygon">The TeltaTro Polygon, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Polygon is written</param>
        public static void PublishPolygon(XmlWriter xmlWriter, Polygon polygon, bool writeSrs)
        {
            if (polygon == null)
            {
                throw new ArgumentNullException("polygon");
            }

            xmlWriter.WriteStartElement("Polygon", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(polygon.CoordSys, false));
            }
            // Exterior
            xmlWriter.WriteStartElement("exterior", GmlUtilities.GML_NAMESPACE_URI);
            // Same rings as GML 2, but in exterior and interior wrappers.
            PublishLinearRing(xmlWriter, polygon.Exterior, false);
            xmlWriter.WriteEndElement();
            // Interior
            if (polygon.InteriorCount != 0)
            {
                IRingEnumerator interiorEnumerator = polygon.GetInteriorEnumerator();
                while (interiorEnumerator.MoveNext())
                {
                    xmlWriter.WriteStartElement("interior", GmlUtilities.GML_NAMESPACE_URI);
                    PublishLinearRing(xmlWriter, interiorEnumerator.Current, false);
                    xmlWriter.WriteEndElement();
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiPolygon object to XML as gml3.2:MultiSurface XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiPolygon">The TeltaTro MultiPolygon, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiPolygon is written</param>
        public static void PublishMultiSurface(XmlWriter xmlWriter, MultiPolygon multiPolygon, bool writeSrs)
        {
            if (multiPolygon == null)
            {
                throw new ArgumentNullException("multiPolygon");
            }

            xmlWriter.WriteStartElement("MultiSurface", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiPolygon.CoordSys, false));
            }

            // With no polygons, the surfaceMembers wrapper is left out.
            if (multiPolygon.PolygonCount != 0)
            {
                xmlWriter.WriteStartElement("surfaceMembers", GmlUtilities.GML_NAMESPACE_URI);
                foreach (Polygon polygon in multiPolygon)
                {
                    // Members go directly inside surfaceMembers with no per-polygon wrapper.
                    PublishPolygon(xmlWriter, polygon, false);
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiPolygon object to XML as a MultiPolygon element
        /// This method is kept for backward compatibility in this class.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiPolygon">The TeltaTro MultiPolygon, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro MultiPolygon is written</param>
        public static void PublishMultiPolygon(XmlWriter xmlWriter, MultiPolygon multiPolygon, bool writeSrs)
        {
            if (multiPolygon == null)
            {
                throw new ArgumentNullException("multiPolygon");
            }

            xmlWriter.WriteStartElement("MultiPolygon", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiPolygon.CoordSys, false));
            }

            // Each polygon gets its own polygonMember wrapper, unlike PublishMultiSurface.
            foreach (Polygon polygon in multiPolygon)
            {
                xmlWriter.WriteStartElement("polygonMember", GmlUtilities.GML_NAMESPACE_URI);
                PublishPolygon(xmlWriter, polygon, false);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();

        }

        /// <summary>
        /// Publishes a TeltaTro FeatureGeometryCollection object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="fgc">The TeltaTro FeatureGeometryCollection, must not be null</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro FeatureGeometryCollection is written</param>
        public static void PublishMultiGeometry(XmlWriter xmlWriter, FeatureGeometryCollection fgc, bool writeSrs)
        {
            if (fgc == null)
            {
                throw new ArgumentNullException("fgc");
            }

            xmlWriter.WriteStartElement("MultiGeometry", GmlUtilities.GML_NAMESPACE_URI);
            if (writeSrs)
            {
                xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(fgc.CoordSys, false));
            }

            // An empty collection writes MultiGeometry without geometryMembers, where GML 2 throws
            // instead.
            if (fgc.FeatureGeometryCount != 0)
            {
                xmlWriter.WriteStartElement("geometryMembers", GmlUtilities.GML_NAMESPACE_URI);
                foreach (FeatureGeometry fg in fgc)
                {
                    // Member types the switch doesn't list, and rounded rectangles, are skipped
                    // and leave no output.
                    switch (fg.Type)
                    {
                        case GeometryType.MultiPoint:
                            PublishMultiPoint(xmlWriter, (MultiPoint)fg, false);
                            break;
                        case GeometryType.MultiCurve:
                            PublishMultiCurve(xmlWriter, (MultiCurve)fg, false);
                            break;
                        case GeometryType.MultiPolygon:
                            PublishMultiSurface(xmlWriter, (MultiPolygon)fg, false);
                            break;
                        case GeometryType.RoundedRectangle:
                            break;
                    }// switch (fg.Type)
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Flatten the argument curve into an array of DPoint
        /// </summary>
        /// <param name="csl"></param>
        /// <returns></returns>
        public static DPoint[] GetPointsFromCurveSegmentList(CurveSegmentList csl)
        {
            int index = 0;
            DPoint[] pts = new DPoint[csl.ControlPointCount];
            foreach (CurveSegment cs in csl)
            {
                // Assumes every segment is a LineString; any other segment type makes the cast
                // throw.
                DPoint[] cps = ((LineString)cs).GetControlPoints();
                int cpsLength = cps.Length;
                cps.CopyTo(pts, index);
                // Decrement the insertion point by one, as control points are shared
                // between segments.
                index += cpsLength - 1;
            }
            return pts;
        }
    }
}
