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
    public sealed class Gml2Writer
    {
        /// <summary>
        /// Private constructor; every member is static.
        /// </summary>
        private Gml2Writer() { }

        #region Methods to write arbitrary gml elements (Not TeltaTro Geometry)
        /// <summary>
        /// Publishes the points
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter used to publish the gml</param>
        /// <param name="points">The points to publish</param>
        public static void PublishCoordinates(XmlWriter xmlWriter, DPoint[] points)
        {
            // Checked up front so nothing is written before the exception. An empty array is
            // allowed and yields an empty coordinates element.
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            xmlWriter.WriteStartElement("coordinates", GmlUtilities.GML_NAMESPACE_URI);
            // Pairs are "x,y" joined by single spaces. Two points (1,2) and (3.5,4) become "1,2
            // 3.5,4".
            StringBuilder builder = new StringBuilder();
            foreach (DPoint point in points)
            {
                // XmlConvert gives culture-invariant numbers, so a comma decimal separator never
                // appears and can't be confused with the x,y separator.
                builder.Append(XmlConvert.ToString(point.x));
                builder.Append(',');
                builder.Append(XmlConvert.ToString(point.y));
                builder.Append(" ");
            }

            // Trim drops the trailing space left after the last pair.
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
            // The srsName attribute has to be written right after the start element and before any
            // child content, so it comes before PublishCoordinates.
            xmlWriter.WriteStartElement("Point", GmlUtilities.GML_NAMESPACE_URI);
            if (coordSys != null)
            {
                // A null coordSys leaves srsName off. Member points inside multi-geometries rely
                // on this and pass null.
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
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro point is written</param>
        public static void PublishPoint(XmlWriter xmlWriter, Point point, bool writeSrs)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // Passing null when writeSrs is false reuses the null check in the DPoint overload to
            // drop the attribute.
            PublishPoint(xmlWriter, point.Data, writeSrs ? point.CoordSys : null);
        }

        /// <summary>
        /// Publishes a TeltaTro Box object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="rect">The DRect bounds to write</param>
        /// <param name="coordSys">The CoordSys associated with the given DRect</param>
        public static void PublishBox(XmlWriter xmlWriter, DRect rect, MICoordSys coordSys)
        {
            xmlWriter.WriteStartElement("Box", GmlUtilities.GML_NAMESPACE_URI);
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
        public static void PublishBox(XmlWriter xmlWriter, Envelope envelope)
        {
            if (envelope == null)
            {
                throw new ArgumentNullException("envelope");
            }

            // An envelope with a null CoordSys gets no srsName, because the DRect overload skips
            // it.
            PublishBox(xmlWriter, envelope.Bounds, envelope.CoordSys);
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
            // ns is passed to WriteStartElement without a check.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            xmlWriter.WriteStartElement(name, ns);
            // The uom value is "teltatro:length " followed by the unit code from DistanceUnitMap.
            xmlWriter.WriteAttributeString("uom", "teltatro:length " + DistanceUnitMap.GetDistanceUnitCode(units));
            xmlWriter.WriteString(XmlConvert.ToString(scalar));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiPoint object to XML
        /// If the MultiPoint has zero points this method does nothing.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiPoint">The TeltaTro MultiPoint, must not be null</param>
        public static void PublishMultiPoint(XmlWriter xmlWriter, MultiPoint multiPoint)
        {
            if (multiPoint == null)
            {
                throw new ArgumentNullException("multiPoint");
            }

            // Returns without writing anything, so the caller gets no element at all rather than
            // an empty MultiPoint.
            if (multiPoint.PointCount == 0)
            {
                return;
            }

            xmlWriter.WriteStartElement("MultiPoint", GmlUtilities.GML_NAMESPACE_URI);
            // srsName is always written here, so multiPoint.CoordSys is used without a null check.
            xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiPoint.CoordSys, false));
            foreach (DPoint point in multiPoint)
            {
                xmlWriter.WriteStartElement("pointMember", GmlUtilities.GML_NAMESPACE_URI);
                // Members pass a null coordinate system so only the parent carries srsName.
                PublishPoint(xmlWriter, point, null);
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Curve object to XML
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
            // Segments are flattened into one point list, so a multi-segment curve becomes a
            // single LineString.
            PublishCoordinates(xmlWriter, GetPointsFromCurveSegmentList(curve));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiCurve object to XML as a MultiLineString element.
        /// If the MultiCurve has zero curves this method does nothing.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiCurve">The TeltaTro MultiCurve, must not be null</param>
        public static void PublishMultiLineString(XmlWriter xmlWriter, MultiCurve multiCurve)
        {
            if (multiCurve == null)
            {
                throw new ArgumentNullException("multiCurve");
            }

            // An empty collection writes nothing at all, the same as PublishMultiPoint.
            if (multiCurve.CurveCount == 0)
            {
                return;
            }

            xmlWriter.WriteStartElement("MultiLineString", GmlUtilities.GML_NAMESPACE_URI);
            xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiCurve.CoordSys, false));
            foreach (Curve curve in multiCurve)
            {
                xmlWriter.WriteStartElement("lineStringMember", GmlUtilities.GML_NAMESPACE_URI);
                // false keeps srsName on the MultiLineString only.
                PublishLineString(xmlWriter, curve, false);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro Ring object to XML, used for TeltaTro ring attributes
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="ring">The TeltaTro Ring, must not be null, or the CurveSegmentCount property is 0</param>
        /// <param name="writeSrs">If true the spatial reference system of the TeltaTro Ring is written</param>
        public static void PublishLinearRing(XmlWriter xmlWriter, Ring ring, bool writeSrs)
        {
            if (ring == null)
            {
                throw new ArgumentNullException("ring");
            }

            // An empty ring is rejected instead of being written as an empty LinearRing.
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
        /// Publishes a TeltaTro Polygon object to XML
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
            xmlWriter.WriteStartElement("outerBoundaryIs", GmlUtilities.GML_NAMESPACE_URI);
            // The exterior ring goes through PublishLinearRing, so an empty exterior throws
            // partway through, after the Polygon and outerBoundaryIs start tags are already
            // written.
            PublishLinearRing(xmlWriter, polygon.Exterior, false);
            xmlWriter.WriteEndElement();
            // Interior
            if (polygon.InteriorCount != 0)
            {
                // Each interior ring gets its own innerBoundaryIs wrapper, in enumeration order.
                IRingEnumerator interiorEnumerator = polygon.GetInteriorEnumerator();
                while (interiorEnumerator.MoveNext())
                {
                    xmlWriter.WriteStartElement("innerBoundaryIs", GmlUtilities.GML_NAMESPACE_URI);
                    PublishLinearRing(xmlWriter, interiorEnumerator.Current, false);
                    xmlWriter.WriteEndElement();
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Publishes a TeltaTro MultiPolygon object to XML
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter to use for publishing the XML</param>
        /// <param name="multiPolygon">The TeltaTro MultiPolygon, must not be null</param>
        public static void PublishMultiPolygon(XmlWriter xmlWriter, MultiPolygon multiPolygon)
        {
            if (multiPolygon == null)
            {
                throw new ArgumentNullException("multiPolygon");
            }

            // There is no empty check here, unlike MultiPoint and MultiCurve. An empty collection
            // gives a MultiPolygon element with no members.
            xmlWriter.WriteStartElement("MultiPolygon", GmlUtilities.GML_NAMESPACE_URI);
            xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(multiPolygon.CoordSys, false));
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
        /// <param name="fgc">The TeltaTro FeatureGeometryCollection, must not be null or FeatureGeometryCount is 0</param>
        public static void PublishMultiGeometry(XmlWriter xmlWriter, FeatureGeometryCollection fgc)
        {
            if (fgc == null)
            {
                throw new ArgumentNullException("fgc");
            }

            // An empty collection throws before any output is written.
            if (fgc.FeatureGeometryCount == 0)
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.FeatureGeometryCollectionEmpty"), "fgc");
            }

            xmlWriter.WriteStartElement("MultiGeometry", GmlUtilities.GML_NAMESPACE_URI);
            xmlWriter.WriteAttributeString("srsName", GmlUtilities.GetSrsName(fgc.CoordSys, false));
            foreach (FeatureGeometry fg in fgc)
            {
                // The geometryMember wrapper is always written. For a type the switch doesn't
                // handle, it is left empty.
                xmlWriter.WriteStartElement("geometryMember", GmlUtilities.GML_NAMESPACE_URI);
                switch (fg.Type)
                {
                case GeometryType.MultiPoint:
                    // An empty MultiPoint or MultiCurve member writes nothing inside its
                    // geometryMember.
                    PublishMultiPoint(xmlWriter, (MultiPoint)fg);
                    break;
                case GeometryType.MultiCurve:
                    PublishMultiLineString(xmlWriter, (MultiCurve)fg);
                    break;
                case GeometryType.MultiPolygon:
                    PublishMultiPolygon(xmlWriter, (MultiPolygon)fg);
                    break;
                }// switch (fg.Type)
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
            // Assumes every segment is a LineString; any other segment type makes the cast throw.
            int index = 0;
            // The array is sized from ControlPointCount, which has to count shared joints only
            // once for the copies below to fit.
            DPoint[] pts = new DPoint[csl.ControlPointCount];
            foreach (CurveSegment cs in csl)
            {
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
