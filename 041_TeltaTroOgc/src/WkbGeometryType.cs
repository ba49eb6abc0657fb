namespace TeltaTro.Ogc
{
	/// <summary>
	/// The geometry type codes of WKB (ISO): the base code, plus 1000 with Z, 2000 with M and 3000 with Z and M.
	/// </summary>
	enum WkbGeometryType : uint
	{
		WkbPoint = 1,
		WkbLineString = 2,
		WkbPolygon = 3,
		WkbMultiPoint = 4,
		WkbMultiLineString = 5,
		WkbMultiPolygon = 6,
		WkbGeometryCollection = 7,
		WkbPolyhedralSurface = 15,
		WkbTin = 16,
		WkbTriangle = 17,
		WkbPointZ = 1001,
		WkbLineStringZ = 1002,
		WkbPolygonZ = 1003,
		WkbMultiPointZ = 1004,
		WkbMultiLineStringZ = 1005,
		WkbMultiPolygonZ = 1006,
		WkbGeometryCollectionZ = 1007,
		WkbPolyhedralSurfaceZ = 1015,
		WkbTinZ = 1016,
		WkbTrianglez = 1017,
		WkbPointM = 2001,
		WkbLineStringM = 2002,
		WkbPolygonM = 2003,
		WkbMultiPointM = 2004,
		WkbMultiLineStringM = 2005,
		WkbMultiPolygonM = 2006,
		WkbGeometryCollectionM = 2007,
		WkbPolyhedralSurfaceM = 2015,
		WkbTinM = 2016,
		WkbTriangleM = 2017,
		WkbPointZM = 3001,
		WkbLineStringZM = 3002,
		WkbPolygonZM = 3003,
		WkbMultiPointZM = 3004,
		WkbMultiLineStringZM = 3005,
		WkbMultiPolygonZM = 3006,
		WkbGeometryCollectionZM = 3007,
		WkbPolyhedralSurfaceZM = 3015,
		WkbTinZM = 3016,
		WkbTriangleZM = 3017,
	}
}
