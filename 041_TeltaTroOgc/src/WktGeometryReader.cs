/*
 * Parses WKT text into OGC geometry objects by recursive descent over the tokens of a WktLexer,
 * using Look to peek at the next symbol and Match to consume it. The string entry point advances
 * the lexer to its first token and calls the private ReadGeometry. That method picks the geometry
 * by its keyword and reads an optional Z, M, ZM or EMPTY tag. It then descends through one, two or
 * three levels of parenthesized lists, depending on the type. Point lists come from the
 * PointListStack supplied at construction, and geometry collections re-enter ReadGeometry for each
 * member.
 */
using System.Globalization;

namespace TeltaTro.Ogc
{
	/// <summary>
	/// Internal class to provide static methods for reading OgcGeometry from WKT format
	/// </summary>
	internal class WktGeometryReader
	{
		/// <summary>
		/// Shared source of PointList instances; it is also handed to every geometry built here, so
		/// the reader and its results draw from the same stack.
		/// </summary>
		PointListStack _pointListStack;

		internal WktGeometryReader(PointListStack pointListStack)
		{
			_pointListStack = pointListStack;
		}

		/// <summary>
		/// Parses with the invariant culture, so the decimal separator is always '.', as the writer
		/// produces; a token that is not a number makes double.Parse throw a FormatException.
		/// </summary>
		private double ReadDouble(WktLexer lexer)
		{ return double.Parse(lexer.GetToken(), System.Globalization.CultureInfo.InvariantCulture); }

		private void Read_XY(WktLexer lexer, out double x, out double y)
		{
			x = ReadDouble(lexer);
			y = ReadDouble(lexer);
		}

		private void Read_XYZ(WktLexer lexer, out double x, out double y, out double z)
		{
			x = ReadDouble(lexer);
			y = ReadDouble(lexer);
			z = ReadDouble(lexer);
		}

		private void Read_XYM(WktLexer lexer, out double x, out double y, out double m)
		{
			x = ReadDouble(lexer);
			y = ReadDouble(lexer);
			m = ReadDouble(lexer);
		}

		private void Read_XYZM(WktLexer lexer, out double x, out double y, out double z, out double m)
		{
			x = ReadDouble(lexer);
			y = ReadDouble(lexer);
			z = ReadDouble(lexer);
			m = ReadDouble(lexer);
		}


		private void Read_Point(WktLexer lexer, Dimensions dimensions, PointMarshal point)
		{
			double x;
			double y;
			double z;
			double m;

			// Dimensions is stamped first, and only the ordinates it names are read, in X, Y, Z, M
			// order, so 'POINT M (1 2 3)' puts 3 into M and leaves Z untouched.
			point.Dimensions = dimensions;
			switch (dimensions)
			{
				case Dimensions.XY:
					Read_XY(lexer, out x, out y);
					point.X = x;
					point.Y = y;
					break;
				
				case Dimensions.XYZ:
					Read_XYZ(lexer, out x, out y, out z);
					point.X = x;
					point.Y = y;
					point.Z = z;
					break;
				
				case Dimensions.XYM:
					Read_XYM(lexer, out x, out y, out m);
					point.X = x;
					point.Y = y;
					point.M = m;
					break;
				
				case Dimensions.XYZM:
					Read_XYZM(lexer, out x, out y, out z, out m);
					point.X = x;
					point.Y = y;
					point.Z = z;
					point.M = m;
					break;
			}
		}

		private bool IsEmpty(WktLexer lexer)
		{
			if (lexer.Look(WktSymbols.EMPTY))
			{
				lexer.Match(WktSymbols.EMPTY);
				return true;
			}
			return false;
		}

		private Dimensions ReadDimensions(WktLexer lexer)
		{
			// ZM is tested before Z and M, and with no tag at all the geometry is taken as XY. A
			// bare EMPTY here, as in 'POINT EMPTY', yields Dimensions.Empty, and the callers then
			// skip reading a body.
			if (lexer.Look(WktSymbols.ZM))
			{
				lexer.Match(WktSymbols.ZM);
				return Dimensions.XYZM;
			}
			
			if (lexer.Look(WktSymbols.Z))
			{
				lexer.Match(WktSymbols.Z);
				return Dimensions.XYZ;
			}
			
			if (lexer.Look(WktSymbols.M))
			{
				lexer.Match(WktSymbols.M);
				return Dimensions.XYM;
			}
			
			if (lexer.Look(WktSymbols.EMPTY))
			{
				lexer.Match(WktSymbols.EMPTY);
				return Dimensions.Empty;
			}
			
			return Dimensions.XY;
		}
		
		private void ReadPoint(WktLexer lexer, Dimensions dimensions, PointMarshal point)
		{
			// Covers a tag followed by EMPTY, as in 'POINT Z EMPTY': the tag has already been
			// read, and the point's Dimensions is overwritten with Empty.
			if (IsEmpty(lexer))
			{
				point.Dimensions = Dimensions.Empty;
				return;
			}
			
			lexer.Match(WktSymbols.LEFT_PAREN);
			Read_Point(lexer, dimensions, point);
			lexer.Match(WktSymbols.RIGHT_PAREN);
		}
		
		private void ReadPointList(WktLexer lexer, Dimensions dimensions, PointList points)
		{
			// An EMPTY body leaves the list untouched, so 'LINESTRING M EMPTY' keeps its XYM
			// dimensions and has no points.
			if (IsEmpty(lexer))
				return;
			
			int i = 0;

			lexer.Match(WktSymbols.LEFT_PAREN);
			bool done = false;
			while (!done)
			{
				// Points are fetched by index and filled in place, and at least one tuple must
				// follow the opening parenthesis; the loop continues only while a comma follows,
				// so '(0 0, 1 1)' fills indexes 0 and 1.
				PointMarshal point = points[i];
				Read_Point(lexer, dimensions, point);
				if (lexer.Look(WktSymbols.COMMA))
				{
					lexer.Match(WktSymbols.COMMA);
					i++;
				}
				else
					done = true;
			}
			lexer.Match(WktSymbols.RIGHT_PAREN);
		}

		private void ReadMultiPointList(WktLexer lexer, Dimensions dimensions, MultiPointList multiPointList)
		{
			if (IsEmpty(lexer))
				return;
			
			int i = 0;

			lexer.Match(WktSymbols.LEFT_PAREN);
			bool done = false;
			while (!done)
			{
				// Each ring takes a fresh PointList from the shared stack and is attached to its
				// owner before it is parsed.
				PointList pointList = _pointListStack.GetPointList();
				multiPointList.Add(pointList);
				ReadPointList(lexer, dimensions, pointList);
				if (lexer.Look(WktSymbols.COMMA))
				{
					lexer.Match(WktSymbols.COMMA);
					i++;
				}
				else
					done = true;
			}
			lexer.Match(WktSymbols.RIGHT_PAREN);
		}

		private void ReadMultiPointLists(WktLexer lexer, Dimensions dimensions, MultiPointLists multiPointLists)
		{
			if (IsEmpty(lexer))
				return;
			
			int i = 0;

			lexer.Match(WktSymbols.LEFT_PAREN);
			bool done = false;
			while (!done)
			{
				// Each polygon gets a new MultiPointList, so three levels of parentheses are
				// expected, e.g. '(((0 0, 1 0, 0 1)))' for one polygon with one ring.
				MultiPointList multiPointList = new MultiPointList();
				multiPointLists.Add(multiPointList);
				ReadMultiPointList(lexer, dimensions, multiPointList);
				if (lexer.Look(WktSymbols.COMMA))
				{
					lexer.Match(WktSymbols.COMMA);
					i++;
				}
				else
					done = true;
			}
			lexer.Match(WktSymbols.RIGHT_PAREN);
		}

		private void ReadMultiPoint(WktLexer lexer, Dimensions dimensions, OgcMultiPoint multiPoint)
		{
			if (IsEmpty(lexer))
				return;
			
			int i = 0;

			lexer.Match(WktSymbols.LEFT_PAREN);
			bool done = false;
			while (!done)
			{
				// Each member is read by ReadPoint, so it must be wrapped in its own parentheses
				// or be EMPTY, as in '((1 2), EMPTY, (3 4))', which is the parenthesized form the
				// writer produces.
				PointMarshal point = multiPoint[i];
				ReadPoint(lexer, dimensions, point);
				if (lexer.Look(WktSymbols.COMMA))
				{
					lexer.Match(WktSymbols.COMMA);
					i++;
				}
				else
					done = true;
			}
			lexer.Match(WktSymbols.RIGHT_PAREN);
		}


		private OgcGeometry ReadGeometry(WktLexer lexer)
		{
			// Each branch consumes the keyword, reads the tag, sets it on a new geometry, and
			// reads a body only when the tag was not a bare EMPTY.
			if (lexer.Look(WktSymbols.POINT))
			{
				lexer.Match(WktSymbols.POINT);
				Dimensions dimensions = ReadDimensions(lexer);
				OgcPoint point = new OgcPoint();
				point.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadPoint(lexer, dimensions, point);
				return point;
			}

			if (lexer.Look(WktSymbols.LINESTRING))
			{
				lexer.Match(WktSymbols.LINESTRING);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcLineString lineString = new OgcLineString(_pointListStack);
				lineString.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadPointList(lexer, dimensions, lineString.PointList);
				return lineString;
			}

			// Polygon and triangle bodies are lists of rings, two levels of parentheses, read into
			// a MultiPointList.
			if (lexer.Look(WktSymbols.POLYGON))
			{
				lexer.Match(WktSymbols.POLYGON);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcPolygon polygon = new OgcPolygon(_pointListStack);
				polygon.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointList(lexer, dimensions, polygon.MultiPointList);
				return polygon;
			}

			if (lexer.Look(WktSymbols.TRIANGLE))
			{
				lexer.Match(WktSymbols.TRIANGLE);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcTriangle triangle = new OgcTriangle(_pointListStack);
				triangle.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointList(lexer, dimensions, triangle.MultiPointList);
				return triangle;
			}

			// Polyhedral surfaces, TINs and multipolygons need three levels: a list of polygons,
			// each a list of rings.
			if (lexer.Look(WktSymbols.POLYHEDRALSURFACE))
			{
				lexer.Match(WktSymbols.POLYHEDRALSURFACE);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcPolyHedralSurface polyhedralSurface = new OgcPolyHedralSurface(_pointListStack);
				polyhedralSurface.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointLists(lexer, dimensions, polyhedralSurface.MultiPointLists);
				return polyhedralSurface;
			}

			if (lexer.Look(WktSymbols.TIN))
			{
				lexer.Match(WktSymbols.TIN);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcTin tin = new OgcTin(_pointListStack);
				tin.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointLists(lexer, dimensions, tin.MultiPointLists);
				return tin;
			}

			if (lexer.Look(WktSymbols.MULTIPOINT))
			{
				lexer.Match(WktSymbols.MULTIPOINT);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcMultiPoint multiPoint = new OgcMultiPoint(_pointListStack);
				multiPoint.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPoint(lexer, dimensions, multiPoint);
				return multiPoint;
			}

			// Reuses the ring-list reader, since a list of point lists has the same shape as a
			// polygon body.
			if (lexer.Look(WktSymbols.MULTILINESTRING))
			{
				lexer.Match(WktSymbols.MULTILINESTRING);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcMultiLineString multiLineString = new OgcMultiLineString(_pointListStack);
				multiLineString.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointList(lexer, dimensions, multiLineString.MultiPointList);
				return multiLineString;
			}

			if (lexer.Look(WktSymbols.MULTIPOLYGON))
			{
				lexer.Match(WktSymbols.MULTIPOLYGON);		
				Dimensions dimensions = ReadDimensions(lexer);
				OgcMultiPolygon multiPolygon = new OgcMultiPolygon(_pointListStack);
				multiPolygon.Dimensions = dimensions;
				if (dimensions != Dimensions.Empty)
					ReadMultiPointLists(lexer, dimensions, multiPolygon.MultiPointLists);
				return multiPolygon;
			}

			if (lexer.Look(WktSymbols.GEOMETRYCOLLECTION))
			{
				lexer.Match(WktSymbols.GEOMETRYCOLLECTION);		
				// The collection's tag is recorded, but each member is parsed by a recursive call
				// with its own keyword and tag, as in 'GEOMETRYCOLLECTION (POINT (1 2), LINESTRING
				// (0 0, 1 1))'.
				Dimensions dimensions = ReadDimensions(lexer);
				OgcGeometryCollection geomcoll = new OgcGeometryCollection(_pointListStack);
				geomcoll.Dimensions = dimensions;
				if (!IsEmpty(lexer))
				{
					lexer.Match(WktSymbols.LEFT_PAREN);
					bool done = false;
					while (!done)
					{
						OgcGeometry geometry = ReadGeometry(lexer);
						geomcoll.Geometries.Add(geometry);
						if (lexer.Look(WktSymbols.COMMA))
							lexer.Match(WktSymbols.COMMA);
						else
							done = true;
					}
					lexer.Match(WktSymbols.RIGHT_PAREN);
				}
				return geomcoll;
			}

			// Reached when no known keyword is next, so unrecognized input ends in an OgcException
			// rather than a null result.
			throw new OgcException(Resources.ResourceManager.GetString(OgcMessageKey.WktParseTypeError, lexer.Current));
		}

		/// <summary>
		/// Reads a string of Wkt to create an OGC Geometry
		/// </summary>
		/// <param name="wkt"></param>
		/// <returns></returns>
		internal OgcGeometry ReadGeometry(string wkt)
		{
			// Stays null when the lexer finds no first token; otherwise it holds the geometry
			// parsed from the first token on.
			OgcGeometry geometry = null;
			using (WktLexer lxr = new WktLexer(wkt))
			{
				if(lxr.MoveNext())
					geometry = ReadGeometry(lxr);
			}
			return geometry;
		}
	}
}
