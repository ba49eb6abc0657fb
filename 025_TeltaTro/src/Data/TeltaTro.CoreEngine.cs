using System;
using System.Collections.Generic;
using System.Globalization;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a type of table that supports creating ad-hoc drilldown points and shows hotlinks. 
	/// </summary>
	public sealed class TableInfoDrilldown : TableInfo
	{
		internal TableInfoDrilldown(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
		}
		/// <summary>
		/// Retrieves the TableType  enumeration indicate the type of table.
		/// </summary>
		/// <value>TableType.Drilldown</value>
		public override TableType TableType
		{
			get
			{
				return TableType.Drilldown;
			}
		}
		/// <summary>
		/// Determines whether the provided <see cref="TeltaTro.Data.TableInfo"/> object is equal to this object.
		/// </summary>
		/// <param name="info"><see cref="TeltaTro.Data.TableInfo"/> object to compare to</param>
		/// <returns>Returns <c>True</c> if the objects are equal.</returns>
		public override bool Equals(TableInfo info)
		{
			// No drill-down-specific state exists to compare, so equality rests entirely on the
			// base comparison.
			if (!base.Equals(info))
				return false;
			return true;
		}
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a type of table that contains raster images.
	/// </summary>
	public sealed class TableInfoRaster : TableInfo
	{
		internal TableInfoRaster(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
		}
		/// <summary>
		/// Retrieves the TableType enumeration indicate the type of table
		/// </summary>
		/// <value>
		/// TableType.Raster
		/// </value>
		public override TableType TableType { get { return TableType.Raster; } }

		/// <summary>
		/// Returns <c>true</c> when the table contains raster data.
		/// </summary>
		public override bool IsRaster { get { return true; } }

		/// <summary>
		/// Gets or sets the handler used to display the raster tables.
		/// </summary>
		public string PreferredHandler
		{
			get
			{
				string handler = null;
				// A null m_tmd means the metadata has been released, so the getter reports a
				// disposed table. The setter relies on CheckAllowSetOperation and does not repeat
				// this check.
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

				m_tmd.GetClientMetadata().GetValue("\\PreferredRasterHandler", ref handler);
				return handler;
			}
			set
			{
				CheckAllowSetOperation();
				// A handler cannot be cleared: null and empty values are rejected rather than
				// removing the key. Until a handler is set, the getter returns null.
				if (string.IsNullOrEmpty(value))
					throw new System.ArgumentException();
				m_tmd.GetClientMetadata().InsertKey("\\PreferredRasterHandler", value);
			}
		}

		/// <summary>
		/// Gets the handler actually used to display the raster table.
		/// </summary>
		public string ActualHandlerUsed
		{
			get
			{
				string actualHandler = null;
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				// The handler actually used is read from session metadata, while the preferred
				// handler is read from client metadata. The preferred value therefore does not
				// change what this returns.
				m_tmd.GetSessionMetadata().GetMetadata().GetValue("\\ActualRasterHandler", ref actualHandler);
				return actualHandler;
			}
		}

		/// <summary>
		/// Determines whether the provided <see cref="TeltaTro.Data.TableInfo"/> object is equal to this object.
		/// </summary>
		/// <param name="info"><see cref="TeltaTro.Data.TableInfo"/> object to compare to.</param>
		/// <returns>Retuns <c>True</c> if the objects are equal.</returns>
		public override bool Equals(TableInfo info)
		{
			if (!base.Equals(info))
				return false;
			return true;
		}
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a type of table that contains raster images served by a tile server.
	/// </summary>
	public sealed class TableInfoTileServer : TableInfo
	{
		/// <summary>
		/// Gets or sets WMTS version.
		/// </summary>
		public string WMTSVersion { get; set; } = "1.0.0";
		/// <summary>
		/// Gets or sets Tile Height.
		/// </summary>
		public int TileHeight { get; set; } = -1;
		/// <summary>
		/// Gets or sets Tile Width.
		/// </summary>
		public int TileWidth { get; set; } = -1;
		/// <summary>
		/// Gets or sets Max Level.
		/// </summary>
		public int MaxLevel { get; set; } = -1;
		/// <summary>
		/// Gets or sets Min Level.
		/// </summary>
		public int MinLevel { get; set; } = -1;
		/// <summary>
		/// Gets or sets Read Timeout.
		/// </summary>
		public int ReadTimeout { get; set; } = 60;
		/// <summary>
		/// Gets or sets Request Timeout.
		/// </summary>
		public int RequestTimeout { get; set; } = 60;

		/// <summary>
		/// Creates a new TableInfoTileServer instance.
		/// </summary>
		/// <param name="tableAlias">Table alias.</param>
		public TableInfoTileServer(string tableAlias)
			: base("TileServer", tableAlias)
		{
			// The tile-server coordinate system starts as null. The Extents getter then returns
			// m_Bounds, which is an empty default rectangle until it is set.
			m_RasterStyle = null;
			m_CoordSys = null;
		}

		internal TableInfoTileServer(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
			m_RasterStyle = null;
			m_CoordSys = null;
		}

		/// <summary>
		/// Retrieves the TableType enumeration indicate the type of table.
		/// </summary>
		/// <value>
		/// TableType.TileServer
		/// </value>
		public override TableType TableType { get { return TableType.TileServer; } }
		/// <summary>
		/// Returns <c>true</c> when the table contains raster data.
		/// </summary>
		public override bool IsRaster { get { return true; } }

		/// <summary>
		/// Returns <c>True</c> when the table is a TileServer.
		/// </summary>
		public override bool IsTileServer { get { return true; } }

		/// <summary>
		/// Gets or sets the handler used to display the raster tables
		/// </summary>
		public string PreferredHandler
		{
			get
			{
				string handler = null;
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

				m_tmd.GetClientMetadata().GetValue("\\PreferredRasterHandler", ref handler);
				return handler;
			}
			set
			{
				CheckAllowSetOperation();
				if (string.IsNullOrEmpty(value))
					throw new System.ArgumentException();
				m_tmd.GetClientMetadata().InsertKey("\\PreferredRasterHandler", value);
			}
		}

		/// <summary>
		/// Gets the handler actually used to display the raster table.
		/// </summary>
		public string ActualHandlerUsed
		{
			get
			{
				string actualHandler = null;
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				m_tmd.GetSessionMetadata().GetMetadata().GetValue("\\ActualRasterHandler", ref actualHandler);
				return actualHandler;
			}
		}

		/// <summary>
		/// Determines whether the provided <see cref="TeltaTro.Data.TableInfo"/> object is equal to this object.
		/// </summary>
		/// <param name="info"><see cref="TeltaTro.Data.TableInfo"/> object to compare to</param>
		/// <returns><c>True</c> if the objects are equal.</returns>
		public override bool Equals(TableInfo info)
		{
			if (!base.Equals(info))
				return false;
			return true;
		}

		/// <summary>
		/// The data path (either a URL for a TileServer table, or a file path for a mbtiles table) for the TileServer.
		/// </summary>
		public string DataPath
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetDataPath();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetDataPath(value);
			}
		}
		/// <summary>
		/// Determines whether the tile server is a WMTS or Custom tile server.
		/// </summary>
		public TileServerType TileServerInfoType { get; set; }
		/// <summary>
		/// The URL of the TileServer capabilities request to WMTS.
		/// </summary>
		public string WMTSCapablitiesUrl { get; set; }
		/// <summary>
		/// The URL of the tiles in the TileServer to WMTS.
		/// </summary>
		public string WMTSGetTilesUrl { get; set; }
		/// <summary>
		/// Allows you to reverse the order of the co-ordinates sent to the TileServer.
		/// </summary>
		public bool OverrideCoordinateOrder { get; set; }
		/// <summary>
		/// Specifies the address of the TileServer.
		/// </summary>
		public string TileServerUrl { get; set; }
		/// <summary>
		/// Specifies the starting tile number (e.g. 0 or 1)
		/// </summary>
		public int StartTileNum { get; set; }
		/// <summary>
		/// Specifies the coordinate origin  as BottomLeft or TopLeft
		/// </summary>
		public TileServerOrigin Origin { get; set; }
		/// <summary>
		/// Gets or sets the attribution text.
		/// </summary>
		public string AttributionText { get; set; }
		/// <summary>
		/// Gets or sets the attribution font.
		/// </summary>
		public string AttributionFont { get; set; }
		/// <summary>
		/// Gets or sets a bool indicating whether to ignore exceptions while trying to connect to the tile server
		/// </summary>
		public bool IgnoreExceptions { get; set; }
		/// <summary>
		/// Gets or sets the custom resolutions of the TileServer
		/// </summary>
		public List<double> CustomResolutions { get; set; }
		/// <summary>
		/// Gets or sets the custom tile origins of the TileServer
		/// </summary>
		public List<DPoint> CustomTileOrigins { get; set; }

		/// <summary>
		/// The coordinate system that defines how tiles are scaled.
		/// </summary>
		public CoordSys Coordsys
		{
			get { return m_CoordSys; }
			set
			{
				CheckAllowSetOperation();
				m_CoordSys = value;
				// Changing the coordinate system keeps any extents set earlier: a non-empty
				// m_Bounds is pushed into the new system, while an empty one (zero width or
				// height) is replaced by the system's own bounds. Setting Extents before Coordsys
				// therefore gives the same result as the reverse order.
				if (m_Bounds.Height() > 0 && m_Bounds.Width() > 0)
					m_CoordSys.GetInternal().ModifyCSYSWithBounds(ref m_Bounds);
				else
					m_Bounds = m_CoordSys.Bounds;
				// The metadata is updated last, so it receives the coordinate system after
				// ModifyCSYSWithBounds has applied the bounds. A null value is not checked and
				// fails at the bounds step or here.
				m_tmd.SetCoordSys(m_CoordSys.GetInternal());
			}
		}
		/// <summary>
		/// Gets or sets all the extents the TileServer.
		/// </summary>
		/// <remarks>
		/// When a coordinate system is set, its bounds are returned. 
		/// </remarks>
		public DRect Extents
		{
			get
			{
				// Once a coordinate system is present, the stored m_Bounds is not returned.
				// Reading Extents gives the coordinate system's bounds, which may differ from the
				// value last assigned.
				if (m_CoordSys != null)
					return m_CoordSys.Bounds;
				else
					return m_Bounds;
			}
			set
			{
				CheckAllowSetOperation();
				m_Bounds = value;
				// With no coordinate system yet, the bounds are only stored here; the Coordsys
				// setter applies them later.
				if (m_CoordSys != null)
				{
					// The bounds are passed by ref, so ModifyCSYSWithBounds may adjust m_Bounds as
					// well as the coordinate system. The updated system is then written back to
					// the metadata.
					m_CoordSys.GetInternal().ModifyCSYSWithBounds(ref m_Bounds);
					m_tmd.SetCoordSys(m_CoordSys.GetInternal());
				}
			}
		}


		/// <summary>
		/// Gets or sets the raster tile style.
		/// </summary>
		public RasterStyle RasterStyle
		{
			get { return m_RasterStyle; }
			// This setter, unlike Coordsys and Extents, skips CheckAllowSetOperation and writes
			// nothing to the metadata, so it can still be changed after the table is open.
			set { m_RasterStyle = value; }
		}

		private TeltaTro.Styles.RasterStyle m_RasterStyle;
		private CoordSys m_CoordSys;
		private DRect m_Bounds;
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a type of table that contains GRID data.
	/// </summary>
	public sealed class TableInfoGrid : TableInfo
	{
		/// <summary>
		/// Creates a new instance of a TableInfoGrid object.
		/// </summary>
		/// <param name="gridFilePath">File path to the GRID file.</param>
		public TableInfoGrid(string gridFilePath)
			: base("Raster", null)
		{
			// The DataPath setter throws for a null or empty path, so an invalid argument fails
			// before the file is read.
			DataPath = gridFilePath;
			initTableMetaData(gridFilePath);
		}

		internal TableInfoGrid(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
		}

		/// <summary>
		/// Retrieves the TableType enumeration indicate the type of table
		/// </summary>
		/// <value>
		/// TableType.Grid
		/// </value>
		public override TableType TableType { get { return TableType.Grid; } }

		/// <summary>
		/// Returns <c>true</c> when the table contains raster data.
		/// </summary>
		public override bool IsRaster { get { return true; } }

		/// <summary>
		/// Returns the file path for the GRID file.
		/// </summary>
		/// <exception cref="InvalidOperationException"> If DataPath is set to <c>null</c> or an empty string.</exception>
		public string DataPath
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetDataPath();
			}
			set
			{
				CheckAllowSetOperation();
				if (string.IsNullOrEmpty(value))
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfoGrid.InvalidDataPath"));
				m_tmd.SetDataPath(value);
			}
		}

		/// <summary>
		/// Determines whether the provided <see cref="TeltaTro.Data.TableInfo"/> object is equal to this object.
		/// </summary>
		/// <param name="info"><see cref="TeltaTro.Data.TableInfo"/> to compare to</param>
		/// <returns><c>True</c> if the objects are equal.</returns>
		public override bool Equals(TableInfo info)
		{
			if (!base.Equals(info))
				return false;

			return true;
		}

		private void initTableMetaData(string datapath)
		{
			// When the engine recognises the file, the metadata the base constructor created is
			// replaced by metadata built from the file. The old wrapper is disposed first so it is
			// not left behind.
			TeltaTro.MetadataWrapper.mMetadata md = TeltaTro.Engine.Session.Current.Catalog.Engine.MetadataFromFileSpec(datapath);
			if (md != null)
			{
				m_tmd.Dispose();
				m_tmd = new DataAccessWrapper.mMITableMetadata(md);
			}
			// DataPath is set again because the metadata object may have just been replaced, and
			// the new one must carry the path. TablePath is cleared because a grid is opened from
			// the data file itself.
			DataPath = datapath;
			TablePath = null;

			TeltaTro.Raster.GridInfo gridInfo = new TeltaTro.Raster.GridRead(datapath, null).GridInfo;

			if (gridInfo != null)
			{
				// Each control point is copied with its pixel coordinates truncated to whole
				// numbers, and named "Pt 0", "Pt 1" and so on using invariant digits. For example,
				// a raster point (12.9, 40.2) becomes (12, 40). RealWorldControlPoints is indexed
				// with the same index, so it must have at least as many entries as
				// RasterControlPoints.
				for (int i = 0; i < gridInfo.RasterControlPoints.Length; i++)
				{
					LPoint rasterCoord = new LPoint();
					rasterCoord.x = (int)gridInfo.RasterControlPoints[i].x;
					rasterCoord.y = (int)gridInfo.RasterControlPoints[i].y;
					m_tmd.AddRasterPoint(gridInfo.RealWorldControlPoints[i], rasterCoord, "Pt " + i.ToString(CultureInfo.InvariantCulture));
				}
				// A grid that has header info but no usable coordinate system is rejected. A null
				// CSys is tested before GetInternal is called, which prevents a null dereference.
				if (gridInfo.CSys == null || !m_tmd.SetCoordSys(gridInfo.CSys.GetInternal()))
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfoGrid.InvalidCSys"));
			}

			// The version and grid flag are set even when no grid info could be read, so the table
			// is still marked as a grid.
			m_tmd.SetVersion(500, 500, 500);
			m_tmd.SetIsGrid(true);
		}
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// The TableInfoWms class is used to access a WMS data source as a table.
	/// </summary>
	public sealed class TableInfoWms : TableInfo
	{
		/// <summary>
		/// Getor sets data source path for WMS data
		/// </summary>
		public string DataPath
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetDataPath();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetDataPath(value);
			}
		}


		/// <summary>
		/// Gets or sets a WmsClient which is used to fetch the images
		/// </summary>
		public TeltaTro.Wms.WmsClient WmsClient
		{
			get { return m_WmsClient; }
			set { m_WmsClient = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="TeltaTro.Styles.RasterStyle">RasterStyle</see> associated with the table
		/// </summary>
		public TeltaTro.Styles.RasterStyle RasterStyle
		{
			get { return m_RasterStyle; }
			set { m_RasterStyle = value; }
		}

		private TeltaTro.Wms.WmsClient m_WmsClient;
		private TeltaTro.Styles.RasterStyle m_RasterStyle;

		/// <summary>
		/// Create a new TableInfoWms instance.
		/// </summary>
		///<param name="tableAlias">Table alias. Set using the <see cref="TeltaTro.Data.TableInfo.TableAlias">TableAlias</see> property</param>
		///<returns>A valid (un-Opened) TableInfoWms instance</returns>
		public TableInfoWms(string tableAlias)
			: base("WMS", tableAlias)
		{
			// The base constructor may leave m_tmd unset, so the version is written only when
			// metadata exists.
			if (m_tmd != null)
				m_tmd.SetVersion(750, 750, 750);
			m_WmsClient = null;
			m_RasterStyle = null;
		}

		/// <summary>
		/// Create a new TableInfoWms instance.
		/// </summary>
		///<param name="tableAlias">Table alias. Set using the <see cref="TeltaTro.Data.TableInfo.TableAlias">TableAlias</see> property</param>
		///<param name="wmsClient">Reference to a WmsClient instance. This may be null</param>
		/// <param name="rasterStyle">A RasterStyle intance. This may be null</param>
		///<returns>A valid (un-Opened) TableInfoWms instance</returns>
		public TableInfoWms(string tableAlias, TeltaTro.Wms.WmsClient wmsClient, TeltaTro.Styles.RasterStyle rasterStyle)
			: this(tableAlias)
		{
			m_WmsClient = wmsClient;
			m_RasterStyle = rasterStyle;

		}

		/// <summary>
		/// Create a new TableInfoWms instance.
		/// </summary>
		///<param name="tableAlias">Table alias. Set using the <see cref="TeltaTro.Data.TableInfo.TableAlias">TableAlias</see> property</param>
		///<param name="wmsClient">Reference to a WmsClient instance. This may be null</param>
		///<returns>A valid (un-Opened) TableInfoWms instance</returns>
		public TableInfoWms(string tableAlias, TeltaTro.Wms.WmsClient wmsClient)
			: this(tableAlias, wmsClient, null)
		{
		}

		internal TableInfoWms(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
			// Only the WMS client is restored from session metadata. The raster style stays null
			// after this constructor.
			DataAccessWrapper.mMITableSessionMetadata sessionMetadata = tmd.GetSessionMetadata();
			if (sessionMetadata != null)
				m_WmsClient = sessionMetadata.WmsClient;
		}

		/// <summary>
		/// Retrieves the TableType enumeration indicate the type of table name.
		/// </summary>
		/// <value>
		/// TableType.WMS
		/// </value>
		public override TableType TableType { get { return TableType.Wms; } }

		/// <summary>
		/// Returns <c>true</c> when the table contains raster data.
		/// </summary>
		public override bool IsRaster { get { return true; } }

		/// <summary>
		/// Determines whether the provided <see cref="TeltaTro.Data.TableInfo">TableInfo</see> object is equal to this object.
		/// </summary>
		/// <param name="info"><see cref="TeltaTro.Data.TableInfo">TableInfo</see> object to compare to</param>
		///<returns>
		///<c>True</c> if the objects are equal, otherwise <c>False</c>
		///</returns>
		public override bool Equals(TableInfo info)
		{
			if (!base.Equals(info))
				return false;
			// base.Equals succeeded, so info is taken to be a TableInfoWms here; info2 is used
			// without a null check.
			TableInfoWms info2 = info as TableInfoWms;


			// A null path is compared as empty. Paths are normalised and upper-cased, so two paths
			// that differ only in letter case or form are treated as equal.
			string path1 = this.DataPath != null ? this.DataPath : String.Empty;
			string path2 = info2.DataPath != null ? info2.DataPath : String.Empty;
			if (!String.Equals(TeltaTro.Engine.SearchPath.NormalizedPath(path1).ToUpper(), TeltaTro.Engine.SearchPath.NormalizedPath(path2).ToUpper()))
				return false;


			// Two tables with no client count as equal, but a table with a client never equals one
			// without. When both have clients, they must match on capabilities URL, map URL,
			// version, SRS and MIME type.
			if (this.WmsClient == null)
				return info2.WmsClient == null;
			else if (info2.WmsClient == null)
				return false;

			if (!String.Equals(this.WmsClient.Capabilities.CapabilitiesRequestUrl, info2.WmsClient.Capabilities.CapabilitiesRequestUrl))
				return false;
			if (!String.Equals(this.WmsClient.Capabilities.MapRequestUrl, info2.WmsClient.Capabilities.MapRequestUrl))
				return false;
			if (!String.Equals(this.WmsClient.Capabilities.Version, info2.WmsClient.Capabilities.Version))
				return false;
			if (!String.Equals(this.WmsClient.Srs, info2.WmsClient.Srs))
				return false;
			if (!String.Equals(this.WmsClient.MimeType, info2.WmsClient.MimeType))
				return false;

			return true;

		}
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// The TableInfoAdoNet class is used to attach an ADO.NET DataTable or command based datasource to a Table object.
	/// </summary>
	public sealed class TableInfoAdoNet : TableInfo
	{
		private System.Data.DataTable m_dtTable = null;
		private System.Data.IDbCommand m_dbSequentialCommand = null;
		private System.Data.IDbCommand m_dbFetchByKeyCommand = null;


		/// <summary>
		/// Create a new TableInfoAdoNet instance.
		/// </summary>
		/// <param name="tableAlias">Table Alias.</param>
		public TableInfoAdoNet(string tableAlias)
			: base("ADONET", tableAlias)
		{
			m_dtTable = null;
			m_dbSequentialCommand = null;
			m_dbFetchByKeyCommand = null;
		}


		/// <summary>
		/// Create a new TableInfoAdoNet instance over a DataTable.
		/// </summary>
		/// <param name="tableAlias">Table Alias.</param>
		/// <param name="dtTable">The DataTable holding the data.</param>
		public TableInfoAdoNet(string tableAlias, System.Data.DataTable dtTable)
			: this(tableAlias)
		{
			// The chained constructor has already cleared all three sources. They are set again so
			// that exactly one source style is in place for each overload.
			m_dtTable = dtTable;
			m_dbSequentialCommand = null;
			m_dbFetchByKeyCommand = null;
		}

		/// <summary>
		/// Create a new TableInfoAdoNet instance over a sequential command.
		/// </summary>
		/// <param name="tableAlias">Table Alias.</param>
		/// <param name="dbSequentialCommand">The command used to read the rows sequentially.</param>
		public TableInfoAdoNet(string tableAlias, System.Data.IDbCommand dbSequentialCommand)
			: this(tableAlias)
		{
			m_dtTable = null;
			m_dbSequentialCommand = dbSequentialCommand;
			m_dbFetchByKeyCommand = null;
		}

		/// <summary>
		/// Create a new TableInfoAdoNet instance.
		/// </summary>
		/// <param name="tableAlias">Table Alias. This must be unique within the Session</param> 
		/// <param name="dbSequentialCommand">A valid <see cref="System.Data.IDbCommand">IDbCommand</see> instance</param> 
		/// <param name="dbFetchByKeyCommand"><see cref="System.Data.IDbCommand">IDbCommand</see> instance</param>
		public TableInfoAdoNet(string tableAlias, System.Data.IDbCommand dbSequentialCommand, System.Data.IDbCommand dbFetchByKeyCommand)
			: this(tableAlias)
		{
			m_dtTable = null;
			m_dbSequentialCommand = dbSequentialCommand;
			m_dbFetchByKeyCommand = dbFetchByKeyCommand;
		}

		internal TableInfoAdoNet(DataAccessWrapper.mMITableMetadata tmd, Table table)
			: base(tmd, table)
		{
			m_dtTable = null;
			m_dbSequentialCommand = null;
			m_dbFetchByKeyCommand = null;

			DataAccessWrapper.mMITableSessionMetadata sessionMetadata = null;

			// The base constructor receives tmd as given, so a null value reaches this point and
			// is reported below as invalid metadata, not as a null reference.
			if (tmd != null)
				sessionMetadata = tmd.GetSessionMetadata();

			if (sessionMetadata == null)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.InvalidMetadata"));

			// The data source objects are taken from the session metadata before it is disposed.
			// This assumes that disposing the wrapper does not dispose the DataTable or the
			// commands it returned.
			m_dtTable = sessionMetadata.DataTable;
			m_dbSequentialCommand = sessionMetadata.SequentialCommand;
			m_dbFetchByKeyCommand = sessionMetadata.FetchByKeyCommand;

			sessionMetadata.Dispose();
			sessionMetadata = null;
		}

		/// <summary>
		/// Identifies the type of table. For an ADO.NET dataset referenced by the connectivity component, this always returns TableType.AdoNet
		/// </summary>
		public override TableType TableType { get { return TableType.AdoNet; } }

		/// <summary>
		/// Returns or sets the underlying ADO.NET <see cref="System.Data.DataTable">DataTable</see> referenced by the connectivity component.
		/// </summary>
		public System.Data.DataTable DataTable
		{
			get { return m_dtTable; }
			set
			{
				CheckAllowSetOperation();
				m_dtTable = value;
			}
		}

		/// <summary>
		/// Returns the sequential command
		/// </summary>
		public System.Data.IDbCommand SequentialCommand
		{
			get { return m_dbSequentialCommand; }
			set
			{
				CheckAllowSetOperation();
				m_dbSequentialCommand = value;
			}
		}

		/// <summary>
		/// Returns the Fetch By Key command
		/// </summary>
		public System.Data.IDbCommand FetchByKeyCommand
		{
			get { return m_dbFetchByKeyCommand; }
			set
			{
				CheckAllowSetOperation();
				m_dbFetchByKeyCommand = value;
			}
		}

		/// <summary>
		/// Test if the provided TableInfo object is equal to this object.
		/// </summary>
		/// <param name="info">TableInfo object to test against</param>
		public override bool Equals(TableInfo info)
		{
			if (!base.Equals(info))
				return false;
			return true;
		}
	}

}

namespace TeltaTro.Data
{
	/// <summary>
	/// Cache options passed to DBMS by TeltaTro Connectivity Component engine
	/// </summary>
	[Serializable]
	public class CacheParameters
	{
		/// <summary>
		/// Create a new CacheParameters instance. Default settings are set
		/// </summary>
		public CacheParameters()
		{
		}

		/// <summary>
		/// Create a new CacheParameters instance specifying a certain subset of options
		/// </summary>
		///<param name="opt">The desired caching option</param>
		///<exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="opt"/> is out of range</exception>
		public CacheParameters(CacheOption opt)
			: this()
		{
			// Enum.IsDefined rejects values cast from integers that are not members, such as
			// (CacheOption)99. Flag combinations that are not named members are also rejected.
			if (!Enum.IsDefined(typeof(CacheOption), opt))
				throw new System.ArgumentOutOfRangeException("CacheType");
			m_CacheType = opt;
		}

		/// <summary>
		/// Create a new CacheParameters instance specifying a certain caching option and in-memory caching storage option
		/// </summary>
		///<param name="opt">The desired caching option</param>
		///<param name="storage">The desired caching storage option</param>
		///<exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="opt"/> or <paramref name="storage"/> are out of range</exception>
		public CacheParameters(CacheOption opt, CacheStorageType storage)
			: this()
		{
			if (!Enum.IsDefined(typeof(CacheOption), opt))
				throw new System.ArgumentOutOfRangeException("CacheType");
			if (!Enum.IsDefined(typeof(CacheStorageType), storage))
				throw new System.ArgumentOutOfRangeException("StorageType");
			m_CacheType = opt;
			m_StorageType = storage;
		}


		/// <summary>
		/// Get/Set Caching Option
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="value"/> is out of range</exception>
		public CacheOption CacheType
		{
			get
			{
				return m_CacheType;
			}
			set
			{
				CheckAllowSetOperation();
				if (!Enum.IsDefined(typeof(CacheOption), value))
					throw new System.ArgumentOutOfRangeException("CacheType");
				m_CacheType = value;
				// After each change, the whole parameter object is assigned back to its owner.
				// This lets the owning TableInfo take the new value, and it holds for every setter
				// in this class.
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set Cache Storage Option
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="value"/> is out of range</exception>
		public CacheStorageType StorageType
		{
			get
			{
				return m_StorageType;
			}
			set
			{
				CheckAllowSetOperation();
				if (!Enum.IsDefined(typeof(CacheStorageType), value))
					throw new System.ArgumentOutOfRangeException("StorageType");
				m_StorageType = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set maximum disk size in MB
		/// </summary>
		public int MaxDisk
		{
			get
			{
				return m_MaxDisk;
			}
			set
			{
				CheckAllowSetOperation();
				m_MaxDisk = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set Maximum In-Memory structure size in MB
		/// </summary>
		public int MaxMemory
		{
			get
			{
				return m_MaxMemory;
			}
			set
			{
				CheckAllowSetOperation();
				m_MaxMemory = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set Maximum search age before cached data is discarded
		/// </summary>
		public int MaxAge
		{
			get
			{
				return m_MaxAge;
			}
			set
			{
				CheckAllowSetOperation();
				m_MaxAge = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set number of records to fetch at a time from the underlying DBMS
		/// </summary>
		public int MaxRecords
		{
			get
			{
				return m_MaxRecords;
			}
			set
			{
				CheckAllowSetOperation();
				m_MaxRecords = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}
		/// <summary>
		/// Get/Set maximum number of search results to fetch
		/// </summary>
		public int MaxViews
		{
			get
			{
				return m_MaxViews;
			}
			set
			{
				CheckAllowSetOperation();
				m_MaxViews = value;
				if (m_TableInfo != null)
					m_TableInfo.CacheSettings = this;
			}
		}


		/// <summary>
		/// Cache storage option
		/// </summary>
		private CacheStorageType m_StorageType = CacheStorageType.MemTable;

		/// <summary>
		/// Maximum disk size in MB
		/// </summary>
		private int m_MaxDisk = -1;
		/// <summary>
		/// Maximum In-Memory structure size in MB
		/// </summary>
		private int m_MaxMemory = -1;
		/// <summary>
		/// Maximum search age before cached data is discarded
		/// </summary>
		private int m_MaxAge = -1;
		/// <summary>
		/// DBMS caching option.
		/// </summary>
		private CacheOption m_CacheType;
		/// <summary>
		/// Number of records to fetch at a time from the underlying DBMS
		/// </summary>
		private int m_MaxRecords = -1;
		/// <summary>
		/// Maximum number of search results to fetch
		/// </summary>
		private int m_MaxViews;

		/// <summary>
		/// The owner link is not serialized. After deserialization, the object is detached and
		/// setters are not locked until a TableInfo assigns itself again.
		/// </summary>
		[NonSerialized]
		private TableInfo m_TableInfo = null;

		/// <summary>
		/// Settings become read-only once the owning TableInfo is bound to a Table. A detached
		/// CacheParameters can always be changed.
		/// </summary>
		internal void CheckAllowSetOperation()
		{
			if (m_TableInfo != null && m_TableInfo.Table != null)
				throw new TableInfoException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfoReadOnly"), m_TableInfo);
		}
		internal TableInfo TableInfo
		{
			get { return m_TableInfo; }
			set { m_TableInfo = value; }
		}
	}
}

namespace TeltaTro.Data
{
	/// <summary>
	/// Base class for Spatial Schema
	/// </summary>
	[Serializable]
	public abstract class SpatialSchema : ICloneable, System.Runtime.Serialization.ISerializable
	{
		private StyleType m_StyleType;
		private string m_StyleColumn;
		private string m_CoordSysString;
		private DRect m_DefaultView;
		private Style m_DefaultStyle;

		// "plug" to connect object to TableInfo
		internal TableInfo m_TableInfo;

		/// <summary>
		/// Gets the type of spatial schema
		/// </summary>
		public abstract SpatialSchemaType SchemaType { get; }
		/// <summary>
		/// Clone operation required to implement ICloneable
		/// </summary>
		public abstract SpatialSchema Clone();

		/// <summary>
		/// SpatialSchema's parent is a TableInfo.  
		/// It's internal plumbing to allow us to set plug
		/// </summary>
		internal TableInfo TableInfo
		{
			get { return m_TableInfo; }
			set { m_TableInfo = value; }
		}
		/// <summary>
		/// Throws when the parent TableInfo belongs to an open table.
		/// </summary>
		internal void CheckAllowSetOperation()
		{
			if (m_TableInfo != null && m_TableInfo.Table != null)
				throw new TableInfoException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.TableInfoReadOnly"), m_TableInfo);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		protected SpatialSchema()
		{
		}

		///<inheritdoc/>			
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Get/Set the type of StyleColumn
		/// </summary>
		public StyleType StyleType
		{
			get { return m_StyleType; }
			set
			{
				CheckAllowSetOperation();
				m_StyleType = value;
				// Writing the schema back to its TableInfo after each change keeps the owner's
				// copy up to date. This pattern holds for every setter in the schema classes.
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set the column used to generate an associated feature style.
		/// Value of <see cref="StyleType">StyleType</see> qualifiers how column should be interpreted.
		/// </summary>
		public string StyleColumn
		{
			get { return m_StyleColumn; }
			set
			{
				CheckAllowSetOperation();
				m_StyleColumn = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set the coordinate system string for the data
		/// </summary>
		/// <remarks>
		/// Note that the coordinate system string corresponds to the data, and NOT the map using it.
		/// </remarks>
		public string CoordSysString
		{
			get
			{
				return m_CoordSysString;
			}
			set
			{
				CheckAllowSetOperation();
				m_CoordSysString = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set the coordinate system inforamation for the table
		/// </summary>
		public TeltaTro.Geometry.CoordSys CoordSys
		{
			get
			{
				CoordSys cs = null;
				// The coordinate system is rebuilt from the stored MapBasic string on every read,
				// so each call returns a new object. When the string cannot be parsed, the result
				// is null and no exception is thrown.
				if (m_CoordSysString != null)
				{
					mCoordSys mCsys = mCoordSys.InitCSYSFromMapBasicString(m_CoordSysString);
					if (mCsys != null)
						cs = new CoordSys(mCsys);
				}
				return cs;
			}
			set
			{
				CheckAllowSetOperation();
				if (value == null)
					m_CoordSysString = null;
				else
					m_CoordSysString = value.MapBasicString;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Returns or sets a default view bounding box that the associated table should be displayed in.  
		/// </summary>
		public DRect DefaultView
		{
			get { return m_DefaultView; }
			set
			{
				CheckAllowSetOperation();
				m_DefaultView = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set the feature style for features in the associated table
		/// </summary>
		public Style DefaultStyle
		{
			get { return m_DefaultStyle; }
			set
			{
				CheckAllowSetOperation();
				m_DefaultStyle = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// DefaultView and DefaultStyle are left out of the comparison, so schemas that differ only
		/// in these are equal. Coordinate system strings are compared with culture-aware,
		/// case-insensitive rules, while column names are compared case-sensitively.
		/// </summary>
		internal virtual bool Equals(SpatialSchema schema)
		{
			if (schema == null)
				return false;

			if (m_StyleType != schema.StyleType)
				return false;

			if (!string.Equals(m_StyleColumn, schema.StyleColumn))
				return false;

			if (!string.Equals(m_CoordSysString, schema.CoordSysString, StringComparison.CurrentCultureIgnoreCase))
				return false;

			return true;

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SpatialSchema"/> class using deserialized data.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that contains the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected SpatialSchema(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			m_StyleType = (StyleType)info.GetValue("StyleType", typeof(StyleType));
			string colValue = null;
			// Optional entries are omitted by GetObjectData when null. SerializationException is
			// therefore expected for a missing key and turns it back into null. StyleType and
			// DefaultView are always written, so they are read without a fallback.
			try
			{
				colValue = info.GetString("StyleColumn");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_StyleColumn = colValue;


			Style StyleValue = null;
			try
			{
				StyleValue = info.GetValue("DefaultStyle", typeof(TeltaTro.Styles.Style)) as Style;
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_DefaultStyle = StyleValue;

			string StrValue = null;
			try
			{
				StrValue = info.GetString("CoordSysString");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_CoordSysString = StrValue;

			m_DefaultView = (DRect)info.GetValue("DefaultView", typeof(DRect));
		}

		/// <summary>
		/// Implements the <see cref="System.Runtime.Serialization.ISerializable"/> interface and returns the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("StyleType", m_StyleType);
			// Null strings and styles are left out instead of being stored as null. The
			// deserializing constructor relies on catching the missing key to restore null.
			if (m_StyleColumn != null)
				info.AddValue("StyleColumn", m_StyleColumn);

			if (m_DefaultStyle != null)
				info.AddValue("DefaultStyle", m_DefaultStyle);

			if (m_CoordSysString != null)
				info.AddValue("CoordSysString", m_CoordSysString);

			info.AddValue("DefaultView", m_DefaultView);
		}




	}
	/// <summary>
	/// Spatial schema that defines point tables whose X and Y coordinates are specified in a pair of numeric columns
	/// </summary>
	/// <remarks>
	/// You specify the name of columns to be treated as X and Y coordinates. You can optionally specify NullPoint property that 
	/// corresponds to null point value in the table.
	/// </remarks>
	[Serializable]
	public class SpatialSchemaXY : SpatialSchema, System.Runtime.Serialization.ISerializable
	{
		private string m_XColumn;
		private string m_YColumn;
		private string m_NullPoint;

		/// <summary>
		/// Creates a new instance of SpatialSchemaXY object
		/// </summary>
		public SpatialSchemaXY()
		{
			m_XColumn = null;
			m_YColumn = null;
			m_NullPoint = null;
		}

		/// <summary>
		/// Provides type of spatial schema. Returns XY.
		/// </summary>
		public override SpatialSchemaType SchemaType
		{
			get
			{
				return SpatialSchemaType.XY;
			}
		}

		/// <summary>
		/// Performs a deep copy
		/// </summary>
		///<returns>
		/// A valid SpatialSchemaXY object
		///</returns>
		public override SpatialSchema Clone()
		{
			// Properties are copied through their setters. The new object has no TableInfo, so the
			// setters neither throw nor write back. DefaultStyle and DefaultView are shared by
			// reference, so the copy is only as deep as those values are immutable.
			return new SpatialSchemaXY() {
				StyleType = StyleType,
				StyleColumn = StyleColumn,
				CoordSysString = CoordSysString,				
				DefaultView = DefaultView,
				DefaultStyle = DefaultStyle,
				XColumn = XColumn,
				YColumn = YColumn,
				NullPoint = NullPoint
			};
			
		}

		/// <summary>
		/// Name of the column storing X coordinate
		/// </summary>
		public string XColumn
		{
			get { return m_XColumn; }
			set
			{
				CheckAllowSetOperation();
				m_XColumn = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Name of the column storing Y coordinate
		/// </summary>
		public string YColumn
		{
			get { return m_YColumn; }
			set
			{
				CheckAllowSetOperation();
				m_YColumn = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Optional attribute allowing what text values will be ignored and not generate a point.
		/// </summary>
		public string NullPoint
		{
			get { return m_NullPoint; }
			set
			{
				CheckAllowSetOperation();
				// All spaces are stripped. For example, "0, 0" is stored and compared as "0,0". A
				// value of null stays null.
				m_NullPoint = (value == null) ? null : value.Replace(" ", "");
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}


		internal override bool Equals(SpatialSchema schema)
		{
			if (!base.Equals(schema))
				return false;

			SpatialSchemaXY xyschema = schema as SpatialSchemaXY;
			if (xyschema == null)
				return false;
			if (!string.Equals(m_XColumn, xyschema.XColumn))
				return false;

			if (!string.Equals(m_YColumn, xyschema.YColumn))
				return false;

			if (!string.Equals(m_NullPoint, xyschema.NullPoint))
				return false;

			return true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SpatialSchemaXY"/> class using deserialized data.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that contains the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected SpatialSchemaXY(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			string StrValue = null;

			try
			{
				// XY column keys are stored as "XColumnName" and "YColumnName", not under the
				// property names. Both constructor and GetObjectData must use the same key names.
				StrValue = info.GetString("XColumnName");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_XColumn = StrValue;

			StrValue = null;
			try
			{
				StrValue = info.GetString("YColumnName");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_YColumn = StrValue;

			StrValue = null;
			try
			{
				StrValue = info.GetString("NullPoint");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_NullPoint = StrValue;
		}

		/// <summary>
		/// Implements the <see cref="System.Runtime.Serialization.ISerializable"/> interface and returns the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (m_XColumn != null)
				info.AddValue("XColumnName", m_XColumn);
			if (m_YColumn != null)
				info.AddValue("YColumnName", m_YColumn);
			// An empty NullPoint is also omitted, so it comes back as null after deserialization
			// and no longer equals "" in Equals.
			if (m_NullPoint != null && m_NullPoint.Length > 0)
				info.AddValue("NullPoint", m_NullPoint);
		}

	}

	/// <summary>
	/// Spatial schema that defines point reference tables. 
	/// </summary>
	/// <remarks>
	/// Values in the match column of the table are matched with values in a column of the referenced table.
	/// </remarks>
	[Serializable]
	public class SpatialSchemaPointRef : SpatialSchema, System.Runtime.Serialization.ISerializable
	{
		private string m_RefTable;
		private string m_RefTableLocation;
		private string m_RefColumn;
		private string m_MatchColumn;

		/// <summary>
		/// Create a new instance of SpatialSchemaPointRef object
		/// </summary>
		public SpatialSchemaPointRef()
		{
			m_RefTable = null;
			// The location starts as an empty string, not null. It is always serialized while it
			// stays that way, but if the key is missing on deserialization it becomes null. Equals
			// would then treat that object as different from a new one.
			m_RefTableLocation = "";
			m_RefColumn = null;
			m_MatchColumn = null;
		}

		/// <summary>
		/// Provides type of spatial schema. Returns PointRef
		/// </summary>
		public override SpatialSchemaType SchemaType
		{
			get
			{
				return SpatialSchemaType.PointRef;
			}
		}

		/// <summary>
		/// Performs a deep copy
		/// </summary>
		///<returns>
		/// A valid SpatialSchemaPointRef instance
		///</returns>
		public override SpatialSchema Clone()
		{
			// Clone sets RefTableLocation from the source, so a null location is copied as null
			// and not as the constructor's empty string.
			return new SpatialSchemaPointRef() {
				StyleType = StyleType,
				StyleColumn = StyleColumn,
				CoordSysString = CoordSysString,
				DefaultView = DefaultView,
				DefaultStyle = DefaultStyle,
				RefTable = RefTable,
				RefTableLocation = RefTableLocation,
				RefColumn = RefColumn,
				MatchColumn = MatchColumn
			};			
		}

		/// <summary>
		/// Get/Set the name of the referenced table.
		/// </summary>
		public string RefTable
		{
			get { return m_RefTable; }
			set
			{
				CheckAllowSetOperation();
				m_RefTable = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set name of location of the referenced table
		/// </summary>
		public string RefTableLocation
		{
			get { return m_RefTableLocation; }
			set
			{
				CheckAllowSetOperation();
				m_RefTableLocation = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set name of the column of the referenced table that stores geographic features
		/// </summary>
		public string RefColumn
		{
			get { return m_RefColumn; }
			set
			{
				CheckAllowSetOperation();
				m_RefColumn = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}

		/// <summary>
		/// Get/Set name of the column of the table containing values to be matched with referenced table
		/// </summary>
		public string MatchColumn
		{
			get { return m_MatchColumn; }
			set
			{
				CheckAllowSetOperation();
				m_MatchColumn = value;
				if (m_TableInfo != null)
					m_TableInfo.SpatialSchema = this;
			}
		}


		internal override bool Equals(SpatialSchema schema)
		{
			if (!base.Equals(schema))
				return false;

			SpatialSchemaPointRef pointSchema = schema as SpatialSchemaPointRef;
			if (pointSchema == null)
				return false;
			if (!string.Equals(m_RefTable, pointSchema.RefTable))
				return false;

			if (!string.Equals(m_RefColumn, pointSchema.RefColumn))
				return false;

			// RefTableLocation is compared exactly, so null and "" are unequal here.
			if (!string.Equals(m_RefTableLocation, pointSchema.RefTableLocation))
				return false;

			if (!string.Equals(m_MatchColumn, pointSchema.MatchColumn))
				return false;

			return true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SpatialSchemaPointRef"/> class using deserialized data.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that contains the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected SpatialSchemaPointRef(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			string StrValue = null;

			try
			{
				StrValue = info.GetString("RefTable");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_RefTable = StrValue;

			StrValue = null;
			try
			{
				StrValue = info.GetString("RefTableLocation");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_RefTableLocation = StrValue;
			StrValue = null;
			try
			{
				StrValue = info.GetString("RefColumn");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_RefColumn = StrValue;

			StrValue = null;
			try
			{
				StrValue = info.GetString("MatchColumn");
			}
			catch (System.Runtime.Serialization.SerializationException) { }
			m_MatchColumn = StrValue;
		}

		/// <summary>
		/// Implements the <see cref="System.Runtime.Serialization.ISerializable"/> interface and returns the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (m_RefTable != null)
				info.AddValue("RefTable", m_RefTable);
			if (m_RefTableLocation != null)
				info.AddValue("RefTableLocation", m_RefTableLocation);
			if (m_RefColumn != null)
				info.AddValue("RefColumn", m_RefColumn);
			if (m_MatchColumn != null)
				info.AddValue("MatchColumn", m_MatchColumn);
		}
	}

}
