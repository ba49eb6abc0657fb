using System;
using System.Collections;
using System.IO;
using System.Security;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Loads tables, table files and named connection tables into a map as feature layers.
	/// </summary>
	public sealed class MapTableLoader: MapLoader
	{
		/// <summary>
		/// Mixed entries: paths, Tables, TableInfos and NamedConnectionPairs, told apart by type
		/// when loading.
		/// </summary>
		private ArrayList _list = new ArrayList();
        /// <summary>
        /// When set, every layer this loader makes gets this same name.
        /// </summary>
        private string _layerName;

		/// <summary>
		/// Create a MapTableLoader with no layers.
		/// </summary>
		public MapTableLoader()
		{}

		/// <summary>
		/// Create a MapTableLoader from a list of supported file types.  The supported file types are:
		/// Table file, Geosets, Grids, TeltaTro Workspaces, FastTrip, TaxiMAP, TeltaTro Graphics format (.mgf), ArcView Shape files, AutoCAD (.dwg).
		/// You can add these files programmatically to the map through a MapTableLoader.
		/// </summary>
		/// <param name="tabFilePaths">A file path to a table of file that contain table definitions.</param>
		public MapTableLoader(params string[] tabFilePaths)
		{
			Add(tabFilePaths);
		}

		/// <summary>
		/// Create a MapTableLoader with a table.
		/// </summary>
		/// <param name="table">The table to add to the MapTableLoader.</param>
		/// <exception cref="System.ArgumentNullException">If the table is null.</exception>
		public MapTableLoader(Table table)
		{
			if(table == null)
				throw new ArgumentNullException("table");

			_list.Add(table);
		}

		/// <summary>
		/// Create a MapTableLoader with a table and a name for the map layer.
		/// </summary>
		/// <param name="table">The table to create a FeatureLayer from.</param>
		/// <param name="layerName">The name of the layer in the MapLayerCollection.</param>
		/// <exception cref="System.ArgumentNullException">If either the table or layerName is null.</exception>
		public MapTableLoader(Table table, string layerName)
		{
			if(table == null)
				throw new ArgumentNullException("table");

			if(layerName == null)
				throw new ArgumentNullException("layerName");

			_list.Add(table);
			_layerName = layerName;
		}

		
		/// <summary>
		/// Create a MapTableLoader with a list of tables.
		/// </summary>
		/// <param name="tables">The list of tables to create layers from.</param>
		/// <exception cref="System.ArgumentNullException">If the tables is null.</exception>
		public MapTableLoader(params Table[] tables)
		{
			Add(tables);
		}

		/// <summary>
		/// Create a MapTableLoader with an enumerator of tables.
		/// </summary>
		/// <param name="tables">The enumerator of tables to create layers from.</param>
		/// <exception cref="System.ArgumentNullException">If tables is null.</exception>
		public MapTableLoader(ITableEnumerator tables)
		{
			if(tables == null)
				throw new ArgumentNullException("tables");

			Add(tables);
		}

		/// <summary>
		/// Create a MapTableLoader with a TableInfo.
		/// </summary>
		/// <param name="tableInfo">The TableInfo instance used to create a FeatureLayer.</param>
		/// <exception cref="System.ArgumentNullException">If the tableInfo is null.</exception>
		public MapTableLoader(TableInfo tableInfo)
		{
			if(tableInfo == null)
				throw new ArgumentNullException("tableInfo");

			_list.Add(tableInfo);
		}


		/// <summary>
		/// Create a MapTableLoader with a TableInfo and a name for the map layer.
		/// </summary>
		/// <param name="tableInfo">The TableInfo instance used to create a FeatureLayer.</param>
		/// <param name="layerName">The name of the layer.</param>
		/// <exception cref="System.ArgumentNullException">If either the tableInfo or layerName is null.</exception>
		public MapTableLoader(TableInfo tableInfo, string layerName)
		{
			if(tableInfo == null)
				throw new ArgumentNullException("tableInfo");

			if(layerName == null)
				throw new ArgumentNullException("layerName");

			_list.Add(tableInfo);
			_layerName = layerName;
		}

		
		/// <summary>
		/// Create a MapTableLoader with a list of TableInfos.
		/// </summary>
		/// <param name="tableInfos">The list of TableInfos.</param>
		/// <exception cref="System.ArgumentNullException">If the tableInfos is null.</exception>
		public MapTableLoader(params TableInfo[] tableInfos)
		{
			foreach(TableInfo tableInfo in tableInfos)
				_list.Add(tableInfo);
		}

		/// <summary>
		/// Create a MapTableLoader with a NamedConnection and a list of tables over that connection.
		/// </summary>
		/// <param name="namedConnection">The NamedConnectionInfo instance to use when creating the table.</param>
		/// <param name="tables">The table to create the FeatureLayer from.</param>
		public MapTableLoader(NamedConnectionInfo namedConnection, params string[] tables)
		{
			Add(namedConnection, tables);
		}

		/// <summary>
		/// Adds a layer to be loaded from a supported file type.  The supported file types are:
		/// Table file, Geosets, Grids, TeltaTro Workspaces, FastTrip, TaxiMAP, TeltaTro Graphics format (.mgf), ArcView Shape files, AutoCAD (.dwg).
		/// </summary>
		/// <param name="tabFilePaths">An array file paths to tables</param>
		public void Add(params string[] tabFilePaths)
		{
			// Paths are stored as given and resolved only when Load runs.
			foreach(string path in tabFilePaths)
				_list.Add(path);
		}

		/// <summary>
		/// Add layers to be loaded into the map from a list of tables.
		/// </summary>
		/// <param name="tables">The tables to create layers from.</param>
		/// <exception cref="System.ArgumentNullException">If the tables is null.</exception>
		public void Add(params Table[] tables)
		{
			foreach(Table table in tables)
				_list.Add(table);
		}

		/// <summary>
		/// Add a list of TableInfos to be loaded into the MapTableLoader.
		/// </summary>
		/// <param name="tableInfos">The list of TableInfos to create layers for.</param>
		/// <exception cref="System.ArgumentNullException">If the tableInfos is null.</exception>
		public void Add(params TableInfo[] tableInfos)
		{
			foreach(TableInfo tableInfo in tableInfos)
				_list.Add(tableInfo);
		}

		/// <summary>
		/// Add an enumerator of tables to be loaded into the map.
		/// </summary>
		/// <param name="tables">An IEnumerator of tables.</param>
		public void Add(ITableEnumerator tables)
		{
			foreach(Table table in tables)
				_list.Add(table);
		}

		/// <summary>
		/// Load tables through a Named Connection into the map.
		/// </summary>
		/// <param name="namedConnection">A NamedConnectionInfo instance to use to create the table objects.</param>
		/// <param name="tables">A list of tables loacated over the named Connection instance.</param>
		/// <exception cref="System.ArgumentNullException">If the namedConnection or tables is null.</exception>
		/// <exception cref="System.ArgumentException">If the named connection is not found in the catalog.</exception>
		public void Add(NamedConnectionInfo namedConnection, params string[] tables)
		{
			if(namedConnection == null)
				throw new ArgumentNullException("namedConnection");

			if(tables == null)
				throw new ArgumentNullException("tables");

			// The connection must already be known to the session catalog when it is added.
			if(!Session.Current.Catalog.NamedConnections.Contains(namedConnection.Name))
				throw new ArgumentException("namedConnection");

			foreach(string tableName in tables)
				_list.Add(new NamedConnectionPair(namedConnection.Name, tableName));
		}
		

		/// <summary>
		/// Loads the new collection of layers into the map.
		/// </summary>
		/// <param name="map">map object to load layers into.</param>
		public override void Load(Map map)
		{
			ArrayList tableList = new ArrayList();
			// Read before any layers are added, because the Default view change applies only to a
			// map that started empty.
			bool mapEmpty = map.Empty;
			int index = 0;
			string message = "";
			TeltaTro.Data.Table table = null;

			// Each entry is opened in its own try, so one failure is recorded and the rest still
			// load.
			foreach(object obj in _list)
			{
				try
				{
					if(obj == null)
						continue;

					if(obj is string) 
					{
						string path = obj as string;

						// Relative paths are resolved through the table search path; one not found
						// there fails as a missing file.
						if(!System.IO.Path.IsPathRooted(obj as string) && !Session.Current.TableSearchPath.FileExists(obj as string, out path))
							throw new FileNotFoundException(obj as string);

						table = Session.Current.Catalog.OpenTable(path);
						// create a layer for tables only
						tableList.Add(table);
					}

					else if(obj is TableInfo) 
					{
						table = Session.Current.Catalog.OpenTable(obj as TableInfo);
						tableList.Add(table);
					}

					else if(obj is Table)
						tableList.Add(obj);
					
					else if(obj is NamedConnectionPair)
					{
						NamedConnectionPair namedConnectionPair = obj as NamedConnectionPair;

						table = Session.Current.Catalog.OpenTable(namedConnectionPair.Connection, null, namedConnectionPair.ConnectString);
						tableList.Add(table);
					}
				}
				catch(System.IO.FileNotFoundException)
				{
					// The file-not-found text uses the entry as a path string.
					message = message + "\r\n" + Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.FileNotFound", (obj as string));
				}
				catch(System.Exception ex)
				{
					message = message + "\r\n" + ex.Message;
				}
			}

			Envelope tableBoundingEnvelope = null;
			double minimumSquareMagnitude = 0.0;
			TeltaTro.Mapping.FeatureLayer smallestFeatureLayer = null;
			foreach(object obj in tableList)
			{
				try
				{
					Table tempTable = obj as Table;

					// Tables with no map data are skipped and give no layer.
					if(!tempTable.IsMappable)
						continue; 

					FeatureLayer featureLayer = new FeatureLayer(tempTable);
                    if (_layerName != null)
                        featureLayer.Name = _layerName;

					if(this.EnableLayers == EnableLayers.Disable)
						featureLayer.Enabled = false;

					// index grows only for layers actually added, so skipped or failed tables
					// leave no gaps.
					if(!AutoPosition) 
						map.Layers.Insert(this.StartPosition + index, featureLayer);
					else
						map.Layers.Add(featureLayer);

					// Entire merges the bounds of every new layer to build one view over all of
					// them.
					if(ChangeMapView == ChangeMapView.Entire)
					{
						Envelope fl = new Envelope(featureLayer.CoordSys, featureLayer.Bounds);
						if(tableBoundingEnvelope == null)
							tableBoundingEnvelope = fl;
						else
							tableBoundingEnvelope.Merge(fl);
					}
					else if(ChangeMapView == ChangeMapView.Default || ChangeMapView == ChangeMapView.SmallestBounds)
					{
						DPoint[] pts = featureLayer.DefaultBounds.DefiningPoints();
						// The distance across the layer's default bounds, in miles, ranks layers
						// by size.
						double sqrMag = CoordSys.Distance(DistanceType.Spherical, DistanceUnit.Mile, featureLayer.CoordSys, pts[0], pts[1]);
						// Zero marks no layer seen yet, so a layer with zero width is never kept
						// as the smallest.
						if(sqrMag < minimumSquareMagnitude || minimumSquareMagnitude == 0.0)
						{
							minimumSquareMagnitude = sqrMag;
							smallestFeatureLayer = featureLayer;
						}
					}

                    index++;
				}
				catch(System.Exception ex)
				{
					message = message + "\r\n" + ex.Message;
					continue;
				}
			}

			if(ChangeMapView == ChangeMapView.Entire && tableBoundingEnvelope != null)
			{
				try
				{
					// A failed view change is ignored; the layers stay loaded.
					map.SetView(tableBoundingEnvelope);
				}
				catch{}
			}
			else if((ChangeMapView == ChangeMapView.Default && mapEmpty) || ChangeMapView == ChangeMapView.SmallestBounds)
			{
				if(smallestFeatureLayer != null)
				{
					try
					{
						map.SetView(smallestFeatureLayer.DefaultBounds, smallestFeatureLayer.CoordSys);
					}
					catch{}
				}
			}

			if (message.Length>0)
				throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.ErrorsDuringLoad", message),"");
		}

		/// <summary>
		/// Returns the number of layers that will be loaded into the map
		/// </summary>
		public int Count
		{
			get
			{
				// Counts entries, not layers; entries that fail or are not mappable give no layer.
				return _list.Count;
			}
		}
	}

	/// <summary>
	/// Pairs a named connection with a table to open over that connection.
	/// </summary>
	internal class NamedConnectionPair
	{
		public string Connection;
		public string ConnectString;

		public NamedConnectionPair(string connection, string connectString)
		{
			Connection = connection;
			ConnectString = connectString;
		}
	}
}
