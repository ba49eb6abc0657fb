/*
 * Serializes an in-memory OGC geometry into Well-Known Binary bytes. The public overloads set up a
 * MemoryStream and BinaryWriter and pick the byte order, which defaults to the platform's own. A
 * private dispatcher then routes each geometry by its runtime type to one writer per geometry
 * kind. Each of those writers emits the same prefix, a one-byte order marker and a 32-bit type
 * code, followed by counts and coordinates, and every multi-byte value goes through BinaryUtils
 * with the chosen order. Members of multi types get their own prefix written inline, while a
 * collection recurses back through the dispatcher.
 */
using System;
using System.IO;

namespace TeltaTro.Ogc
{
	/// <summary>
	/// Internal class to provide static methods to write OGC geometry balues to WKB.
	/// </summary>
	static internal class WkbGeometryWriter
	{
		/// <summary>
		/// Writes the geometry into WKB format using the operating system byte order
		/// </summary>
		/// <param name="geometry"></param>
		/// <returns></returns>
		static internal byte[] WriteGeometry(OgcGeometry geometry)
		{ return WriteGeometry(geometry, BinaryUtils.NativeByteOrder()); }

		/// <summary>
		/// Writes the geometry into WKB format using the specified byte order
		/// </summary>
		/// <param name="geometry"></param>
		/// <param name="byteOrder"></param>
		/// <returns></returns>
		static internal byte[] WriteGeometry(OgcGeometry geometry, ByteOrder byteOrder)
		{
			// The stream and writer live only for this call, so each call returns a fresh,
			// independent byte array.
			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				WriteGeometry(geometry, writer, byteOrder);
				// Closing flushes anything the writer still buffers into the stream before its
				// contents are copied out; MemoryStream.ToArray stays usable on a closed stream,
				// and the later Dispose calls from the using blocks have nothing left to do.
				writer.Close();
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Replacement routine for marshalling dynamic types.
		/// It does not support subclasses for any geometry type.
		/// </summary>
		static private void WriteGeometry(OgcGeometry geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			// An `is` test also matches derived types, so the first test that succeeds picks the
			// writer; a geometry that matches none of these tests falls through and nothing is
			// written for it.
			if (geometry is OgcPoint)
			{
				WriteOgcPoint((OgcPoint)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcGeometryCollection)
			{
				WriteOgcGeometryCollection((OgcGeometryCollection)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcLineString)
			{
				WriteOgcLineString((OgcLineString)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcMultiLineString)
			{
				WriteOgcMultiLineString((OgcMultiLineString)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcMultiPoint)
			{
				WriteOgcMultiPoint((OgcMultiPoint)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcMultiPolygon)
			{
				WriteOgcMultiPolygon((OgcMultiPolygon)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcPolygon)
			{
				WriteOgcPolygon((OgcPolygon)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcPolyHedralSurface)
			{
				WriteOgcPolyHedralSurface((OgcPolyHedralSurface)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcTin)
			{
				WriteOgcTin((OgcTin)geometry, writer, byteOrder);
				return;
			}

			if (geometry is OgcTriangle)
			{
				WriteOgcTriangle((OgcTriangle)geometry, writer, byteOrder);
				return;
			}
		}

		/// <summary>
		/// The marker byte is 1 for little-endian (NDR) and 0 otherwise, which tells a reader how
		/// to decode every value that follows in this geometry.
		/// </summary>
		static private void WriteByteOrder(BinaryWriter writer, ByteOrder byteOrder)
		{
			byte[] bytes = new Byte[1] { (byte)(byteOrder == ByteOrder.NDR_LittleEndian ? 1 : 0) };
			BinaryUtils.WriteBytes(bytes, writer, byteOrder);
		}

		static private void WriteGeometryType(OgcGeometryType type, Dimensions dimensions, BinaryWriter writer, ByteOrder byteOrder)
		{
			// Starts at 0, and that is the base code written if the type is none of the cases
			// below.
			UInt32 wkbType = 0;

			switch (type)
			{
				case OgcGeometryType.GEOMETRYCOLLECTION:
					wkbType = 7;
					break;

				case OgcGeometryType.LINESTRING:
					wkbType = 2;
					break;

				case OgcGeometryType.MULTILINESTRING:
					wkbType = 5;
					break;

				case OgcGeometryType.MULTIPOINT:
					wkbType = 4;
					break;

				case OgcGeometryType.MULTIPOLYGON:
					wkbType = 6;
					break;

				case OgcGeometryType.POINT:
					wkbType = 1;
					break;

				case OgcGeometryType.POLYGON:
					wkbType = 3;
					break;

				case OgcGeometryType.POLYHEDRALSURFACE:
					wkbType = 15;
					break;

				case OgcGeometryType.TIN:
					wkbType = 16;
					break;

				case OgcGeometryType.TRIANGLE:
					wkbType = 17;
					break;
			}

			// The dimension adds a thousands offset to the base code: a POLYGON with XYZ becomes 3
			// + 1000 = 1003 and a TIN with XYZM becomes 16 + 3000 = 3016, while XY or any other
			// value leaves the base code unchanged.
			switch (dimensions)
			{
				case Dimensions.XYZ:
					wkbType += 1000;
					break;

				case Dimensions.XYM:
					wkbType += 2000;
					break;

				case Dimensions.XYZM:
					wkbType += 3000;
					break;
			}

			BinaryUtils.WriteUInt32(wkbType, writer, byteOrder);
		}

		/// <summary>
		/// Writes raw coordinates with no header, with Z before M when both are present, so an XYZM
		/// point takes four doubles (32 bytes) and an XY point, or one whose Dimensions is
		/// unlisted, takes two (16 bytes).
		/// </summary>
		static private void WritePoint(PointMarshal point, Dimensions dimensions, BinaryWriter writer, ByteOrder byteOrder)
		{
			// Always Write XY
			BinaryUtils.WriteDouble(point.X, writer, byteOrder);
			BinaryUtils.WriteDouble(point.Y, writer, byteOrder);
			
			switch (dimensions)
			{
				case Dimensions.XYZM:
					BinaryUtils.WriteDouble(point.Z, writer, byteOrder);
					BinaryUtils.WriteDouble(point.M, writer, byteOrder);
					break;

				case Dimensions.XYZ:
					BinaryUtils.WriteDouble(point.Z, writer, byteOrder);
					break;

				case Dimensions.XYM:
					BinaryUtils.WriteDouble(point.M, writer, byteOrder);
					break;
			}
		}

		static private void WritePointList(PointList points, Dimensions dimensions, BinaryWriter writer, ByteOrder byteOrder)
		{
			// Writes the point count as a uint32, then the bare coordinates, so two XY points take
			// 4 + 2 × 16 = 36 bytes.
			BinaryUtils.WriteUInt32((uint)points.NumPoints,writer, byteOrder);
			for (int i = 0; i < points.NumPoints; i++)
				WritePoint(points[i], dimensions, writer, byteOrder);
		}

		static private void WriteMultiPointList(MultiPointList multipoints, Dimensions dimensions, BinaryWriter writer, ByteOrder byteOrder)
		{
			// Writes the ring count, then each ring as a counted point list; rings carry no
			// byte-order marker or type code of their own.
			BinaryUtils.WriteUInt32((uint)multipoints.Count, writer, byteOrder);
			for (int i = 0; i < multipoints.Count; i++)
				WritePointList(multipoints[i], dimensions, writer, byteOrder);
		}

		/// <summary>
		/// Point
		/// 	byteOrder
		/// 	wkbType
		/// 	x
		/// 	y
		/// 	z (optional)
		/// 	m (optional)
		/// </summary>
		static private void WriteOgcPoint(OgcPoint geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);
			// The point object itself is the coordinate source, and the same Dimensions value
			// drives both the type code and how many doubles follow.
			WritePoint(geometry, geometry.Dimensions, writer, byteOrder);
		}
		/// <summary>
		/// GeometryCollection
		/// 	byteOrder
		/// 	wkbType
		/// 	num_geometries
		/// 	geometries
		/// </summary>
		static private void WriteOgcGeometryCollection(OgcGeometryCollection geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);
			// Each child goes back through the dispatcher, so it writes its own marker and a type
			// code built from its own Dimensions rather than from the collection's.
			BinaryUtils.WriteUInt32((uint)geometry.Geometries.Count, writer, byteOrder);
			for (int i = 0; i < geometry.Geometries.Count; i++)
				WriteGeometry(geometry.Geometries[i], writer, byteOrder);
		}

		/// <summary>
		/// LineString
		/// 	byteOrder
		/// 	wkbType
		/// 	numPoints
		/// 	points
		/// </summary>
		static private void WriteOgcLineString(OgcLineString geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);
			WritePointList(geometry.PointList, geometry.Dimensions, writer, byteOrder);
		}
		/// <summary>
		/// MultiLineString
		/// 	byteOrder
		/// 	wkbType
		/// 	numLineStrings
		/// 	LineString Fragments
  
		/// Subordinate LineString Fragment
		/// 	byteOrder
		/// 	wkbType
		/// 	numPoints
		/// 	points
		/// </summary>
		static private void WriteOgcMultiLineString(OgcMultiLineString geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// Writes the line count, then each line string inline with its own marker and the
			// LINESTRING code, using the parent's Dimensions for every member.
			BinaryUtils.WriteUInt32((uint)geometry.MultiPointList.Count, writer, byteOrder);
			for (int i = 0; i < geometry.MultiPointList.Count; i++)
			{
				WriteByteOrder(writer, byteOrder);
				WriteGeometryType(OgcGeometryType.LINESTRING, geometry.Dimensions, writer, byteOrder);
				WritePointList(geometry.MultiPointList[i], geometry.Dimensions, writer, byteOrder);
			}
		}
		/// <summary>
		/// MultiPoint
		/// 	byteOrder
		/// 	wkbType
		/// 	numPoints
		/// 	Point Fragments
  
		/// Subordinate Point Fragment
		/// 	byteOrder
		/// 	wkbType
		/// 	x
		/// 	y
		/// 	z (optional)
		/// 	m (optional)
		/// </summary>
		static private void WriteOgcMultiPoint(OgcMultiPoint geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);
			// Writes the point count, then each member as a full point record of marker, POINT
			// code with the parent's dimension offset, and coordinates; an XY member takes 1 + 4 +
			// 16 = 21 bytes.
			BinaryUtils.WriteUInt32((uint)geometry.NumPoints, writer, byteOrder);
			for (int i = 0; i < geometry.NumPoints; i++)
			{
				WriteByteOrder(writer, byteOrder);
				WriteGeometryType(OgcGeometryType.POINT, geometry.Dimensions, writer, byteOrder);
				WritePoint(geometry[i], geometry.Dimensions, writer, byteOrder);
			}
		}

		/// <summary>
		/// MultiPolygon
		/// 	byteOrder
		/// 	wkbType
		/// 	numPolygons
		/// 	Polygon Fragments
  
		/// Subordinate Polygon Fragment
		/// 	byteOrder
		/// 	wkbType
		/// 	numRings
		/// 	PolygonRingFragments
  
		/// Subordinate Polygon Ring Fragment
		/// 	numPoints
		/// 	points
		/// </summary>
		static private void WriteOgcMultiPolygon(OgcMultiPolygon geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// Writes the polygon count, then each polygon with its own marker and POLYGON code,
			// followed by its ring list.
			BinaryUtils.WriteUInt32((uint)geometry.MultiPointLists.Count, writer, byteOrder);
			for (int i = 0; i < geometry.MultiPointLists.Count; i++)
			{
				WriteByteOrder(writer, byteOrder);
				WriteGeometryType(OgcGeometryType.POLYGON, geometry.Dimensions, writer, byteOrder);
				WriteMultiPointList(geometry.MultiPointLists[i], geometry.Dimensions, writer, byteOrder);
			}
		}
		
		/// <summary>
		/// Polygon
		/// 	byteOrder
		/// 	wkbType
		/// 	numRings
		/// 	PolygonRingFragments
  
		/// Subordinate Polygon Ring Fragment
		/// 	numPoints
		/// 	points
		/// </summary>
		static private void WriteOgcPolygon(OgcPolygon geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// The body is the ring count, then each ring's point list, with no further headers
			// below the polygon.
			WriteMultiPointList(geometry.MultiPointList, geometry.Dimensions, writer, byteOrder);
		}

		/// <summary>
		/// PolyHedralSurface
		/// 	byteOrder
		/// 	wkbType
		/// 	num_PolyhedralSurfaces
		/// 	PolyhedralSurface Fragments
  
		///	Subordinate PolyhedralSurface Fragment
		/// 	num_Polygons
		/// 	Polygon Fragments
		/// </summary>
		static private void WriteOgcPolyHedralSurface(OgcPolyHedralSurface geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// Surface members are tagged with the POLYGON code (3 plus the dimension offset) and
			// then written as ring lists, the same layout as multipolygon members.
			BinaryUtils.WriteUInt32((uint)geometry.MultiPointLists.Count, writer, byteOrder);
			for (int i = 0; i < geometry.MultiPointLists.Count; i++)
			{
				WriteByteOrder(writer, byteOrder);
				WriteGeometryType(OgcGeometryType.POLYGON, geometry.Dimensions, writer, byteOrder);
				WriteMultiPointList(geometry.MultiPointLists[i], geometry.Dimensions, writer, byteOrder);
			}

		}
		
		/// <summary>
		/// TIN
		/// 	byteOrder
		/// 	wkbType
		/// 	num_Triangles
		/// 	Triangle Fragments
  
		/// Subordinate Triangle Fragment
		/// 	num_Polygons
		/// 	Polygon Fragments
		/// </summary>
		static private void WriteOgcTin(OgcTin geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// Each member is written with the POLYGON code, not the TRIANGLE code, and then as a
			// ring list.
			BinaryUtils.WriteUInt32((uint)geometry.MultiPointLists.Count, writer, byteOrder);
			for (int i = 0; i < geometry.MultiPointLists.Count; i++)
			{
				WriteByteOrder(writer, byteOrder);
				WriteGeometryType(OgcGeometryType.POLYGON, geometry.Dimensions, writer, byteOrder);
				WriteMultiPointList(geometry.MultiPointLists[i], geometry.Dimensions, writer, byteOrder);
			}
		}
		
		/// <summary>
		/// Triangle
		/// 	byteOrder
		/// 	wkbType
		/// 	numRings
		/// 	PolygonRingFragments
  
		/// Subordinate Polygon Ring Fragment
		/// 	numPoints
		/// 	points
		/// </summary>
		static private void WriteOgcTriangle(OgcTriangle geometry, BinaryWriter writer, ByteOrder byteOrder)
		{
			WriteByteOrder(writer, byteOrder);
			WriteGeometryType(geometry.GeometryType, geometry.Dimensions, writer, byteOrder);

			// Laid out exactly like a polygon except for the type code, which is 17 plus the
			// dimension offset, taken from GeometryType.
			WriteMultiPointList(geometry.MultiPointList, geometry.Dimensions, writer, byteOrder);
		}
		
	}
}
