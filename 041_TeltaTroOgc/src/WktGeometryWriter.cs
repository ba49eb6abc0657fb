/*
 * Renders an OGC geometry as WKT text in a single StringBuilder. The entry point chooses a
 * per-type writer from the GeometryType property. Each writer first calls WriteHeader, which
 * appends the keyword, a space and the dimension tag and reports whether the geometry is empty; if
 * it is, nothing more is written. Bodies come from nested helpers that go from point list to ring
 * list to polygon list, each adding its own parentheses and ', ' separators. Geometry collections
 * recurse into the dispatcher, and numbers use the invariant culture, matching the WKT reader's
 * parsing.
 */
using System.Text;
using System.Globalization;

namespace TeltaTro.Ogc
{
	/// <summary>
	/// Internal class to provide static methods to write OGC geometry balues to WKT.
	/// </summary>
	static internal class WktGeometryWriter
	{
		/// <summary>
		/// Write an OGC geometry into Wkt
		/// </summary>
		/// <param name="geometry">the geometry to write out</param>
		/// <returns>The geometry represented in Wkt</returns>
		static internal string WriteGeometry(OgcGeometry geometry)
		{
			StringBuilder sb = new StringBuilder();
			WriteGeometry(geometry, sb);
			return sb.ToString();
		}

		/// <summary>
		/// Replacement routine for marshalling dynamic types.
        /// It does not support subclasses for any geometry type.
		/// </summary>
		static private void WriteGeometry(OgcGeometry geometry, StringBuilder sb)
		{
			// The writer is chosen by the GeometryType property rather than by runtime type, and
			// the `as` cast yields null if an object's class does not match the type it reports.
			OgcGeometryType type = geometry.GeometryType;
			switch (type)
			{
				case OgcGeometryType.POINT:
					WriteOgcPoint(geometry as OgcPoint, sb);
					break;

				case OgcGeometryType.MULTIPOINT:
					WriteOgcMultiPoint(geometry as OgcMultiPoint, sb);
					break;

				case OgcGeometryType.LINESTRING:
					WriteOgcLineString(geometry as OgcLineString, sb);
					break;

				case OgcGeometryType.MULTILINESTRING:
					WriteOgcMultiLineString(geometry as OgcMultiLineString, sb);
					break;

				case OgcGeometryType.POLYGON:
					WriteOgcPolygon(geometry as OgcPolygon, sb);
					break;

				case OgcGeometryType.MULTIPOLYGON:
					WriteOgcMultiPolygon(geometry as OgcMultiPolygon, sb);
					break;

				case OgcGeometryType.TRIANGLE:
					WriteOgcTriangle(geometry as OgcTriangle, sb);
					break;

				case OgcGeometryType.TIN:
					WriteOgcTin(geometry as OgcTin, sb);
					break;

				case OgcGeometryType.POLYHEDRALSURFACE:
					WriteOgcPolyHedralSurface(geometry as OgcPolyHedralSurface, sb);
					break;

				case OgcGeometryType.GEOMETRYCOLLECTION:
					WriteOgcGeometryCollection(geometry as OgcGeometryCollection, sb);
					break;

				default:
					// Any GeometryType outside the ten handled values throws OgcException, with
					// the type's name in the message.
					throw new OgcException(Resources.ResourceManager.GetString(OgcMessageKey.WktUnknownType, type.ToString()));
			}
		}

		static private void WriteDimensions(Dimensions dimensions, StringBuilder sb)
		{
			// XY appends nothing, so 'POINT ' is followed directly by '('; Z, M and ZM are each
			// followed by a space, and EMPTY ends the header with no trailing space, giving e.g.
			// 'POLYGON EMPTY'.
			switch (dimensions)
			{
				case Dimensions.XYZM:
					sb.Append(WktSymbols.ZM);
					sb.Append(" ");
					break;

				case Dimensions.XYZ:
					sb.Append(WktSymbols.Z);
					sb.Append(" ");
					break;

				case Dimensions.XYM:
					sb.Append(WktSymbols.M);
					sb.Append(" ");
					break;

				case Dimensions.Empty:
					sb.Append(WktSymbols.EMPTY);
					break;
			}
		}

		/// <summary>
		/// Writes the dimensionality and returns true if geometry is empty.
		/// </summary>
		static private bool WriteHeader(string token, Dimensions dimensions, StringBuilder sb)
		{
			sb.Append(token);
			sb.Append(" ");
			WriteDimensions(dimensions, sb);
			// Only Dimensions.Empty triggers the EMPTY form, so a dimensioned geometry with no
			// points is written with empty parentheses, e.g. 'LINESTRING M ()'.
			return (dimensions == Dimensions.Empty);
		}

		static private void WriteDouble(double d, StringBuilder sb)
		{
			// The invariant culture keeps '.' as the decimal separator whatever the thread's
			// culture, so 1.5 is written '1.5' and never '1,5'.
			sb.Append(d.ToString(CultureInfo.InvariantCulture));
		}

		static private void WritePoint(PointMarshal point, Dimensions dimensions, StringBuilder sb)
		{
			// Ordinates go out in X, Y, Z, M order separated by single spaces; Dimensions.Empty or
			// any other unlisted value writes nothing.
			switch (dimensions)
			{
				case Dimensions.XY:
					WriteDouble(point.X, sb);
					sb.Append(" ");
					WriteDouble(point.Y, sb);
					break;

				case Dimensions.XYZ:
					WriteDouble(point.X, sb);
					sb.Append(" ");
					WriteDouble(point.Y, sb);
					sb.Append(" ");
					WriteDouble(point.Z, sb);
					break;

				case Dimensions.XYM:
					WriteDouble(point.X, sb);
					sb.Append(" ");
					WriteDouble(point.Y, sb);
					sb.Append(" ");
					WriteDouble(point.M, sb);
					break;

				case Dimensions.XYZM:
					WriteDouble(point.X, sb);
					sb.Append(" ");
					WriteDouble(point.Y, sb);
					sb.Append(" ");
					WriteDouble(point.Z, sb);
					sb.Append(" ");
					WriteDouble(point.M, sb);
					break;
			}
		}

		/// <summary>
		/// POINT ( x y [z] [m] )
		/// POINT ZM ( 22 33 44 55 ) 
		/// POINT EMPTY           
		/// </summary>
		static private void WriteOgcPoint(OgcPoint point, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.POINT, point.Dimensions, sb))
				return;

			sb.Append(WktSymbols.LEFT_PAREN);
			WritePoint(point, point.Dimensions, sb);			
			sb.Append(WktSymbols.RIGHT_PAREN);
		}

		static private void WriteOgcMultiPoint(OgcMultiPoint multipoint, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.MULTIPOINT, multipoint.Dimensions, sb))
				return;

			sb.Append(WktSymbols.LEFT_PAREN);
			for (int i = 0; i < multipoint.NumPoints; i++)
			{
				// Members are separated by a bare comma and each wrapped in its own parentheses,
				// giving 'MULTIPOINT ((1 2),(3 4))', the form the reader's ReadMultiPoint expects.
				if (i > 0)
					sb.Append(WktSymbols.COMMA);
				sb.Append(WktSymbols.LEFT_PAREN);
				WritePoint(multipoint[i], multipoint.Dimensions, sb);
				sb.Append(WktSymbols.RIGHT_PAREN);
			}
			sb.Append(WktSymbols.RIGHT_PAREN);
		}

		static private void WritePointList(PointList points, Dimensions dimensions, StringBuilder sb)
		{
			sb.Append(WktSymbols.LEFT_PAREN);
			for (int i = 0; i < points.NumPoints; i++)
			{
				// The separator goes before every tuple but the first, giving '(0 0, 1 1)'; a list
				// with no points comes out as '()'.
				if (i > 0)
				{
					sb.Append(WktSymbols.COMMA);
					sb.Append(" ");
				}
				WritePoint(points[i], dimensions, sb);
			}
			sb.Append(WktSymbols.RIGHT_PAREN);
		}

		static private void WriteMultiPointList(MultiPointList multiPointList, Dimensions dimensions, StringBuilder sb)
		{
			// Adds one more level of parentheses around the point lists, so a polygon with one
			// triangular ring gives '((0 0, 1 0, 0 1))'.
			sb.Append(WktSymbols.LEFT_PAREN);
			for (int i = 0; i < multiPointList.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(WktSymbols.COMMA);
					sb.Append(" ");
				}
				WritePointList(multiPointList[i], dimensions, sb);
			}
			sb.Append(WktSymbols.RIGHT_PAREN);
		}

		static private void WriteMultiPointLists(MultiPointLists multiPointLists, Dimensions dimensions, StringBuilder sb)
		{
			// Third level, a list of polygons, used for multipolygons, TINs and polyhedral
			// surfaces.
			sb.Append(WktSymbols.LEFT_PAREN);
			for (int i = 0; i < multiPointLists.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(WktSymbols.COMMA);
					sb.Append(" ");
				}
				WriteMultiPointList(multiPointLists[i], dimensions, sb);
			}
			sb.Append(WktSymbols.RIGHT_PAREN);
		}

		/// <summary>
		/// LINESTRING ( points )
		/// LINESTRING ZM (0 0, 22 33, 44 55, 66 77) 
		/// LINESTRING M EMPTY
		/// </summary>
		static private void WriteOgcLineString(OgcLineString lineString, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.LINESTRING, lineString.Dimensions, sb))
				return;

			WritePointList(lineString.PointList, lineString.Dimensions, sb);
		}

		/// <summary>
		/// MULTILINESTRING ( ( points ) )
		/// MULTILINESTRING ZM ( (0 0, 22 33), (11 44, 55 66, 77 88 ) )
		/// MULTILINESTRING Z EMPTY
		/// </summary>
		static private void WriteOgcMultiLineString(OgcMultiLineString multiLineString, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.MULTILINESTRING, multiLineString.Dimensions, sb))
				return;

			// Shares the ring-list layout with polygons, so each line string becomes one
			// parenthesized point list.
			WriteMultiPointList(multiLineString.MultiPointList, multiLineString.Dimensions, sb);
		}

		/// <summary>
		/// POLYGON ( points )
		/// POLYGON Z ( (0 0 0, 22 33 11, 44 55 22, 66 77 33) )
		/// POLYGON EMPTY
		/// </summary>
		static private void WriteOgcPolygon(OgcPolygon polygon, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.POLYGON, polygon.Dimensions, sb))
				return;

			WriteMultiPointList(polygon.MultiPointList, polygon.Dimensions, sb);
		}

		/// <summary>
		/// TRIANGLE ( points )
		/// TRIANGLE Z ( (0 0 0, 22 33 11, 44 55 22, 0 0 0) )
		/// TRIANGLE EMPTY
		/// </summary>
		static private void WriteOgcTriangle(OgcTriangle triangle, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.TRIANGLE, triangle.Dimensions, sb))
				return;

			WriteMultiPointList(triangle.MultiPointList, triangle.Dimensions, sb);
		}

		/// <summary>
		/// MULTIPOLYGON ( polygon )
		/// MULTIPOLYGON Z ( ( (0 0 0, 22 33 11, 44 55 22, 66 77 33) ), ( ( 88 88 88, 99 99 99) ) )
		/// MULTIPOLYGON EMPTY
		/// </summary>
		static private void WriteOgcMultiPolygon(OgcMultiPolygon multipolygon, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.MULTIPOLYGON, multipolygon.Dimensions, sb))
				return;

			WriteMultiPointLists(multipolygon.MultiPointLists, multipolygon.Dimensions, sb);
		}

		/// <summary>
		/// TIN ( polygon )
		/// TIN Z ( ( (0 0 0, 22 33 11, 44 55 22, 66 77 33) ), ( ( 88 88 88, 99 99 99) ) )
		/// TIN EMPTY
		/// </summary>
		static private void WriteOgcTin(OgcTin tin, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.TIN, tin.Dimensions, sb))
				return;

			WriteMultiPointLists(tin.MultiPointLists, tin.Dimensions, sb);
		}

		/// <summary>
		/// POLYHEDRALSURFACE ( polygon )
		/// POLYHEDRALSURFACE Z ( ( (0 0 0, 22 33 11, 44 55 22, 66 77 33) ), ( ( 88 88 88, 99 99 99) ) )
		/// POLYHEDRALSURFACE EMPTY
		/// </summary>
		static private void WriteOgcPolyHedralSurface(OgcPolyHedralSurface polyHedralSurface, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.POLYHEDRALSURFACE, polyHedralSurface.Dimensions, sb))
				return;

			WriteMultiPointLists(polyHedralSurface.MultiPointLists, polyHedralSurface.Dimensions, sb);
		}
		/// <summary>
		/// GEOMETRYCOLLECTION ( geometry, ... )
		/// GEOMETRYCOLLECTION ZM ( POINT ZM (44 66 0 0), LINESTRING ZM ( 0 0 0 0, 11 11 0 0 ) )
		/// GEOMETRYCOLLECTION EMPTY
		/// </summary>
		/// <param name="geometryCollection"></param>
		/// <param name="sb"></param>
		static private void WriteOgcGeometryCollection(OgcGeometryCollection geometryCollection, StringBuilder sb)
		{
			if (WriteHeader(WktSymbols.GEOMETRYCOLLECTION, geometryCollection.Dimensions, sb))
				return;
			
			sb.Append(WktSymbols.LEFT_PAREN);
			for (int i = 0; i < geometryCollection.Geometries.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(WktSymbols.COMMA);
					sb.Append(" ");
				}
				// Each member writes its own keyword and dimension tag from its own Dimensions,
				// independent of the collection's tag.
				WriteGeometry(geometryCollection.Geometries[i], sb);
			}
			sb.Append(WktSymbols.RIGHT_PAREN);
		}
	}
}
