/*
 * Defines enumerations for byte order, coordinate layout and geometry kind, plus an interface for
 * a point with four coordinates.
 */
namespace TeltaTro.Ogc
{
	enum ByteOrder { XDR_BigEndian = 0, NDR_LittleEndian = 1 };
	enum Dimensions { Empty = 0, XY = 1, XYZ = 2, XYM = 3, XYZM = 4 };
	enum OgcGeometryType
	{
		POINT = 0,
		LINESTRING = 1,
		POLYGON = 2,
		POLYHEDRALSURFACE = 3,
		TRIANGLE = 4,
		TIN = 5,
		MULTIPOINT = 6,
		MULTILINESTRING = 7,
		MULTIPOLYGON = 8,
		GEOMETRYCOLLECTION = 9,
	};
	/// <summary>
	/// Every implementer exposes all four coordinates, with a Dimensions value stored alongside
	/// them.
	/// </summary>
	interface PointMarshal
	{
		double X { get; set; }
		double Y { get; set; }
		double Z { get; set; }
		double M { get; set; }
		Dimensions Dimensions { get; set; }
	}
}
