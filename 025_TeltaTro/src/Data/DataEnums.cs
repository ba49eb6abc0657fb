using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// The kind of a table, as its TableInfo tells it.
	/// </summary>
	public enum TableType
	{
		Native,
		NativeX,
		Access,
		Ascii,
		dBase,
		Shapefile,
		Server,
		View,
		Seamless,
		Raster,
		Grid,
		Wms,
		TileServer,
		MemTable,
		ResultSet,
		Drilldown,
		AdoNet,
		Extensible,
		Geopackage,
		Cosmetic,
		System,
		Table,
		Network,
		AllTablesFolder,
		FileBasedRaster,
		NotFileBasedRaster,
		UserSQL_Windows,
		Writeable_View,
		Database,
		SpatialDB,
		SpatialView,
		XML,
		GraphicsRules_Windows,
		Mobile,
		OpenDataset,
		Normal,
		Image
	}

	/// <summary>
	/// Whether a feature's primary key is made by the table (implicit) or read from named columns (explicit).
	/// </summary>
	public enum KeyType
	{
		Implicit,
		Explicit
	}

	/// <summary>
	/// The access a table is opened for between BeginAccess and EndAccess.
	/// </summary>
	public enum TableAccessMode
	{
		None,
		Read,
		ReadWrite
	}

	/// <summary>
	/// How the rows of a search join an existing result set.
	/// </summary>
	public enum ResultSetCombineMode
	{
		Append,
		AddTo,
		RemoveFrom,
		Merge,
		OR
	}

	/// <summary>
	/// The operator that joins a source table to a table when columns are added from it.
	/// </summary>
	public enum Operator
	{
		Equal,
		Contains,
		ContainsCentroid,
		Within,
		CentroidWithin,
		Intersects,
		EnvelopesIntersect
	}

	/// <summary>
	/// Whether an intersect filter tests the bounds or the geometry of the features.
	/// </summary>
	public enum IntersectType
	{
		Bounds,
		Geometry
	}

	/// <summary>
	/// How a logical filter joins its filters.
	/// </summary>
	public enum LogicalOperation
	{
		And,
		Or,
		Not
	}

	/// <summary>
	/// The kind of pack a table is asked for.
	/// </summary>
	public enum PackType
	{
	}

	/// <summary>
	/// How a spatial server table stores its points.
	/// </summary>
	public enum SpatialSchemaType
	{
		XY,
		PointRef
	}

	/// <summary>
	/// Whether a tile server is a WMTS server or a custom tile server.
	/// </summary>
	public enum TileServerType
	{
		CustomLevelRowColumn,
		WMTS
	}

	/// <summary>
	/// Where a tile server's tile numbering starts.
	/// </summary>
	public enum TileServerOrigin
	{
		TopLeft,
		BottomLeft
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// The client library a server table connection goes through.
	/// </summary>
	public enum ServerToolkit
	{
		Odbc,
		Oci
	}
}

namespace TeltaTro.Data.Find
{
	/// <summary>The engine's result code for the name part of a find.</summary>
	public enum FindNameCode
	{
	}

	/// <summary>The engine's result code for the address part of a find.</summary>
	public enum FindAddressCode
	{
	}

	/// <summary>The engine's result code for the boundary part of a find.</summary>
	public enum FindBoundaryCode
	{
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// Whether a spatial server table has a style column, and how it holds the feature styles.
	/// </summary>
	public enum StyleType
	{
		None,
		MapBasicString
	}
}
