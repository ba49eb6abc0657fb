using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Data;

using TeltaTro.Engine;
using TeltaTro.MetadataWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Provides access to the data catalog.
	/// </summary>
	[Serializable]	
	public sealed class Catalog : System.Collections.ICollection, ISerializable
	{
		/// <summary>
		/// The catalog keeps its own list of Table wrappers alongside the engine's tables. Lookups
		/// consult both, and CloseAll, serialization, SyncRoot and the non-generic enumerator work
		/// on this list.
		/// </summary>
		System.Collections.ArrayList m_KnownOpenTables;
        DbmsConnectionCollection m_DbmsConections;
        DataSourceCollection m_DataSourceCollection;
        mMIApp m_App;
        mMIDataAccessEngine m_DAE;
        internal mMIDataAccessEngine Engine => m_DAE;

        System.Collections.Hashtable m_LocalNamedConnections = new System.Collections.Hashtable();
		private NamedConnectionInfoCollection m_GlobalNamedConnections = new NamedConnectionInfoCollection();
        private PersistenceProviderCollection m_persistenceProviders = new PersistenceProviderCollection();
        private DataProviderCallbacksCollection m_dataProviderCallbacksCollection = new DataProviderCallbacksCollection();
        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        private Catalog()
		{
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal Catalog(mMIApp _app)
		{
			m_App = _app;
			// The catalog creates this engine and disposes it in ShutDown.
			m_DAE = new mMIDataAccessEngine(m_App);
			m_KnownOpenTables = new System.Collections.ArrayList();
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void ShutDown()
        {
            // Guarding on m_DAE makes a second call do nothing.
            if (m_DAE != null)
            {
                // The connection event is detached before tables close, and the engine is disposed
                // only after CloseAll has run.
                if (m_DbmsConections != null)
                    m_DbmsConections.RemoveConnectionEvent();
                CloseAll();
                // A new list replaces the old one, so SyncRoot returns a different object after
                // shutdown.
                m_KnownOpenTables = new System.Collections.ArrayList();
                m_DAE.Dispose();
                // Once m_DAE is null, Engine and DbmsConnections return null.
                m_DAE = null;
                m_App = null;
            }
        }

		/// <summary>
		/// Provides access to the named connections.
		/// </summary>
		public NamedConnectionInfoCollection NamedConnections
		{
			get { return m_GlobalNamedConnections; }
		}

        /// <summary>
        /// Provides access to the persistence providers
        /// </summary>
        public PersistenceProviderCollection PersistenceProviders {
            get { return m_persistenceProviders; }
        }

        /// <summary>
        /// Provides access to the data provider callbacks collection
        /// </summary>
        public DataProviderCallbacksCollection DataProviderCallbacksCollection {
            get { return m_dataProviderCallbacksCollection; }
        }

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal bool FindNamedConnection(string fullPath, out string namedConnection, out string relativePath)
		{
			relativePath = null;
			namedConnection = null;

			// Only the global collection is searched, and the first match wins. Hashtable order is
			// unspecified, so when several connections match fullPath the choice does not follow
			// insertion order.
			System.Collections.IDictionaryEnumerator iter = m_GlobalNamedConnections.GetEnumerator();
			while (iter.MoveNext())
				if (TeltaTro.Engine.SearchPath.CalcRelativePath((iter.Value as NamedConnectionInfo).ConnectionString, fullPath, out relativePath))
				{
					namedConnection = iter.Key.ToString();
					return true;
				}
			return false;
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal NamedConnectionInfoCollection GetNamedConnectionCollection(string localName)
		{
			if (localName == null)
				return null;
			// Keys are lowercased with the current culture, the same way
			// AddNamedConnectionInfoCollection stores them, so lookups ignore case.
			return m_LocalNamedConnections[localName.ToLower()] as NamedConnectionInfoCollection;
		}
		
		/// <summary>
		/// @exclude This method is not part of the public API.
		/// </summary>
		internal NamedConnectionInfoCollection AddNamedConnectionInfoCollection(string localName)
		{
			NamedConnectionInfoCollection nciToReturn = GetNamedConnectionCollection(localName);
			if (nciToReturn != null)
				return nciToReturn;

			nciToReturn = new NamedConnectionInfoCollection();
			// localName must not be null at this point; a null name would fail on ToLower.
			m_LocalNamedConnections.Add(localName.ToLower(Thread.CurrentThread.CurrentCulture), nciToReturn);
			return nciToReturn;
		}
		/// <summary>
		/// Clears all Named Connections (global and all local sets)
		/// </summary>
		public void ClearAllNamedConnection()
		{
			// Each local collection is emptied before the table is cleared, so any code still
			// holding a collection reference sees it empty as well.
			m_GlobalNamedConnections.Clear();
			System.Collections.IDictionaryEnumerator iter = m_LocalNamedConnections.GetEnumerator();
			while (iter.MoveNext()) (iter.Value as NamedConnectionInfoCollection).Clear();
			m_LocalNamedConnections.Clear();
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void ClearAllLocalNamedConnection()
		{
			// Global named connections survive this call; CloseAll uses it to drop only the local
			// ones.
			System.Collections.IDictionaryEnumerator iter = m_LocalNamedConnections.GetEnumerator();
			while (iter.MoveNext()) (iter.Value as NamedConnectionInfoCollection).Clear();
			m_LocalNamedConnections.Clear();
		}

		/// <summary>
		/// Number of tables currently open in the catalog.
		/// </summary>
		public int Count
		{
			get
			{
				// This counts what EnumerateTables yields rather than using
				// m_KnownOpenTables.Count, and it walks every table on each call.
				ITableEnumerator itt = EnumerateTables();
				int ret = 0;
				while (itt.MoveNext())
					ret++;
				return ret;
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Catalog"/> object is synchronized (thread safe).
		/// </summary>
		/// <remarks>
		/// This property returns <b>true</b> for all 
		/// <see cref="TeltaTro.Data.Catalog"/> objects. (When the acccess is cross 
		/// appDomain only.)
		/// </remarks>
		public bool IsSynchronized
		{
			get
			{
				return m_KnownOpenTables.IsSynchronized;
			}
		}
		/// <summary>
		/// Synchronization primitive. Returns an array-specific synchronization object.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				// Code that locks on this object serializes with any other code that locks on the
				// same list.
				return m_KnownOpenTables;
			}
		}

		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular index. 
		/// </summary>
		public void CopyTo(System.Array array, int index)
		{
			// There is no bounds check. The array needs room from index for every table, or
			// SetValue throws, and index advances once per table.
			ITableEnumerator itt = EnumerateTables();
			while (itt.MoveNext())
				array.SetValue(itt.Current, index++);
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// A foreach through the non-generic interface walks m_KnownOpenTables directly rather
			// than TableEnumerator. Adding or removing tables during that walk makes the ArrayList
			// enumerator throw InvalidOperationException.
			return m_KnownOpenTables.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator allowing one to enumerate all the tables in the 
		/// catalog.
		/// </summary>
		public ITableEnumerator GetEnumerator()
		{
			return new TableEnumerator();
		}
		/// <summary>
		/// An event fired when a new table is open and added to the catalog.
		/// </summary>
		public event TableOpenedEventHandler TableOpenedEvent;
		/// <summary>
		/// An event fired when a table is created and added to the catalog.
		/// </summary>
		public event TableCreatedEventHandler TableCreatedEvent;
		/// <summary>
		/// An event fired when a table is closing, just before the close is executed.
		/// </summary>
		public event TableIsClosingEventHandler TableIsClosingEvent;
        /// <summary>
        /// An event fired when a table fails to open or compute because the file could not be found.
        /// </summary>
        public event TableFileAccessErrorEventHandler TableFileAccessErrorEvent;
        /// <summary>
        /// An event fired when a tile server raise an error caused by boundary limits
        /// </summary>
        public event TileServerErrorEventHandler TileServerErrorEvent;
        void OnTableOpened(Table table)
		{
			if (TableOpenedEvent != null)
			{
				try
				{
					// Exceptions from handlers are swallowed so that a failing subscriber cannot
					// abort the open. With several subscribers, a throw in one skips the handlers
					// after it.
					TableOpenedEvent(this, new TableOpenedEventArgs(table));
				}
				catch (Exception)
				{
				}
			}
		}
		void OnTableCreated(Table table)
		{
			if (TableCreatedEvent != null)
			{
				try
				{
					// As with TableOpenedEvent, handler exceptions never reach CreateTable.
					TableCreatedEvent(this, new TableCreatedEventArgs(table));
				}
				catch (Exception)
				{
				}
			}
		}
		internal void OnTableIsClosing(Table table)
		{
			if (TableIsClosingEvent != null)
			{
				try
				{
					// Handler exceptions are swallowed so the close itself still goes ahead.
					TableIsClosingEvent(this, new TableIsClosingEventArgs(table));
				}
				catch (Exception)
				{
				}
			}
		}
        internal string OnTableFileAccessError(string fileName)
        {
            string answer = fileName;
            if (TableFileAccessErrorEvent != null)
            {
                try
                {
                    // Only the return value of the last subscriber survives. If a handler throws,
                    // the original file name is returned unchanged, and with no subscribers the
                    // name passes through as is.
                    answer = TableFileAccessErrorEvent(this, new TableFileAccessErrorEventArgs(fileName));
                }
                catch (Exception)
                {
                }
            }
            return answer;
        }

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void OnTileServerError(string errorDescription)
        {
            if (TileServerErrorEvent != null)
            {
                try
                {
                    // A throwing handler cannot turn a reported tile-server error into an
                    // exception.
                    TileServerErrorEvent(this, new TileServerErrorEventArgs(errorDescription));
                }
                catch (Exception)
                {
                }
            }
        }
		/// <summary>
		/// Creates a new table based on the passed table information.
		/// </summary>
		/// <remarks>
		/// The underlying data source must support the creation of new tables.
		/// </remarks>
		/// <param name="tableInfo">Information about the table to create.</param>
		/// <returns>The new table.</returns>
		/// <example>
		/// 	<para>
		/// The following example creates a new table using it's name.
		/// <code language="CS">
        ///            // To create a new table you will need a collection of columns.
        ///            TeltaTro.Data.Columns cols = new TeltaTro.Data.Columns();
        ///            // Each column needs an Alias.
        ///            TeltaTro.Data.Column c = new TeltaTro.Data.Column("ID");
        ///            // Each column needs a Type.
        ///            c.DataType = TeltaTro.Data.MIDbType.Int;
        ///            // Won't need to do anything with autoincrement columns
        ///            // but you will have to get the value after inserting a new row.
        ///            c.AutoIncrement = true;
        ///            // Add the column to the columns collection.
        ///            cols.Add(c);
        ///            // Create another column.
        ///            c = new TeltaTro.Data.Column("Counter");
        ///            // Set the column's Type
        ///            c.DataType = TeltaTro.Data.MIDbType.Int;
        ///            // This column is not autoincrement
        ///            c.AutoIncrement = false;
        ///            // Pretend we have a default value
        ///            c.DefaultValue = 888;
        ///            // Pretend it cannot be nulls
        ///            c.AllowDBNull = false;
        ///            // Add it to the collection
        ///            cols.Add(c);
        ///            // Create a new table info class
        ///            TeltaTro.Data.TableInfoMemTable tblInfo1 = new 
        ///            TeltaTro.Data.TableInfoMemTable("SampleMITable1");
        ///            // Add the collection of columns to our new table
        ///            tblInfo1.Columns.Add(cols);
        ///            // Create the in memorary table
        ///            TeltaTro.Data.Table myTable = catalog.CreateTable(tblInfo1);
        ///            // Make sure we get back the value of the new autoincrement column
        ///            int startingID = -1;
        ///            // Create a new empty row
        ///            Row myRow = myTable.NewRow();
        ///            // Add it to the table. Missing values will be replacement
        ///            // with default values.
        ///            myTable.Rows.Add(myRow);
        ///            // Get the new row from the table
        ///            Row theFirstRow = myTable.Rows[0];
        ///            // Get the auto inserted value
        ///            startingID = (int) theFirstRow["ID"];
        ///            // Add another new row
        ///            myRow = myTable.NewRow();
        ///            // We don't have to provide all the columns. Some
        ///            // values may be missing, e.g. ID, and will be
        ///            // replaced with defaults.
        ///            myRow["Counter"] = 123;
        ///            // Add the row to the table.
        ///            myTable.Rows.Add(myRow);
        ///            // Close and destroy the table.
        ///            myTable.Close();
        ///            // Now open a table using an alias
        ///            string alias = TeltaTro.Data.TableInfoMemTable.MemoryTablePrefix +
        ///"SampleMITable1";
        ///            TeltaTro.Data.Table theTable = catalog[alias];
        ///            Console.WriteLine("The value of the auto inc column is " + 
        ///startingID);
        ///            foreach (TeltaTro.Data.Row r in theTable.Rows)
        ///            {
        ///                Console.WriteLine("\tThe value of the autoinc column is " + r
        ///["ID"]);
        ///                Console.WriteLine("\tThe value of the default column is " + r
        ///["Counter"]);
        ///            }
		/// </code>
		/// Note: In the case of a server or dbms table there are additional 
		/// constraints, e.g. username and password must be provided for access, if the 
		/// database supports multiple users, or is secure.
		/// </para>
		/// </example>
		public Table CreateTable(TableInfo tableInfo)
		{
			return CreateTable(tableInfo, null);
        }

        /// <summary>
        /// Creates a new table based on the passed table information and table session information.
        /// </summary>
        /// <remarks>
        /// The underlying data source must support the creation of new tables.
        /// </remarks>
		public unsafe Table CreateTable(TableInfo tableInfo, TableSessionInfo sessionInfo)
		{
			Table retval = null;
			if (tableInfo == null)
                throw new ArgumentNullException("tableInfo");
			// Tile server tables can only be opened, never created.
			if (tableInfo.TableType == TableType.TileServer)
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.TileServer"));
			// A TableInfo or TableSessionInfo already bound to a table is rejected, so each table
			// needs its own instances.
			if (tableInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableInfoShare"));
            if (sessionInfo != null && sessionInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableSessionInfoShare"));

            // bug 142697 (IN-Mantis) and add check in OM
            if ((tableInfo.TablePath != null)           &&
                (tableInfo.TablePath.Length > 0)        && 
                (false == tableInfo.Temporary)          &&
                (tableInfo.TableType != TableType.MemTable) &&
                (false == Directory.Exists(Path.GetDirectoryName(tableInfo.TablePath)))
                )
            {
                // Only persistent, non-memory tables with a non-empty path need an existing parent
                // directory. Temporary and MemTable infos skip this check.
                throw new TableException(string.Format(Session.Current.Resources.GetString("TeltaTro.Styles.Repository.PathNotFound"), Path.GetDirectoryName(tableInfo.TablePath)));
            }

            TableInfoAdoNet adonetTableInfo = null;
			TableInfoResultSet resultSetTableInfo = null;
            TableInfoWms wmsTableInfo = null;
			//Get the data we need to create the M table
			if (tableInfo.TableType == TableType.AdoNet)
			{
				// AdoNet, ResultSet and Wms creations always get a session so their extra metadata
				// has somewhere to live. Other types may reach the engine with null session
				// metadata.
				adonetTableInfo = tableInfo as TableInfoAdoNet;
				if (sessionInfo == null)
					sessionInfo = new TableSessionInfo();
			}
			else if (tableInfo.TableType == TableType.ResultSet)
			{
				resultSetTableInfo = tableInfo as TableInfoResultSet;

				if (sessionInfo == null)
                    sessionInfo = new TableSessionInfo();
				// The result set's select expression reaches the engine inside the session
				// metadata.
				sessionInfo.SessionMetadata.SqlSelectItem = resultSetTableInfo.Statement.GetSQLSelectExprPacketItem();
			}
            else if (tableInfo.TableType == TableType.Wms)
            {
                wmsTableInfo = tableInfo as TableInfoWms;

                if (sessionInfo == null)
                    sessionInfo = new TableSessionInfo();
            }

			mMITableSessionMetadata miTableSessionMetadata = null;
			if (sessionInfo != null) 
				miTableSessionMetadata = sessionInfo.SessionMetadata;

			if (miTableSessionMetadata != null)
			{
				if (adonetTableInfo != null)
				{
					miTableSessionMetadata.DataTable = adonetTableInfo.DataTable;
					miTableSessionMetadata.SequentialCommand = adonetTableInfo.SequentialCommand;
					miTableSessionMetadata.FetchByKeyCommand = adonetTableInfo.FetchByKeyCommand;
				}

                if (wmsTableInfo != null)
                {
                    miTableSessionMetadata.WmsClient = wmsTableInfo.WmsClient;
                }
			}

			Columns columns = tableInfo.Columns;
			// Every supplied column is made writable before UpdateColumnInfo runs below, so the
			// cached column info is taken with these flags.
			if (columns != null && columns.Count > 0)
			{
				// In core everything is read only other than the fields we are 
				// going to create.
				foreach (object column in columns)
					((Column)column).ReadOnly = false;
			}

			// Make sure the tableinfo caches the column info properly.
			tableInfo.UpdateColumnInfo();

			mMetadata tmd = tableInfo.m_tmd.GetDatasourceMetadata();

			// The engine name is DataSourceName and Alias joined by a dot, as in HandleOpenTable.
			mMITable internalTable = Engine.CreateTable(tableInfo.DataSourceName + "." + tableInfo.Alias,
				tmd, miTableSessionMetadata);

			// The metadata is disposed before the null check, so it is released on failure too and
			// must not be used after this line.
			tmd.Dispose();
			if (internalTable == null)
                throw new TableException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.CreateTable")));

			retval = new Table(this, internalTable, tableInfo, sessionInfo);

			// Registration comes before both events. TableCreatedEvent always fires before
			// TableOpenedEvent.
			retval.HoldReference = true;
			m_KnownOpenTables.Add(retval);

			OnTableCreated(retval);
			OnTableOpened(retval);

			return retval;
		}

		/// <summary>
		/// Opens a table from a data provider table definition with the given alias.
		/// </summary>
		/// <param name="tableDef">The data provider table definition.</param>
		/// <param name="tableAlias">An alias to be attached to the opened table.</param>
		/// <returns>The newly opened table.</returns>
		public TeltaTro.Data.Table OpenTable(TeltaTro.Data.Provider.ITableDefinition tableDef, string tableAlias)
		{
			TableDefinition td = new TableDefinition(tableDef, tableAlias);
			return OpenTable(td, null);
		}

		/// <summary>
		/// Opens a data source. May be a tab, grid, mdb, csv, shape file, etc.
		/// </summary>
		/// <param name="tableInfo">Information about the table to open.</param>
		/// <returns>The newly opened table.</returns>
		/// <exception>
		/// <see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <example>
		/// The first example opens a table using the full path.
		/// <code language="CS">
		/// 	TeltaTro.Data.Table table = catalog.OpenTable(new 
		/// TeltaTro.Data.TableInfoNativeTable(path));
		/// </code>
		/// or, using TableInfo to designate the table type, e.g. tab_file, shape_file, dbf_file
		/// <code language="CS">
		/// 	TeltaTro.Data.Table table = catalog.OpenTable(new 
		/// TeltaTro.Data.TableInfo(path));
		/// </code>
		/// If the path provided is an existing table's path, the existing table is 
		/// returned instead of creating a new table.
		/// </example>
		public Table OpenTable(TableInfo tableInfo)
		{
			return OpenTable(tableInfo, null);
		}

        /// <summary>
        /// Provider definitions for DBMS and GeoPackage tables are swapped for the TableInfo types
        /// the engine opens them with. Any other info is returned unchanged.
        /// </summary>
        TableInfo fixTableInfo(TableInfo tableInfo)
        {
            if (tableInfo is TableDefinition)
            {
                TableDefinition tableDef = tableInfo as TableDefinition;

                if (tableDef.ITableDefinition is DbmsTableDesc)
                {
                    DbmsTableDesc des = tableDef.ITableDefinition as DbmsTableDesc;
                    DbmsConnection dbms = null;

                    // A DBMS connection whose DSName equals des.ConnectionName must exist, because
                    // dbms is used without a null check. If several match, the last one wins.
                    foreach (DbmsConnection dbms2 in DbmsConnections)
                        if (dbms2.DSName == des.ConnectionName)
                            dbms = dbms2;

                    string fullTable = dbms.BuildFullTableName(des.Owner, des.Name);

                    // When the connection cannot build a qualified name, owner and name are joined
                    // with a dot. For example, owner "GIS" and name "Roads" give "select * from
                    // GIS.Roads".
                    if (fullTable == null)
                        fullTable = des.Owner + "." + des.Name;
                    string select = "select * from " + fullTable;

                    // The alias is run through GetValidTableName, so the returned info may carry a
                    // different alias than the definition.
                    TableInfoServer newTableInfo = new TableInfoServer(GetValidTableName(null, tableInfo.Alias), dbms, select);

                    // The cache settings are linked both ways, so the original definition and the
                    // new server info share one settings object.
                    tableInfo.CacheSettings.TableInfo = newTableInfo;
                    newTableInfo.CacheSettings = tableInfo.CacheSettings;

                    return newTableInfo;
                }
                if (tableDef.ITableDefinition is TeltaTro.Data.Provider.Ogc.GeopackageNamedTableDefinition)
                {
                    TeltaTro.Data.Provider.Ogc.GeopackageNamedTableDefinition des = tableDef.ITableDefinition as TeltaTro.Data.Provider.Ogc.GeopackageNamedTableDefinition;
                    return new TableInfoGeopackage(GetValidTableName(null, tableDef.Alias), (des.DataSourceDefinition as TeltaTro.Data.Provider.Ogc.GeopackageDataSourceDefinition).ConnectionString, des.TableName);
                }
            }
            return tableInfo;
        }

		/// <summary>
		/// Opens a data source. May be a tab, grid, mdb, csv, shape file, etc.
		/// </summary>
		/// <param name="tableInfo">Information about the table to open.</param>
		/// <param name="sessionInfo">Information needed to support access to the table.
		/// <para> This includes information about how and when updates 
		/// will happen, as well as some access restrictions, e.g. read only.</para> 
		/// <para>If this is null default a default session information will be used.</para></param>
		/// <returns>The newly opened table.</returns>
		/// <exception>
		/// <see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <example>
		///     <para>The first example opens a table using the full path.
		/// <code language="CS">
		/// 	TeltaTro.Data.Table table = catalog.OpenTable(new 
		/// TeltaTro.Data.TableInfoNativeTable(path));
		/// </code></para>
		/// <para>or, using TableInfo to designate the table type, e.g. tab_file, shape_file, dbf_file
		/// <code language="CS">
		/// 	TeltaTro.Data.Table table = catalog.OpenTable(new 
		/// TeltaTro.Data.TableInfo(path));
		///</code></para>
		/// If the path provided is an existing table's path, the existing table is returned instead of creating a new table.
		/// </example>
		public Table OpenTable(TableInfo tableInfo, TableSessionInfo sessionInfo)
		{
			if (tableInfo == null)
                throw new ArgumentNullException("tableInfo");
			if (tableInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableInfoShare"));
            if (sessionInfo != null && sessionInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableSessionInfoShare"));

            // Let's first check if a table from the same path and with the same alias already exist
            Table tableToReturn = null;
            // The path check runs before fixTableInfo, so reuse by path applies to the TableInfo
            // exactly as the caller passed it. A null or empty path skips reuse.
            if (!string.IsNullOrEmpty(tableInfo.TablePath))
            {
                tableToReturn = GetTableFromPath(tableInfo.TablePath);
                if (tableToReturn != null)
                {
                    // If a table is already open with a given path but we desire
                    // to statuo with a different table alias, we throw an exception
                    if (tableInfo.Alias != null && string.Compare(tableToReturn.Alias, tableInfo.Alias, true, Thread.CurrentThread.CurrentCulture) != 0)
                        throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.OpenTableRename", tableInfo.TablePath, tableInfo.Alias), tableToReturn);

                    // Hidden handling matches the file-name overload: unhide by default, let the
                    // session decide, and fire the event only on a hidden-to-visible change.
                    bool newState = false;
                    bool oldState = tableToReturn.SessionInfo.Hidden;
                    tableToReturn.SessionInfo.Hidden = false;
                    if (sessionInfo != null)
                    {
                        tableToReturn.SessionInfo.Hidden = sessionInfo.Hidden;
                        newState = sessionInfo.Hidden;
                    }

                    tableToReturn.HoldReference = true;
                    // Re-add the reused table if it is missing from the list, without creating
                    // duplicates.
                    if (m_KnownOpenTables.IndexOf(tableToReturn) < 0)
                        m_KnownOpenTables.Add(tableToReturn);

                    if (oldState == true && newState == false)
                        OnTableOpened(tableToReturn);

                    return tableToReturn;
                }
            }

            // Apply table info fixes
            tableInfo = fixTableInfo(tableInfo);

			// Check if Alias is already used by a table
			foreach (Table k in m_KnownOpenTables)
				if (string.Compare(k.Alias, tableInfo.Alias, true) == 0)
					throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.TableAliasBeingUsed", tableInfo.Alias), tableToReturn);

			TableType myTableType = tableInfo.TableType;

			// Only AdoNet, Wms and Extensible get a default session, because only they fill
			// session metadata below. Other types opened without a session reach the engine with
			// null metadata.
			if (sessionInfo == null && 
				(myTableType == TeltaTro.Data.TableType.AdoNet ||
				myTableType == TeltaTro.Data.TableType.Wms ||
				myTableType == TeltaTro.Data.TableType.Extensible))
			{
				sessionInfo = new TableSessionInfo();
			}

			mMITableSessionMetadata SessionMetadata = null;
			if (sessionInfo != null)
				SessionMetadata = sessionInfo.SessionMetadata;

			//Get the data we need to open the M table
			if (SessionMetadata != null)
			{
				switch(myTableType)
				{
                    case TableType.AdoNet:
                        TableInfoAdoNet adonetTableInfo = tableInfo as TableInfoAdoNet;
                        if (adonetTableInfo != null)
                        {
                            SessionMetadata.DataTable = adonetTableInfo.DataTable;
                            SessionMetadata.SequentialCommand = adonetTableInfo.SequentialCommand;
                            SessionMetadata.FetchByKeyCommand = adonetTableInfo.FetchByKeyCommand;
                        }
                        break;
                    case TableType.Wms:
                        TableInfoWms wmsTableInfo = tableInfo as TableInfoWms;
                        if (wmsTableInfo != null)
                        {
                            SessionMetadata.WmsClient = wmsTableInfo.WmsClient;
                        }
                        break;
                    case TableType.Extensible:
                        TeltaTro.Data.TableDefinition edpTableInfo = tableInfo as TeltaTro.Data.TableDefinition;
                        if (edpTableInfo != null)
                        {
                            TeltaTro.Data.Provider.ITableDefinition edpITableDefinition = edpTableInfo.ITableDefinition;
                            TeltaTro.Data.Provider.IDataSourceDefinition edpIDataSourceDefinition = edpITableDefinition.DataSourceDefinition;
                            if (edpIDataSourceDefinition != null)
                            {
                                // This marks the connection string as carried inline. OpenEDPTable
                                // clears the flag again after opening through a named connection.
                                sessionInfo.IsConnectionStringInPlace = true;
                                // Going through DataSources creates that collection on first use.
                                // A null result leaves IDataSourcePtr null, and only the table
                                // definition is passed on.
                                NamedDataSource namedDataSource = DataSources.OpenDataSource(edpIDataSourceDefinition, null);
                                SessionMetadata.IDataSourcePtr = namedDataSource != null ? namedDataSource.DataSource : null;
                            }
                            SessionMetadata.ITableDefinitionPtr = edpITableDefinition;
                        }

                        break;
                }
			}

			if (tableInfo.TableType == TableType.Server)
			{
				TableInfoServer tableInfoSrv = tableInfo as TableInfoServer;
				if (SessionMetadata != null)
				{
					DbmsConnection cn = tableInfoSrv.DbmsConnection;
					// The DBMS connection handle is passed only when session metadata exists;
					// column hints are processed either way.
					if (cn != null)
						SessionMetadata.RdbConnectionNumber = cn.Handle();
				}
				tableInfoSrv.ProcessColumnHints();	//     Set the column type override hints
			}

            if (tableInfo.TableType == TableType.TileServer) 
            {
                // Only an exactly empty path triggers the report; a null path does not. Reporting
                // does not stop the open, and HandleOpenTable still runs.
                if (tableInfo.TablePath == "") 
                {
                    HandleTileServerWithoutTabFile(tableInfo);
                }
            }

			return HandleOpenTable(tableInfo, sessionInfo, SessionMetadata);
		}

        /// <summary>
        /// The engine opens a tile server through its TAB file: a tile server table without one is
        /// reported as a tile server error, as a failed open is.
        /// </summary>
        void HandleTileServerWithoutTabFile(TableInfo tableInfo)
        {
            OnTileServerError(Session.Current.Resources.GetString("TeltaTro.Data.OpenTable") + " " + tableInfo.Alias);
        }

        /// <summary>
        /// get ServerToolkit from ConnectionMethod
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        ServerToolkit getToolkit(ConnectionMethod method)
        {
            // File-path connections have no server toolkit and are refused.
            if (method == ConnectionMethod.FilePath)
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.getToolkit.ConnectionMethod"));
            if (method == ConnectionMethod.OracleOci)
                return ServerToolkit.Oci;
            else
                return ServerToolkit.Odbc;
        }

		/// <summary>
		/// Opens a data source table. 
		/// Technically, this is a secondary interface to the Data Streaming Services.
		/// </summary>
		/// <param name="dataSource">The data source hosting the table to be opened.</param>
		/// <param name="tableDef">The table to be opened from the data source.</param>
		/// <returns>The newly opened table.</returns>
		/// <exception> 
		///		<see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <example>
		/// 	<code language="CS">
		/// 	TeltaTro.Data.Catalog cat = TeltaTro.Engine.Session.Current.Catalog;
		/// 	//
		/// 	TeltaTro.Data.Table osgb_sparse_float = null;
		/// 	if (cat.GetTableFromPath(tableOsgbSparseFloatPath) == null)
		/// 	{
		///			TeltaTro.Data.DataSource ds = TeltaTro.Engine.Session.Current.DataSources.OpenPathDataSource(tableOsgbSmallFloatPath);
		///			osgb_sparse_float = cat.OpenTable(ds, new TeltaTro.Data.TableDefinition("osgb_sparse_float", "InA ShapesA"));
		/// 	}
		/// 	</code>
		/// </example>
		public Table OpenTable(TeltaTro.Data.Provider.IDataSource dataSource, TableDefinition tableDef)
		{
			if (tableDef == null)
                throw new ArgumentNullException("tableDef");
			if (tableDef.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableInfoShare"));
            if (dataSource == null)
                throw new ArgumentNullException("dataSource");
            if (dataSource.IsClosed)
                throw new ArgumentException(Session.Current.Resources.GetString(Data.Provider.DataProviderMessageKey.DataSourceIsClosed));

			TeltaTro.Data.Provider.ITableDefinition iTableDefinition = tableDef.ITableDefinition;

			TeltaTro.Data.Provider.IDataSourceDefinition iDataSourceDefinition = dataSource.Definition;
			// The caller's table definition is changed in place to point at dataSource. This
			// happens before it is compared with an open table under the same alias.
			if (iDataSourceDefinition == null)
				iTableDefinition.DataSourceDefinition = null;
			else
				if (!iDataSourceDefinition.Equals(iTableDefinition.DataSourceDefinition))
					iTableDefinition.DataSourceDefinition = iDataSourceDefinition;

			// Check to see if the table is already open and the table def passed in is functionally equal to the table
			// def for the currently open table.  If not throw.
			Table openTable = GetTable(tableDef.Alias);
			if (openTable != null)
			{
				// An equal definition under the same alias returns the already open table. Any
				// other table with that alias is a conflict.
				if (openTable.TableInfo.Equals(tableDef))
					return openTable;
				else
                    throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.TableAliasBeingUsed", tableDef.Alias), openTable);
			}

			// A fresh session is always used, since this overload takes none from the caller.
			TableSessionInfo sessionInfo = new TableSessionInfo();

			mMITableSessionMetadata SessionMetadata = sessionInfo.SessionMetadata;

			SessionMetadata.ITableDefinitionPtr = iTableDefinition;
			// Both the definition and the live data source travel to the engine inside the session
			// metadata.
			SessionMetadata.IDataSourcePtr = dataSource;
			// Tell OpenTable that the connection string was in place.
			sessionInfo.IsConnectionStringInPlace = true;

			return HandleOpenTable(tableDef, sessionInfo, SessionMetadata);
		}
		private Table HandleOpenTable(TableInfo tableInfo, TableSessionInfo sessionInfo, mMITableSessionMetadata SessionMetadata)
		{
			// The caller-facing overloads already check null, but this method is also reached from
			// the deserialization path.
			if (tableInfo == null)
                throw new ArgumentNullException("tableInfo");

			// Make sure the tableinfo caches the column info properly.
			tableInfo.UpdateColumnInfo();
            
			mMetadata tmd = tableInfo.m_tmd.GetDatasourceMetadata();
            // The engine receives DataSourceName and Alias joined by a dot. For example, "Src" and
            // "Parcels" give "Src.Parcels".
            mMITable internalTable = Engine.OpenTable(tableInfo.DataSourceName + "." + tableInfo.Alias, tmd, SessionMetadata);
            // The metadata is released right after the engine call, whether or not the open
            // succeeded.
            tmd.Dispose();
			
			if(internalTable == null)
			{
                if (tableInfo.TableType == TableType.TileServer)
                {
                    // A tile-server failure is reported through TileServerErrorEvent instead of
                    // being thrown. Every other table type throws TableException.
                    string msg = TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.OpenTable") + " " + tableInfo.TablePath);
                    OnTileServerError(msg);
                }
                else
                {
                    throw new TableException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.OpenTable")));
                }
			}

			Table table = new Table(this, internalTable, tableInfo, sessionInfo);

			table.HoldReference = true;

			// sessionInfo may be null here, so the visibility change below is made on the table's
			// own SessionInfo rather than on the argument.
			m_KnownOpenTables.Add(table);

            // When a user open a table, we must automatically set visibility property to false
            if (sessionInfo == null || sessionInfo.Hidden == false)
                table.SessionInfo.Hidden = false;

			OnTableOpened(table);

			return table;
		}
		internal Table OpenEDPTableFromDeserialization(TableDefinition tableDef, TableSessionInfo sessionInfo, TeltaTro.Data.Provider.ITable iTable)
		{
			if (tableDef == null)
                throw new ArgumentNullException("tableDef");
			if (sessionInfo == null)
                throw new ArgumentNullException("sessionInfo");
            if (iTable == null)
                throw new ArgumentNullException("iTable");

			if (tableDef.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableInfoShare"));
            if (sessionInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableSessionInfoShare"));

			if (tableDef.TableType != TableType.Extensible)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedTableType", tableDef.TableType));

			mMITableSessionMetadata SessionMetadata = sessionInfo.SessionMetadata;

			if (SessionMetadata != null)
			{
				SessionMetadata.ITablePtr = iTable;
				TeltaTro.Data.Provider.ITableDefinition iTableDefinition = tableDef.ITableDefinition;
				SessionMetadata.ITableDefinitionPtr = iTableDefinition;
			}

			return HandleOpenTable(tableDef, sessionInfo, SessionMetadata);
		}
        private Table OpenEDPTable(string namedConnectionName, TableDefinition tableDef)
        {
            if (tableDef == null)
                throw new ArgumentNullException("tableDef");

            NamedConnectionInfo namedConnectionInfo = m_GlobalNamedConnections.Get(namedConnectionName);

            // Only the global collection is consulted, and the entry must use the Extensible
            // method. The empty string fills the local-name slot of the message.
            if (namedConnectionInfo == null || namedConnectionInfo.ConnectionMethod != ConnectionMethod.Extensible)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.UnresolvedNamedConnection", namedConnectionName, ""));
            
            // The caller's definition is rebound to the named connection's data source before the
            // alias comparison.
            tableDef.ITableDefinition.DataSourceDefinition = namedConnectionInfo.DataSourceDefinition;

			// The open table is reused only when its info equals the definition. Otherwise the
			// alias is made unique instead of throwing, so the caller's definition may come back
			// with a different alias.
			Table tableToReturn = GetTable(tableDef.Alias);
			if (tableToReturn != null && tableToReturn.TableInfo.Equals(tableDef))
				return tableToReturn;
            tableDef.Alias = GetValidTableName(null, tableDef.Alias);

			Table tableToReturn2 = OpenTable(tableDef);
			TableSessionInfo ciToReturn = tableToReturn2.SessionInfo;
			// The session now records the named connection instead of an inline string, which
			// undoes the in-place flag that OpenTable set. ConnectionLocalName is null on this
			// path, whereas the server and file paths use the empty string.
			ciToReturn.ConnectionLocalName = null;
			ciToReturn.ConnectionName = namedConnectionName;
			ciToReturn.IsConnectionStringInPlace = false;
			return tableToReturn2;
        }

		/// <summary>
		/// Opens the specified table using the given named connection.
		/// </summary>
		/// <param name="namedConnectionName">Name of the connection to use.</param>
		/// <param name="tableInfo">Information about the table to open.</param>
		/// <returns>The Newly open table.</returns>
		public Table OpenTable(string namedConnectionName, TableInfo tableInfo)
		{
            // tableInfo must not be null. Only Server and Extensible infos can be opened through a
            // named connection.
            switch (tableInfo.TableType)
            {
                case TableType.Server:
                    return OpenTable(null, namedConnectionName, tableInfo as TableInfoServer);
                case TableType.Extensible:
                    return OpenEDPTable(namedConnectionName, tableInfo as TableDefinition);
                default:
                    throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedTableType") + " : " + tableInfo.TableType);
            }
		}
		internal Table OpenTable(string localName, string namedConnectionName, TableInfoServer tableInfoServer)
		{
			NamedConnectionInfo namedConnectionInfo = null;
			bool fromLocalNamedConnections = true;
			// A server table opened by named connection needs a non-empty query.
			if (tableInfoServer.Query == null || tableInfoServer.Query.Length == 0)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.OpenTable.Query"));

			NamedConnectionInfoCollection nciToReturn = GetNamedConnectionCollection(localName);
            if (nciToReturn != null)
				namedConnectionInfo = nciToReturn.Get(namedConnectionName);
			// Lookup goes to the local collection for localName first, then to the global one. A
			// FilePath entry is skipped like a missing one, because getToolkit has no toolkit for
			// it.
			if (namedConnectionInfo == null || namedConnectionInfo.ConnectionMethod == ConnectionMethod.FilePath)
			{
				namedConnectionInfo = m_GlobalNamedConnections.Get(namedConnectionName);
				fromLocalNamedConnections = false;
			}
			
			if (namedConnectionInfo == null || namedConnectionInfo.ConnectionMethod == ConnectionMethod.FilePath)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.UnresolvedNamedConnection", namedConnectionName, localName));
		
			tableInfoServer.ConnectString = namedConnectionInfo.ConnectionString;
			// OracleOci maps to the Oci toolkit, and every other non-file method maps to Odbc.
			tableInfoServer.Toolkit = getToolkit(namedConnectionInfo.ConnectionMethod);

			Table tableToReturn = GetTable(tableInfoServer.Alias);

			if (tableToReturn != null && tableToReturn.TableInfo.Equals(tableInfoServer))
				return tableToReturn;
			// As in OpenEDPTable, a conflicting alias is replaced with a unique one instead of
			// throwing.
			tableInfoServer.Alias = GetValidTableName(null, tableInfoServer.Alias);
			Table tableToReturn2 = OpenTable(tableInfoServer);
			TableSessionInfo ciToReturn = tableToReturn2.SessionInfo;
			// An empty string marks a global connection; a local match records localName.
			ciToReturn.ConnectionLocalName = fromLocalNamedConnections ? localName : "";
			ciToReturn.ConnectionName = namedConnectionName;
			return tableToReturn2;
		}

		/// <summary>
		/// Opens the given file using the given named connection.
		/// </summary>
		/// <param name="namedConnectionName">Named Connection.</param>
		/// <param name="tableAlias">Desired table alias.</param>
		/// <param name="relativeFilePath">File Path.</param>
		/// <returns>Newly open table.</returns>
		public Table OpenTable(string namedConnectionName, string tableAlias, string relativeFilePath)
		{
			return OpenTable(null, namedConnectionName, tableAlias, relativeFilePath);
		}
		internal Table OpenTable(string localName, string namedConnectionName, string tableAlias, string relativeFilePath)
		{
			bool fromLocalNamedConnections = true;
			string fullPath = null;
			// A local resolution that is null, or that names a missing file, falls back to the
			// global collection. The exception message receives the last full path tried, which
			// may be null.
			NamedConnectionInfoCollection nciToReturn = GetNamedConnectionCollection(localName);
			if (nciToReturn != null)
			{
				fullPath = nciToReturn.ResolveNamedConnection(namedConnectionName, ConnectionMethod.FilePath, relativeFilePath);
				fromLocalNamedConnections = true;
			}
			// Was the file not found in the local named-connection collection?
			if (fullPath == null || !File.Exists(fullPath))
			{
				fullPath = m_GlobalNamedConnections.ResolveNamedConnection(namedConnectionName, ConnectionMethod.FilePath, relativeFilePath);
				fromLocalNamedConnections = false;
			}
			if (fullPath == null || !File.Exists(fullPath))
                throw new FileNotFoundException(Session.Current.Resources.GetString("TeltaTro.Data.Workspace.FileNotFoundException", relativeFilePath, localName, namedConnectionName, fullPath));

			Table tableToReturn = OpenTable(fullPath, tableAlias, (TableSessionInfo)null);
			TableSessionInfo ciToReturn = tableToReturn.SessionInfo;
			// An empty string marks a global resolution, as in the server overload.
			ciToReturn.ConnectionLocalName = fromLocalNamedConnections ? localName : "";
			ciToReturn.ConnectionName = namedConnectionName;
			return tableToReturn;
		}

		/// <summary>
		/// Opens a data source. May be a tab, grid, mdb, csv, shape file, etc.
		/// </summary>
		/// <param name="fileName">A full path of the file to open.</param>
		/// <returns>The newly opened table.</returns>
		/// <remarks>If this method is given an existing table's path, the existing table is returned instead of creating a new table.</remarks>
		/// <exception>
		/// <see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <example>
		/// <code language="CS">
		/// 	TeltaTro.Data.Table openTable = 
		/// TeltaTro.Engine.Session.Current.Catalog.OpenTable(path);
		/// </code>
		/// </example>
		public Table OpenTable(string fileName)
		{
			return OpenTable(fileName, (string)null, (TableSessionInfo)null);
		}
		/// <summary>
		/// Opens a data source. May be a tab, grid, mdb, csv, shape file, etc.
		/// </summary>
		/// <param name="fileName">A full path of the file to open.</param>
		/// <param name="tableAlias">An alias to be attached to the opened table.</param>
		/// <returns>The newly opened table.</returns>
		/// <exception>
		/// <see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <remarks>If this method is given an existing table's path, the existing table is returned instead of creating a new table.</remarks>
		public Table OpenTable(string fileName, string tableAlias)
		{
			return OpenTable(fileName, tableAlias, (TableSessionInfo)null);
		}
		/// <summary>
		/// Opens a data source. May be a tab, grid, mdb, csv, shape file, etc.
		/// </summary>
		/// <param name="fileName">A full path of the file to open.</param>
		/// <param name="tableAlias">An alias to be attached to the opened table.</param>
		/// <param name="sessionInfo">Information needed to support access to the table.<br/> This includes information about how and when updates 
		/// will happen, as well as some access restrictions, e.g. read only. <br/> If this is null default a default session information will be used.</param>
		/// <returns>The newly opened table.</returns>
		/// <exception>
		/// <see cref="TeltaTro.Data.TableException" />
		/// </exception>
		/// <remarks>If an instance of <c>sessionInfo</c> is given an existing table's path, the existing table 
		/// is returned instead of creating a new table.</remarks>
		public Table OpenTable(string fileName, string tableAlias, TableSessionInfo sessionInfo)
		{
			Table tableToReturn = null;
			if (sessionInfo != null && sessionInfo.Table != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MITableSessionInfoShare"));

            // For a name that is not an existing file, the session's table search path is tried
            // first, then TableFileAccessErrorEvent, whose returned string replaces fileName. The
            // result is not checked for existence again; it goes to GetTableFromPath and
            // TableInfo.CreateFromFile as it is.
            if (!File.Exists(fileName))
            {
                // Path may be unqualified, so let TableSearch try to find file
                string workingPath = fileName;

                string foundPath;
                if(((Session.Current.TableSearchPath != null) && Session.Current.TableSearchPath.FileExists(fileName, out foundPath)))
                {
                    // The found path is made absolute so the path lookup below receives a fully
                    // qualified name.
                    fileName = Path.GetFullPath(foundPath);
                }

                // Path may also be a database table
                if(File.Exists(fileName) == false)
                {
                    // Send event to notify application about file error
                    fileName = OnTableFileAccessError(workingPath);
                }
            }

            // Let's first check if the table is already open
            tableToReturn = GetTableFromPath(fileName);
            if (tableToReturn != null)
            {
                // If a table is already open with a given path but we desire
                // to statuo with a different table alias, we throw an exception
                if (tableAlias != null && string.Compare(tableToReturn.Alias, tableAlias, true, Thread.CurrentThread.CurrentCulture) != 0)
                    throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.OpenTableRename", fileName, tableAlias), tableToReturn);
                // Reopening unhides the table unless the passed session asks for it hidden. The
                // event fires only on a hidden-to-visible change. For example, a hidden table
                // reopened with no session has oldState true and newState false, so the event
                // fires. A table that was already visible raises no event.
                bool newState = false;
                bool oldState = tableToReturn.SessionInfo.Hidden;
                tableToReturn.SessionInfo.Hidden = false;
                if (sessionInfo != null)
                {
                    tableToReturn.SessionInfo.Hidden = sessionInfo.Hidden;
                    newState = sessionInfo.Hidden;
                }
                tableToReturn.HoldReference = true;
                // The engine may still hold a table that has dropped out of the catalog list. It
                // is re-added here, and only once.
                if (m_KnownOpenTables.IndexOf(tableToReturn) < 0)
                    m_KnownOpenTables.Add(tableToReturn);

                // When a user open a table, we must automatically set visibility property to false
                // But does not need to trigger event if it was already open
                if (oldState == true && newState == false)
                    OnTableOpened(tableToReturn);

                return tableToReturn;
            }

			// Only a path with no open table gets a new TableInfo; the session is passed on
			// unchanged.
			TableInfo tableInfo = TableInfo.CreateFromFile(fileName, tableAlias);
			return OpenTable(tableInfo, sessionInfo);
		}

		
		/// <summary>
		/// Closes the table passed.
		/// </summary>
		/// <param name="tableAlias">The table to close.</param>
		/// <returns>Success - <b>true</b>, or not - <b>false</b>.</returns>
		public bool CloseTable(string tableAlias)
		{
			// An empty alias is rejected with ArgumentNullException, just like a null one. An
			// unknown alias returns false rather than throwing.
			if (tableAlias == null || tableAlias.Length == 0)
                throw new ArgumentNullException("tableAlias");

			Table t = GetTable(tableAlias);
			if (t == null)
				return false;

			t.CloseInternal();
			return true;
		}

        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void RemoveClosedTable(Table table)
		{
			// Tables are matched by reference, and only the first occurrence is removed. A table
			// not in the list is ignored.
			for (int ii = 0; ii < m_KnownOpenTables.Count; ii++)
				if ((Table)m_KnownOpenTables[ii] == table)
				{
					m_KnownOpenTables.RemoveAt(ii);
                    return;
				}
			
		}
		/// <summary>
		/// Close all open tables in the catalog.
		/// </summary>
		/// <returns>
        /// <b>true</b> when successful (all tables closed), otherwise <b>false</b> 
        /// (even if you attempted to close all)
		/// </returns>
		public bool CloseAll()
		{
			// The loop iterates a snapshot, so closing a table may change m_KnownOpenTables
			// without disturbing it.
			System.Collections.ArrayList col = (System.Collections.ArrayList)m_KnownOpenTables.Clone();
			for (int i = 0; i < col.Count; i++)
				((Table)col[i]).CloseInternal();

			// The result is taken right after the tables close, so it reports only on them. Data
			// sources and local named connections are released regardless.
			bool closed = (Count == 0);

            if (m_DataSourceCollection != null)
            {
                m_DataSourceCollection.CloseAll(false);
            }

            ClearAllLocalNamedConnection();

			return closed;
        }
			
		/// <summary>
		/// Returns a valid table alias. If two tables with the same alias are needed their names must be different.This is a convenience method.
		/// </summary>
		/// <remarks>
		/// This method provides a convenience for the developer who does not want to worry too much about a duplicated table name problem.
		/// </remarks>
		/// <param name="fileName">The name of the file for the new table.</param>
		/// <param name="preferredAlias">The perference given to this string when the alias is constructed. The semantics of the preference order are used with the the way alises are built from preferences.</param>
		/// <returns>A name that is guarenteed not to already be an alias of an open table.</returns>
		/// <example>
		/// 	<code language="CS">
		/// 	System.Diagnostics.Debug.Assert(catalog.EnumerateTables("worldcountries") == null);
		/// 	System.Diagnostics.Debug.Assert(catalog.EnumerateTables("worldcountries1") == null);
		/// 	TeltaTro.Data.Table tab = catalog.OpenTable(path, "worldcountries");
		/// 	string altAlias1 = catalog.GetValidTableName(tableInfo.TablePath, "worldcountries");
		/// 	System.Diagnostics.Debug.Assert(altAlias1 == "worldcountries1");
		/// 	TeltaTro.Data.Table tab2 = catalog.OpenTable(path, altAlias);
		/// 	string altAlias2 = catalog.GetValidTableName(path, "worldcountries");
		/// 	System.Diagnostics.Debug.Assert(altAlias2 == "worldcountries2");
		/// 	tab.Close();
		/// 	tab2.Close();
		/// 	string altAlias3 = catalog.GetValidTableName(path, "worldcountries");
		/// 	System.Diagnostics.Debug.Assert(altAlias3 == "worldcountries");
		/// 	TeltaTro.Data.Table tab3 = catalog.OpenTable(path, altAlias3);
		/// 	string altAlias4 = catalog.GetValidTableName(path, "worldcountries");
		/// 	System.Diagnostics.Debug.Assert(altAlias4 == "worldcountries");
		///		tab3.Close();
		///		string altAlias5 = TeltaTro.Engine.Session.Current.Catalog.GetValidTableName(null, "Sample Data/OilFields");
		///		TeltaTro.Data.Table tab5 = TeltaTro.Engine.Session.Current.Catalog.OpenTable(null, altAlias5);
		/// 	//
		/// 	tab5.Close();
		/// </code>
		/// </example>
		public string GetValidTableName(string fileName, string preferredAlias)
		{
			string retval = Engine.GetValidTableName(fileName, preferredAlias);

			// A null from the engine becomes a TableException, so callers never receive null.
			if (retval == null)
                throw new TableException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.GetValidTableName")));
			return retval;
		}
		/// <summary>
		/// Returns an enumerator allowing one to enumerate all the tables in the catalog.
		/// </summary>
		/// <returns>An enumerator each of whose elements are assignable to <see cref="Table"/>.</returns>
		public ITableEnumerator EnumerateTables()
		{
			return new TableEnumerator();
		}

		/// <summary>
		/// Returns an enumerator allowing one to enumerate all the tables in the catalog.
		/// </summary>
		/// <param name="filter">The filter to use when fetching tables.</param>
		/// <returns>An enumerator each of whose elements are assignable to <see cref="Table"/>.</returns>
		public ITableEnumerator EnumerateTables(ITableFilter filter)
		{
			return new TableEnumerator(filter);
		}
	
		/// <summary>
		/// Returns the table associated with the path given.
		/// </summary>
		/// <param name="pathName">Fully qualified path name of a the table.</param>
		/// <returns>The table associated with this path.</returns>
		public Table GetTableFromPath(string pathName)
		{
			// Only tables the engine knows by this path are found; the wrapper is then looked up
			// or created.
			mMITable innerMIT = Engine.GetTableFromPath(pathName);
			if (innerMIT == null)
				return null;
			else
			{
				return GetTable(innerMIT);
			}
		}
		/// <summary>
		/// Returns the table associated with the <c>tableAlias</c> passed in.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to find.</param>
		/// <returns>The table associated with the <c>tableAlias</c>.</returns>
		public Table GetTable(string tableAlias)
		{
			// Known tables are searched first, and only the first match is returned.
			ITableEnumerator iter = EnumerateTables(TableFilterFactory.FilterByTableAlias(tableAlias));
            while (iter.MoveNext())
                return iter.Current;

			// The engine may hold a table under this alias that the catalog has not wrapped yet.
			// Wrapping it adds it to m_KnownOpenTables.
			mMITable internalTable = Engine.GetTable(tableAlias);
			if (internalTable == null)
				return null;
			else
			{
				return GetTable(internalTable);
			}
		}

		/// <summary>
		/// Refer to <see cref="TeltaTro.Data.Catalog.GetTable(String)"/>.
		/// </summary>
		public Table this[string tableAlias]
		{ get { return GetTable(tableAlias); } }

		/// <summary>
		/// @exclude This method is not part of the public API.
		/// </summary>
        internal Table GetTableWithThrow(string tableAlias)
		{
			Table t = GetTable(tableAlias);
			if (t == null)
                throw new TableException(string.Format(Session.Current.Resources.GetString("TeltaTro.Data.TableAliasNotFound"), tableAlias));
			return t;
		}
        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
		internal Table GetTable(mMITable tab)
		{
			// Check to see if there already exists a Table with the same Internal id, if so
			// return it instead of creating a new one
            foreach (Table t in m_KnownOpenTables)
            {
                // Wrappers are matched by the engine's Internal value, not by object identity.
                // When a wrapper already exists, the passed engine object is disposed, so callers
                // must not use tab after this call.
                if (t.InternalTable != null && t.InternalTable.Internal == tab.Internal)
                {
                    tab.Dispose();
                    return t;
                }
            }

			// A wrapper created here has no TableInfo or session of its own.
			Table newTable = new Table(this, tab, null, null);
			if (newTable != null)
				m_KnownOpenTables.Add(newTable);
			return newTable;
		}

		internal void InformCatalog(Table mitbl)
		{
			// Repeated calls add the table only once.
			mitbl.HoldReference = true;
			if (m_KnownOpenTables.IndexOf(mitbl) < 0)
				m_KnownOpenTables.Add(mitbl);
		}

        /// <summary>
        /// Opens a database connection.
        /// </summary>
        public DbmsConnectionCollection DbmsConnections
        {
            get
            {
                if (Engine != null)
                {
                    // The collection is created on first use and reused afterwards. Once the
                    // engine is gone, null is returned even if a collection was built.
                    if (m_DbmsConections != null) return m_DbmsConections;
                    m_DbmsConections = new DbmsConnectionCollection(Engine.GetDBMSEngine());
                    return m_DbmsConections;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Opens a collection of data sources.  Used when dynamically creating databases. 
        /// </summary>
        public DataSourceCollection DataSources
        {
            get
            {
                // This is created on first use, and the getter never returns null.
                if (m_DataSourceCollection != null) return m_DataSourceCollection;
                m_DataSourceCollection = new DataSourceCollection();
                return m_DataSourceCollection;
            }
        }
		/// <summary>
		/// Returns a reader to traverse results of a search. Can be overriden with the Session config, see remarks.
		/// </summary>
		/// <remarks> 
		/// The configuration setting is mergeOptions with key "TeltaTro.Data.UseTransients", where sections are colon delimited, allowed values are "true" or "false", and default (no option) is "false".
		/// </remarks>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>A reader to traverse results of a search.</returns>
		/// <example>
		///     <para>app.config.SessionConfiguration.mergeOptions (C-sharp)
		/// <code language="CS">
		/// <![CDATA[
		/// <configuration>
		/// 	<configSections>
		/// 		<section name="TeltaTro.Data" type="System.Configuration.NameValueSectionHandler" />
		/// 	</configSections>
		/// 	<TeltaTro.Data>
		/// 		<add key="TeltaTro.Data.UseTransients" value="true" />	
		/// 	</TeltaTro.Data> 
		/// </configuration>
		/// ]]>
		/// </code>
		/// </para>
		/// </example>
		public MIDataReader SearchReader(Table table, SearchInfo searchInfo)
		{
			// Only the appSettings key is read. "true" in any letter case enables transients,
			// while any other value or a missing key disables them.
			string useTransients = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Data.UseTransients"];
			bool bUseTransients = false;
			if (useTransients != null) 
                bUseTransients = (string.Compare(useTransients, "true", true) == 0);

			return SearchReader(table, searchInfo, bUseTransients);
		}

		/// <summary>
		/// Returns a reader to traverse results of a search.
		/// </summary>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="useTransients">When true, only returns a snapshot of the features at the time of reading. Will not be affected by deletes, updates or inserts.</param>
		/// <returns>A reader to traverse results of a search.</returns>
		public MIDataReader SearchReader(Table table, SearchInfo searchInfo, bool useTransients)
		{
			if (table == null)
                throw new ArgumentNullException("table");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");
			// Readers cannot be combined with a SearchResultProcessor; that path exists only in
			// Search.
			if (searchInfo.SearchResultProcessor != null)
			   throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.SearchResultProcessor"));

			GalveTec a = searchInfo.GetCommand(table.Alias);
			a.UseTransients = useTransients;
			
			// CloseConnection ties the connection to the reader, so closing the reader also closes
			// the connection.
			return a.ExecuteReader(CommandBehavior.CloseConnection);
		}
		/// <summary>
		/// Returns a reader to traverse results of a search. Can be overriden with the Session config.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>A reader to traverse results of a search.</returns>
		public MIDataReader SearchReader(string tableAlias, SearchInfo searchInfo)
		{
			return SearchReader(GetTableWithThrow(tableAlias), searchInfo);
		}

		/// <summary>
		/// Returns a reader to traverse results of a search.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="useTransients">When true, only returns a snapshot of the features at the time of reading. Will not be affected by deletes, updates or inserts.</param>
		/// <returns>A reader to traverse results of a search.</returns>
		public MIDataReader SearchReader(string tableAlias, SearchInfo searchInfo, bool useTransients)
		{
			return SearchReader(GetTableWithThrow(tableAlias), searchInfo, useTransients);
		}
		/// <summary>
		///  @exclude This method is not part of the public API.
		/// </summary>
       	internal IResultSetFeatureCollection SearchInternal(Table table, SearchInfo searchInfo)
		{
			GalveTec a = searchInfo.GetCommand(table.Alias);

			IResultSetFeatureCollection ret = null;
			if (searchInfo.SearchResultProcessor != null)
			{

				MIDataReader dr = null;
                TableAccessToken beginAccess = null;
                try
				{
                    if (searchInfo.UseBeginAccess)
                        beginAccess = new TableAccessToken(table, TableAccessMode.Read);

                    // Transients are always on for processor-driven searches, regardless of
                    // configuration.
                    a.UseTransients = true;

                    dr = a.ExecuteReader();
                    // With analysis columns, the result schema keeps only the query's columns.
                    if (!searchInfo.QueryDefinition.usedAnalysisColumns)
                    {
                        ret = new ResultSetFeatureCollection(table, dr.Columns);
                        ret.Table.SessionInfo.UserBrowse = false;
                    }
                    else
                    {
                        ret = new ResultSetFeatureCollection(table, GetColumnsSubset(dr.Columns, searchInfo.QueryDefinition.Columns));
                        ret.Table.SessionInfo.UserBrowse = false;
                    }

                    searchInfo.SearchResultProcessor.BeginProcessing();
					searchInfo.SearchResultProcessor.BeginProcessingTable(ret);
					// A false ProcessRow stops reading, but EndProcessingTable and EndProcessing
					// still run.
					while (dr.MoveNext())
                        if (!searchInfo.SearchResultProcessor.ProcessRow(dr, ret))
                            break;
					searchInfo.SearchResultProcessor.EndProcessingTable(ret);
					searchInfo.SearchResultProcessor.EndProcessing();
				}
				finally
				{
                    // Cleanup runs in the order token, reader, connection, command, and it also
                    // runs when processing throws.
                    if (beginAccess != null)
                        beginAccess.Dispose();

					if (dr != null)
						dr.Close();

					if (a.Connection != null && a.Connection.State == ConnectionState.Open)
						a.Connection.Close();
					a.Dispose();
				}
			}
			else
			{
				// Result tables are named "Search", or the table alias followed by "_selection"
				// for selections, such as "Parcels_selection". GetValidTableName may adjust the
				// name if it is taken.
				string alias = "Search";
                if (searchInfo.UseSelectionName)
                    alias = table.Alias + "_selection";
				try
				{
					Table t = a.CreateResultSet(GetValidTableName(null, alias), false);
                    // Result tables built here are never marked for user browsing.
                    t.SessionInfo.UserBrowse = false;
					ret = new ResultSetFeatureCollection(t);
				}
				finally
				{
					if (a.Connection != null && a.Connection.State == ConnectionState.Open)
						a.Connection.Close();
					a.Dispose();
				}
			}
			a = null;
			return ret;
		}

        /// <summary>
		/// Returns an IResultSetFeatureCollection that contains a result of a search.
		/// </summary>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>ResultSetFeatureCollection with the results of the search.</returns>
		public IResultSetFeatureCollection Search(Table table, SearchInfo searchInfo)
		{
			if (table == null)
                throw new ArgumentNullException("table");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");

			return SearchInternal(table, searchInfo);
		}

		/// <summary>
		/// Returns an IResultSetFeatureCollection that contains a result of a search.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>ResultSetFeatureCollection with the results of the search.</returns>
		public IResultSetFeatureCollection Search(string tableAlias, SearchInfo searchInfo)
		{
			return Search(GetTableWithThrow(tableAlias), searchInfo);
		}
		
		/// <summary>
		/// Returns a single <see cref="TeltaTro.Data.Feature"/> that contains a result of a search.
		/// </summary>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>Feature with the result of the search.</returns>
		public Feature SearchForFeature(Table table, SearchInfo searchInfo)
		{
			if (table == null)
                throw new ArgumentNullException("table");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");
			if (searchInfo.SearchResultProcessor != null)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.SearchResultProcessor"));

			GalveTec a = searchInfo.GetCommand(table.Alias);
			// With transients off, the read is not a snapshot.
			a.UseTransients = false;

			MIDataReader dr = null;
			Feature ret = null;
			try
			{
				// Only the first row is used. No rows gives null, and closing the reader in
				// finally also closes the connection.
				dr = a.ExecuteReader(CommandBehavior.CloseConnection);
				if(dr.MoveNext())
					ret = dr.Current;
			}
			finally
			{
				if (dr != null)
					dr.Close();
			}
			a = null;
			return ret;	
		}


		/// <summary>
		/// Returns a single <see cref="TeltaTro.Data.Feature"/> that contains a result of a search.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <returns>Feature with the result of the search.</returns>
		public Feature SearchForFeature(string tableAlias, SearchInfo searchInfo)
		{
			return SearchForFeature(GetTableWithThrow(tableAlias), searchInfo);
		}

        /// <summary>
        /// Return Columns collection that is a subset of the columns collection
        /// </summary>
        /// <param name="cols">Columns collection sources</param>
        /// <param name="included"></param>
        /// <returns></returns>
        Columns GetColumnsSubset(Columns cols, string[] included)
        {
            // A null list returns the source collection itself, not a copy.
            if (included == null)
                return cols;

            Columns newCol = new Columns();

            foreach (Column c in cols)
            {
                foreach (string i in included)
                {
                    // "*" matches every column. Aliases compare ignoring case, while expressions
                    // compare exactly. Output follows the order of cols, and a column is added
                    // once per matching entry: included {"*", "Name"} adds Name twice.
                    if (i == "*" || string.Compare(c.Alias ,i,true) == 0 || string.Compare(c.ColumnExpression, i) == 0)
                        newCol.Add(c.Clone());
                }
            }
            return newCol;
        }
        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void SearchInternal(Table table, SearchInfo searchInfo, IResultSetFeatureCollection fc, ResultSetCombineMode mode)
		{
			// Undefined enum values are rejected before any command is built.
			if (!Enum.IsDefined(typeof(TeltaTro.Data.ResultSetCombineMode), mode))
                throw new ArgumentOutOfRangeException("mode");

			GalveTec a = searchInfo.GetCommand(table.Alias);
            

			TableAccessToken beginAccess = null;
			if (searchInfo.SearchResultProcessor != null)
			{
                // With a processor, fc is updated from the contents of myResults after processing,
                // not from the raw reader rows.
                a.UseTransients = true;
				MIDataReader dr = a.ExecuteReader();
				ResultSetFeatureCollection myResults = null;
				if (!searchInfo.QueryDefinition.usedAnalysisColumns)
					myResults = new ResultSetFeatureCollection(table, dr.Columns);
				else
					myResults = new ResultSetFeatureCollection(table, GetColumnsSubset(dr.Columns, searchInfo.QueryDefinition.Columns));

				try
				{
					if (searchInfo.UseBeginAccess)
						beginAccess = new TableAccessToken(table, TableAccessMode.Read);

					if (searchInfo.SearchResultProcessor != null)
					{
						searchInfo.SearchResultProcessor.BeginProcessing();
                        searchInfo.SearchResultProcessor.BeginProcessingTable(myResults);
						while (dr.MoveNext())
                            if (!searchInfo.SearchResultProcessor.ProcessRow(dr, myResults))
                                break;
                            searchInfo.SearchResultProcessor.EndProcessingTable(myResults);
						searchInfo.SearchResultProcessor.EndProcessing();
					}
                     // OR replaces the contents: fc is emptied and then filled with the matches.
                     // AddTo adds keys and RemoveFrom removes them. Any other defined mode leaves
                     // fc unchanged.
                     if (mode == ResultSetCombineMode.OR)
                         fc.Clear();
					foreach (Feature f in myResults)
					{
						if (mode == ResultSetCombineMode.AddTo || mode == ResultSetCombineMode.OR)
                            fc.Add(f.Key);
						else if (mode == (ResultSetCombineMode.RemoveFrom))
                            fc.Remove(f.Key);
					}
				}
				finally
				{
					if (beginAccess != null)
						beginAccess.Dispose();
					dr.Close();
					if (a.Connection != null && a.Connection.State == ConnectionState.Open)
						a.Connection.Close();
					a.Dispose();
				}
				a = null;
				// The intermediate result table only hands keys to fc and is closed once they are
				// merged.
				myResults.Table.Close();
                myResults = null;
			}
			else
			{
				if (searchInfo.UseBeginAccess)
					beginAccess = new TableAccessToken(table, TableAccessMode.Read);

                a.UseTransients = true;
				MIDataReader dr = a.ExecuteReader();
				try
				{
					if(mode == ResultSetCombineMode.OR)
						fc.Clear();

					while(dr.MoveNext())
					{
						// Without a processor, keys come straight from the reader and no
						// intermediate table is built.
						if (mode == ResultSetCombineMode.AddTo || mode == ResultSetCombineMode.OR)
							fc.Add(dr.GetKey());
						else if (mode == ResultSetCombineMode.RemoveFrom)
							fc.Remove(dr.GetKey());					
					}
				}
				finally
				{
					if (beginAccess != null)
						beginAccess.Dispose();
					dr.Close();
					if (a.Connection != null && a.Connection.State == ConnectionState.Open)
						a.Connection.Close();
					a.Dispose();
				}
				a = null;
			}
		}

        /// <summary>
		/// Gets the resulting features of the search and returns an <c>IResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="features"> An existing <c>IResultSetFeatureCollection</c> </param>
		/// <param name="mode">Specifies what to do with the existing features.</param>
		public void Search(Table table, SearchInfo searchInfo, IResultSetFeatureCollection features, ResultSetCombineMode mode)
		{
			if (table == null)
                throw new ArgumentNullException("table");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");
            if (features == null)
                throw new ArgumentNullException("features");

			SearchInternal(table, searchInfo, features, mode);
		}

		/// <summary>
		/// Gets the resulting features of the search and returns an <c>IResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="features"> An existing <c>IResultSetFeatureCollection</c> </param>
		/// <param name="mode">Specifies what to do with the existing fc.</param>
		public void Search(string tableAlias, SearchInfo searchInfo, IResultSetFeatureCollection features, ResultSetCombineMode mode)
		{
			Search(GetTableWithThrow(tableAlias), searchInfo, features, mode);
		}
		/// <summary>
		/// @exclude This method is not part of the public API.
		/// </summary>
		internal MultiResultSetFeatureCollection SearchInternal(ITableEnumerator tableEnumerator, SearchInfo searchInfo)
		{
			MultiResultSetFeatureCollection ret = new MultiResultSetFeatureCollection();
			IResultSetFeatureCollection rsfcAdd = null;
			if (searchInfo.SearchResultProcessor == null)
			{
				foreach(Table t in tableEnumerator)
				{
					rsfcAdd = SearchInternal(t, searchInfo);
					// Empty results are closed rather than added, so ret only ever holds non-empty
					// collections.
					if(rsfcAdd.Count > 0)
						ret.Add(rsfcAdd);
					else
						rsfcAdd.Close();
				}
			}
			else
			{
				searchInfo.SearchResultProcessor.SetMultiResultSetFeatureCollection(ret);
				searchInfo.SearchResultProcessor.BeginProcessing();
				foreach (Table t in tableEnumerator)
				{
					GalveTec a = null;
					MIDataReader dr = null;
					TableAccessToken beginAccess = null;
					try
					{
						a = searchInfo.GetCommand(t.Alias);
						a.UseTransients = true;
						if (searchInfo.UseBeginAccess)
							beginAccess = new TableAccessToken(t, TableAccessMode.Read);
						dr = a.ExecuteReader();
						rsfcAdd = null;
						while(dr.MoveNext())
						{
							// The result collection is created on the first row. Tables with no
							// rows therefore get no BeginProcessingTable or EndProcessingTable
							// calls.
							if (rsfcAdd == null)
							{
								if (!searchInfo.QueryDefinition.usedAnalysisColumns)
								{
									rsfcAdd = new ResultSetFeatureCollection(t, dr.Columns);
                                    rsfcAdd.Table.SessionInfo.UserBrowse = false;
								}
								else
								{
									rsfcAdd = new ResultSetFeatureCollection(t, GetColumnsSubset(dr.Columns, searchInfo.QueryDefinition.Columns));
                                    rsfcAdd.Table.SessionInfo.UserBrowse = false;
								}
								searchInfo.SearchResultProcessor.BeginProcessingTable(rsfcAdd);
							}
							if (!searchInfo.SearchResultProcessor.ProcessRow(dr, rsfcAdd))
                                break;
						}
						// A false EndProcessingTable stops the walk over further tables;
						// EndProcessing still runs after the loop.
						if (rsfcAdd != null && !searchInfo.SearchResultProcessor.EndProcessingTable(rsfcAdd))
							break;
					}
					finally
					{
						if (beginAccess != null)
							beginAccess.Dispose();
						if (dr!= null)
							dr.Close();
                        // Results are collected in finally, so partial results are kept or closed
                        // even when processing throws.
                        if (rsfcAdd!= null)
                            if (rsfcAdd.Count > 0)
                                ret.Add(rsfcAdd);
                            else
                                rsfcAdd.Close();
						if (a != null)
						{
							if (a.Connection != null && a.Connection.State == ConnectionState.Open)
								a.Connection.Close();
							a.Dispose();
						}
					}
					a = null;
				}
				searchInfo.SearchResultProcessor.EndProcessing();
			}
			return ret; 
		}

        /// <summary>
		/// Gets the resulting features of the search and returns an <c>MultiResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="tableEnumerator">The enumeration of tables to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		public MultiResultSetFeatureCollection Search(ITableEnumerator tableEnumerator, SearchInfo searchInfo)
		{
			if (tableEnumerator == null)
                throw new ArgumentNullException("tableEnumerator");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");

			return SearchInternal(tableEnumerator, searchInfo);
		}
		/// <summary>
		/// @exclude This method is not part of the public API.
		/// </summary>
		internal void SearchInternal(ITableEnumerator tableEnumerator, SearchInfo searchInfo, MultiResultSetFeatureCollection mfc, ResultSetCombineMode mode)
		{
			IResultSetFeatureCollection rsfc = null;
			MultiResultSetFeatureCollection tmpMrsfc = null;

			if (!Enum.IsDefined(typeof(TeltaTro.Data.ResultSetCombineMode), mode))
                throw new ArgumentOutOfRangeException("mode");

			// Searching into a Selection names result tables after the table alias.
			searchInfo.UseSelectionName = mfc is TeltaTro.Engine.Selection;
			// OR starts from an empty collection, and a Selection is emptied without closing its
			// tables.
			if (mode == ResultSetCombineMode.OR)
				if (mfc is TeltaTro.Engine.Selection)
				{
					((TeltaTro.Engine.Selection)mfc).ClearWithoutClosingTables();
				}
				else
				{
					mfc.Clear();
				}
				
			if (searchInfo.SearchResultProcessor == null)
			{
				foreach(Table t in tableEnumerator)
				{
					rsfc = mfc[t];
					// RemoveFrom never creates entries for tables that are missing from mfc.
					if (rsfc == null && mode != ResultSetCombineMode.RemoveFrom)
					{
						rsfc = SearchInternal(t, searchInfo);
						if (mfc is TeltaTro.Engine.Selection)
						{
							TeltaTro.Engine.Selection sel = mfc as TeltaTro.Engine.Selection;
							// New result tables take their visibility from the Selection they
							// join.
							rsfc.Table.SessionInfo.Hidden = sel.HideTables;
						}
						if (rsfc.Count > 0)
						{
							if (mfc is TeltaTro.Engine.Selection)
								((TeltaTro.Engine.Selection) mfc).InsertInternal(rsfc);
							else
								mfc.Add(rsfc);
						}
						else
						{
							rsfc.Table.Close();
							rsfc = null;
						}
					}
					else if (rsfc != null)
					{
						if(mfc is TeltaTro.Engine.Selection)
						{
							// For a Selection, a separate search is merged into it or removed from
							// it, and the temporary table is then closed.
							IResultSetFeatureCollection rsfc2 = SearchInternal(t, searchInfo);
							if (rsfc2 != null)
							{
								TeltaTro.Engine.Selection sel = mfc as TeltaTro.Engine.Selection;
								if(mode != ResultSetCombineMode.RemoveFrom)
									sel.Add(rsfc2);
								else
									sel.RemoveKeysInternal(rsfc2);
								rsfc2.Table.Close();
							}
						}
						else
							SearchInternal(t, searchInfo, rsfc, mode);
						// Failures while dropping an emptied entry are ignored.
						try
						{
							if (rsfc.Count == 0)
								mfc.Remove(rsfc);
						}
                        catch
                        {
                        }
					}
				}
			}
			else
			{
				// With a processor, OR collects straight into mfc. Other modes collect into a
				// temporary collection that is merged after processing.
				tmpMrsfc = mfc;
				if (mode == ResultSetCombineMode.OR)
					if (mfc is TeltaTro.Engine.Selection)
					{
						((TeltaTro.Engine.Selection)mfc).ClearWithoutClosingTables();
					}
					else
					{
						mfc.Clear();
					}
				else
					tmpMrsfc = new MultiResultSetFeatureCollection();

				searchInfo.SearchResultProcessor.SetMultiResultSetFeatureCollection(tmpMrsfc);
				searchInfo.SearchResultProcessor.BeginProcessing();
				foreach (Table t in tableEnumerator)
				{
					GalveTec a = null;
					MIDataReader dr = null;
					TableAccessToken beginAccess = null;
					try
					{
						a = searchInfo.GetCommand(t.Alias);
						a.UseTransients = true;
						if (searchInfo.UseBeginAccess)
							beginAccess = new TableAccessToken(t, TableAccessMode.Read);
						dr = a.ExecuteReader();
						rsfc = null;
						while(dr.MoveNext())
						{
							if (rsfc == null)
							{
								if (!searchInfo.QueryDefinition.usedAnalysisColumns)
								{
									rsfc = new ResultSetFeatureCollection(t, dr.Columns);
                                    rsfc.Table.SessionInfo.UserBrowse = false;
								}
								else
								{
									rsfc = new ResultSetFeatureCollection(t, GetColumnsSubset(dr.Columns, searchInfo.QueryDefinition.Columns));
                                    rsfc.Table.SessionInfo.UserBrowse = false;
								}
								searchInfo.SearchResultProcessor.BeginProcessingTable(rsfc);
							}
							if (!searchInfo.SearchResultProcessor.ProcessRow(dr, rsfc))
								break;
						}

						if (rsfc != null)
						{
							bool breakAfterAdd = (!searchInfo.SearchResultProcessor.EndProcessingTable(rsfc));
							if (rsfc.Count > 0)
								tmpMrsfc.Add(rsfc);
							// Must break AFTER adding results
							if (breakAfterAdd)
								break;
						}
					}
					finally
					{
						if (beginAccess != null)
							beginAccess.Dispose();
						if (dr != null)
							dr.Close();
						if (a != null)
						{
							if (a.Connection != null && a.Connection.State == ConnectionState.Open)
								a.Connection.Close();
							a.Dispose();
						}
					}
					a = null;
				}
				searchInfo.SearchResultProcessor.EndProcessing();
				if (mode != ResultSetCombineMode.OR)
				{
					foreach(IResultSetFeatureCollection i in tmpMrsfc)
					{
						// AddTo either adds a new entry or merges the keys into the existing one
						// and closes the temporary table. RemoveFrom removes keys from an existing
						// entry and drops that entry once it is empty.
						rsfc = mfc[i.BaseTable];
						if (rsfc == null && mode == ResultSetCombineMode.AddTo)
							mfc.Add(i);
						else if (mode == ResultSetCombineMode.AddTo)
						{
							rsfc.Add(i);
							i.Table.Close();
						}
						else if (rsfc != null)
						{
							rsfc.Remove(i);
							i.Table.Close();
							try
							{
								if (rsfc.Count == 0)
									mfc.Remove(rsfc);
							}
							catch
							{
							}
						}
					}
				}
			}
			// Selections drop any tables left empty by the combination.
			if (mfc is TeltaTro.Engine.Selection)
				((TeltaTro.Engine.Selection) mfc).CloseEmptyTables();
		}

		/// <summary>
		/// Gets the resulting features of the search and returns an <c>MultiResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="tableEnumerator">The enumeration of tables to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="featureCollection"> An existing <c>MultiResultSetFeatureCollection</c> </param>
		/// <param name="mode">Specifies what to do with the existing <c>featureCollection</c>.</param>
		public void Search(ITableEnumerator tableEnumerator, SearchInfo searchInfo, MultiResultSetFeatureCollection featureCollection, ResultSetCombineMode mode)
		{
            if (tableEnumerator == null)
                throw new ArgumentNullException("tableEnumerator");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");
			if (featureCollection == null)
                throw new ArgumentNullException("featureCollection");

			SearchInternal(tableEnumerator, searchInfo, featureCollection, mode);
		}

		/// <summary>
		/// Gets the resulting features of the search and returns an <c>MultiResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="table">The table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="featureCollection"> An existing <c>MultiResultSetFeatureCollection</c> </param>
		/// <param name="mode">Specifies what to do with the existing <c>featureCollection</c>.</param>
		public void Search(Table table, SearchInfo searchInfo, MultiResultSetFeatureCollection featureCollection, ResultSetCombineMode mode)
		{
            if (table == null)
                throw new ArgumentNullException("table");
			if (searchInfo == null)
                throw new ArgumentNullException("searchInfo");
			if (featureCollection == null)
                throw new ArgumentNullException("featureCollection");

			// The single table goes through the multi-table path by way of a one-table filter.
			ITableEnumerator iter = EnumerateTables(TableFilterFactory.FilterSingleTable(table));
			SearchInternal(iter, searchInfo, featureCollection, mode);
		}

        /// <summary>
		/// Gets the resulting features of the search and returns an <c>MultiResultSetFeatureCollection</c> with the ResultSetCombineMode specified.
		/// </summary>
		/// <param name="tableAlias">The alias of the table to search.</param>
		/// <param name="searchInfo">The search criteria.</param>
		/// <param name="featureCollection"> An existing <c>MultiResultSetFeatureCollection</c> </param>
		/// <param name="mode">Specifies what to do with the existing <c>featureCollection</c>.</param>
		public void Search(string tableAlias, SearchInfo searchInfo, MultiResultSetFeatureCollection featureCollection, ResultSetCombineMode mode)
		{
			Search(GetTableWithThrow(tableAlias), searchInfo, featureCollection, mode);
		}
		/// <summary>
		/// @exclude This method is not part of the public API.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			BinaryFormatter bformatter = new BinaryFormatter();

			// The stream layout written here must be read back by SetObjectData in the same order:
			// first the local collection count, then one key and one collection for each local
			// entry, then the global collection. Changing the order, or adding an item on one side
			// only, breaks deserialization.
			info.AddValue("LocalNamedConnectionCount", m_LocalNamedConnections.Count);
			System.IO.MemoryStream ms = new System.IO.MemoryStream();

			// Named Connection collection are serialized into a sub-stream
			System.Collections.IDictionaryEnumerator iter = m_LocalNamedConnections.GetEnumerator();
			while (iter.MoveNext())
			{
				NamedConnectionInfoCollection nciToReturn = iter.Value as NamedConnectionInfoCollection;
				bformatter.Serialize(ms, iter.Key);
				bformatter.Serialize(ms, nciToReturn);
			}
			bformatter.Serialize(ms, m_GlobalNamedConnections);
			info.AddValue("NamedConnections", ms);
			ms = null;

			// Data sources are serialized in.
			info.AddValue("DataSources", m_DataSourceCollection);

			// ResultSet tables are left out of the stream. TableCount must therefore use exactly
			// the same test as the loop below, because SetObjectData deserializes exactly
			// TableCount tables.
			int count = 0;
			for (int i = 0; i < m_KnownOpenTables.Count; i++)
			{
				if (((Table)m_KnownOpenTables[i]).TableInfo.TableType != TableType.ResultSet)
					count++;
			}
			info.AddValue("TableCount", count);
			System.IO.MemoryStream ms3 = new System.IO.MemoryStream();
			for (int i = 0; i < m_KnownOpenTables.Count; i++)
            {
                Table table = (Table)m_KnownOpenTables[i];
                if (table.TableInfo.TableType != TableType.ResultSet)
                {
                    bformatter.Serialize(ms3, table);
                }
            }

			info.AddValue("Tables", ms3);
			ms3 = null;

			bformatter = null;

			// Deserialization goes to CatalogDeserializer rather than to a Catalog constructor.
			// The keys added above must stay in step with what that type and SetObjectData read.
			info.SetType(typeof(CatalogDeserializer));
		}
        /// <summary>
        /// @exclude This method is not part of the public API.
        /// </summary>
        internal void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			BinaryFormatter bformatter = new BinaryFormatter();
			// Every Table deserialized by this formatter receives the "DelayAddColumns" context.
			// Those tables leave their column groups in m_tempColumnGroups, and the groups are
			// merged further down only once all tables exist.
			bformatter.Context = new StreamingContext(StreamingContextStates.All, "DelayAddColumns");

			int localNamedConnectionCount = info.GetInt32("LocalNamedConnectionCount");

			MemoryStream ms1 = (MemoryStream)info.GetValue("NamedConnections", typeof(MemoryStream));
			// Position is reset to 0 so that reading starts at the first item, wherever the stream
			// was left after writing.
			ms1.Position = 0;
			for (int i = 0; i < localNamedConnectionCount; i++)
			{
				string name = (string)bformatter.Deserialize(ms1);
				NamedConnectionInfoCollection ncic = (NamedConnectionInfoCollection)bformatter.Deserialize(ms1);
				// AddNamedConnectionInfoCollection has already lowercased the keys, so they are
				// added as read. A key that is already present makes Hashtable.Add throw
				// ArgumentException.
				m_LocalNamedConnections.Add(name, ncic);
			}
			// The global collection replaces the current one outright. Local entries, by contrast,
			// are added to whatever m_LocalNamedConnections already holds.
			m_GlobalNamedConnections = (NamedConnectionInfoCollection)bformatter.Deserialize(ms1);
			ms1 = null;

            DataSourceCollection dataSourceCollection = (DataSourceCollection) info.GetValue("DataSources", typeof(DataSourceCollection));
            if (dataSourceCollection != null)
            {
                // If no collection exists yet, the deserialized one is taken over as is. Otherwise
                // each data source is reopened by definition and name into the existing
                // collection.
                if (m_DataSourceCollection == null)
                    m_DataSourceCollection = dataSourceCollection;
                else
                {
                    foreach (NamedDataSource nds in dataSourceCollection)
                    {
                        m_DataSourceCollection.OpenDataSource(nds.DataSource.Definition, nds.Name);
                    }
                }
            }

			int tableCount = info.GetInt32("TableCount");
			MemoryStream ms2 = (MemoryStream)info.GetValue("Tables", typeof(MemoryStream));
			// Reading starts at the first serialized table; exactly tableCount tables are read.
			ms2.Position = 0;

			Table[] tableList = new Table[tableCount];
			for (int j = 0; j < tableCount; j++)
			{
				Table newTable = (Table)bformatter.Deserialize(ms2);
				tableList[j] = newTable;
			}

			// Add columns to any table that had this sequence to wait
			foreach (Table t in tableList)
				if (t.m_tempColumnGroups !=null)
				{
					// Merging waits until every table in the stream has been built. The field is
					// then cleared, so a later pass cannot merge the same groups again.
					t.MergeColumnsDeserialization(t.m_tempColumnGroups);
					t.m_tempColumnGroups = null;
				}

			// Close any tables that were not deserialized
			for (int ii = m_KnownOpenTables.Count - 1; ii >= 0; ii--)
			{
				// Walking from the end keeps the indices of unvisited entries valid if closing a
				// table removes it from m_KnownOpenTables. A table counts as deserialized only if
				// it is the same object as one in tableList. ResultSet tables are kept open
				// because they were never written.
				Table table = (Table)m_KnownOpenTables[ii];
				bool isDeserialized = false;
				foreach (Table t in tableList)
					if (table == t)
					{
						isDeserialized = true;
						break;
					}
				if (!isDeserialized && table.TableInfo.TableType != TableType.ResultSet)
					table.Close();
			}
			ms2 = null;
		}
	}
}
