using System;
using System.IO;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Styles;
using TeltaTro.Persistence;
using System.Data;
using TeltaTro.Data.Provider;
using TeltaTro.AllTypeWrapper;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Xml;
using ALLTYPE_TYPE = TeltaTro.AllTypeWrapper.ALLTYPE_TYPE;
using mMIDataKey = TeltaTro.AllTypeWrapper.mMIDataKey;
using TeltaTro.JallaVik;


namespace TeltaTro.Data
{
	/// <summary>
	/// The Table class represents an open instance of a data source, such as a native table, a raster or grid image,
	/// a view, a result set, a server table or an extensible data provider table.  Each Table instance is held by the
	/// Catalog through which it was opened.  The same data source may be opened more than once; each open gets its own
	/// Table instance.
	/// </summary>
	[Serializable]
	public class Table : MarshalByRefObject, ITableFeatureCollection, ISerializable
	{
		/// <summary>
		/// The Catalog through which this table instance was opened.
		/// </summary>
		private Catalog m_Catalog;
		/// <summary>
		/// A flag that indicates that this instance holds a reference on the underlying table and
		/// refuses close requests that it did not initiate itself.
		/// </summary>
		private bool m_bShouldICloseTheTable = false;
		/// <summary>
		/// A flag that is set to true while this table instance is closing the underlying table.
		/// </summary>
		private bool m_bImClosingTheTable = false;
		/// <summary>
		/// The metadata describing this table.
		/// </summary>
		private TableInfo m_TableInfo;
		/// <summary>
		/// The session related information for this table.
		/// </summary>
		private TableSessionInfo m_SessionInfo;
		/// <summary>
		/// The CustomProperties member
		/// </summary>
		private TeltaTro.Engine.CustomProperties m_CustomProperties;

		private Key m_NewFeatureKey;

		/// <summary>
		/// The underlying engine table.
		/// </summary>
		internal mMITable m_Table;

		/// <summary>
		/// The data provider table for extensible tables.
		/// </summary>
		private TeltaTro.Data.Provider.ITable m_ITable;

		internal ArrayList m_tempColumnGroups;

		/// <summary>
		/// Utility to check that an instance has a valid Catalog member.
		/// </summary>
		internal void validateCatalog()
		{
			if (m_Catalog == null)
				throw new InvalidOperationException("Invalid connection.");
		}

		internal void ValidateTable()
		{
			if (m_Table == null || Alias == null)
			{
				if(m_Catalog == null)
					throw new InvalidOperationException("Invalid table.");
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ClosedTable"));
			}
		}


		internal TeltaTro.DataAccessWrapper.mMITable InternalTable
		{
			get
			{
				return m_Table;
			}
		}

		internal TeltaTro.Data.Provider.ITable ITable
		{
			get
			{
				return m_ITable;
			}
		}


		/// <summary>
		/// Creates a table instance for an opened engine table.
		/// </summary>
		/// <param name="catalog">The Catalog through which the table was opened.</param>
		/// <param name="table">The underlying engine table.</param>
		/// <param name="pTableInfo">The table information to be used</param>
		/// <param name="pSessionInfo">The session information to be used.</param>
		internal Table(Catalog catalog, TeltaTro.DataAccessWrapper.mMITable table, TableInfo pTableInfo, TableSessionInfo pSessionInfo)
		{
			if(catalog == null)
				throw new InvalidOperationException("Invalid connection.");
			if (table == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableCTOR"));
			m_Catalog = catalog;
			m_Table = table;

			// Must be called before any other call on the wrapper so that callbacks
			// from unmanaged code can reach this object.
			table.StartListening();
			
			m_bShouldICloseTheTable = false;
			m_bImClosingTheTable = false;

			// Cached info for an extensible table is never reused. It is always rebuilt from the
			// engine table.
			if (pTableInfo != null && pTableInfo.TableType == TableType.Extensible)
				pTableInfo = null;

			// SetTableInfo also stores its result in m_TableInfo. The assignment here repeats that
			// store.
			if (null == pTableInfo)	//if info is not cached, pull info from COM
				m_TableInfo = this.SetTableInfo ();
			else //if TableInfo object is being passed, reinitialize it with current COM information
			{
				//initialize m_TableInfo with the passed TableInfo object
				m_TableInfo = pTableInfo;
				//We update the cached TableInfo with the latest from the COM, since they could 
				// be different because of table properties being changed outside 
				// of the Permanent Layer (OD) transaction.
				m_TableInfo.ReinitializeFromTable (this);
			}

			if (null == pSessionInfo)	//if info is not cached, pull info from COM
				m_SessionInfo = this.SetSessionInfo ();
			else
			{
				m_SessionInfo = pSessionInfo;
				// The session metadata is taken from m_TableInfo, which has just been set or
				// refreshed above. The TableInfo branch must therefore stay ahead of this one.
				pSessionInfo.ReInitializeFrom(m_TableInfo.m_tmd.GetSessionMetadata());
			}
			
			// SessionInfo must be bound back to this table before any event subscription below can
			// reach it.
			m_SessionInfo.SetTable (this);

			//Set the ITable
			if (m_TableInfo.TableType == TableType.Extensible)
			{
				try
				{
					// The provider table is pulled from the session metadata. A missing link in
					// the chain surfaces as NullReferenceException, which is swallowed, leaving
					// m_ITable null and no data source events hooked.
					m_ITable = m_SessionInfo.SessionMetadata.ITablePtr as TeltaTro.Data.Provider.ITable;
					if (m_ITable != null && m_ITable.DataSource != null)
					{
						// Hook up to the data source close requested event
						m_ITable.DataSource.DataSourceCloseRequestedEvent += new System.ComponentModel.CancelEventHandler(OnDataSourceCloseRequested);
						// Hook up to the data source closing event so that the table closes with its data source.
						m_ITable.DataSource.DataSourceClosingEvent += new ClosingEventHandler(OnDataSourceClosingEvent);
					}
				}
				catch(NullReferenceException)
				{
				}
			}

			// Hook up listener so we can be notified if underlying
			// data in a given data source changes.
			m_Table.OnTableCloseRequest += new TeltaTro.DataAccessWrapper.mMITable.TableCloseRequestEventHandler(OnTableCloseRequest);
			// The engine event handlers are attached only after TableInfo and SessionInfo exist,
			// because the handlers read TableInfo and Catalog.
			m_Table.OnTableIsClosing	+= new TeltaTro.DataAccessWrapper.mMITable.TableIsClosingEventHandler(OnTableIsClosing);
			m_Table.OnTableClosed += new TeltaTro.DataAccessWrapper.mMITable.TableClosedEventHandler(OnTableClosed);
			m_Table.OnTablePacked	+= new TeltaTro.DataAccessWrapper.mMITable.TablePackedEventHandler(OnTablePacked);
			m_Table.OnRowInserted	+= new TeltaTro.DataAccessWrapper.mMITable.RowInsertedEventHandler(OnRowInserted);
			m_Table.OnRowUpdated	+= new TeltaTro.DataAccessWrapper.mMITable.RowUpdatedEventHandler(OnRowUpdated);
			m_Table.OnRowDeleted	+= new TeltaTro.DataAccessWrapper.mMITable.RowDeletedEventHandler(OnRowDeleted);
			m_Table.OnRequestForInterestInGeographicUpdates	+= new TeltaTro.DataAccessWrapper.mMITable.RequestForInterestInGeographicUpdatesEventHandler(OnRequestForInterestInGeographicUpdates);
		}


		/// <summary>
		/// This function reacts to events from the datasource to indicate it is closing.
		/// </summary>
		private void OnDataSourceClosingEvent( object sender, EventArgs e)
		{
			// The sender check ignores events from any data source other than the one this table's
			// provider table uses.
			if(m_ITable != null && m_ITable.DataSource != null && sender == m_ITable.DataSource)// Test to make sure we are hooked up to the correct datasource
			{
				// Close only acts when HoldReference is set. Otherwise the data source closing has
				// no effect on this table here.
				Close();
			}
		}

		/// <summary>
		/// This function reacts to events from the datasource to indicate a close has been requested.
		/// </summary>
		private void OnDataSourceCloseRequested( object sender, CancelEventArgs e)
		{
			// The same close request event used for engine requests is raised here. A subscriber
			// veto is passed back to the data source through e.Cancel.
			if(m_ITable != null && m_ITable.DataSource != null && sender == m_ITable.DataSource)// Test to make sure we are hooked up to the correct datasource
			{
				TableCloseRequestEventArgs tableCloseRequestEventArgs = new TableCloseRequestEventArgs();
				if( TableCloseRequestEvent != null )
				{
					// Protect against call backs generating errors.
					try
					{
				    	// Exceptions from subscribers are swallowed, so a failing handler neither
				    	// blocks nor forces the close. LetClose keeps whatever value it had when
				    	// the handler threw.
				    	TableCloseRequestEvent( this, tableCloseRequestEventArgs );
					}
					catch
					{}
				}
				// Pass information back through the close request event.
				e.Cancel = !tableCloseRequestEventArgs.LetClose;			
			}
		}

		internal bool HoldReference
		{
			get
			{
				return m_bShouldICloseTheTable;
			}
			set
			{
				m_bShouldICloseTheTable = value;
			}
		}

		#region Events
		/// <summary>
		/// Raised when a row has been inserted into the table.
		/// </summary>
		public event RowInsertedEventHandler RowInsertedEvent;
		/// <summary>
		/// Raised when a row of the table has been updated.
		/// </summary>
		public event RowUpdatedEventHandler RowUpdatedEvent;
		/// <summary>
		/// Raised when a row has been deleted from the table.
		/// </summary>
		public event RowDeletedEventHandler RowDeletedEvent;

		/// <summary>
		/// Subscription to TableCloseRequestEventHandler indicates that 
		/// this table is being considered for close.
		/// Setting LetClose to false will keep the table open.
		/// </summary>
		public event TableCloseRequestEventHandler TableCloseRequestEvent = null;

		/// <summary>
		/// Raised when the table is in the process of closing.
		/// </summary>
		public event TableIsClosingEventHandler TableIsClosingEvent = null;

		/// <summary>
		/// Indicates that the table is closed and no longer accessible.
		/// </summary>
		public event TableClosedEventHandler TableClosedEvent = null;

		/// <summary>
		/// Raised when the table has been packed.  The event arguments tell whether the keys in the table were changed by the pack.
		/// </summary>
		public event TablePackedEventHandler TablePackedEvent = null;
		#endregion Events

		/// <summary>
		/// Called by the engine when the underlying table is about to be closed; decides whether the close is allowed.
		/// </summary>
		/// <returns>A boolean value that indicates if the table will be closed.</returns>
		private bool OnTableCloseRequest()
		{
			// LetClose begins at the default of the args type. It is cleared here only when this
			// instance holds the table, did not start the close itself, and the table is not a
			// result set.
			TableCloseRequestEventArgs tableCloseRequestEventArgs = new TableCloseRequestEventArgs();
			// Should the table be allowed to close itself? 
			if (!m_bImClosingTheTable && HoldReference == true && TableInfo.TableType != TableType.ResultSet)
				tableCloseRequestEventArgs.LetClose = false;
			// Inform subscribers that a close was requested.
			if( TableCloseRequestEvent != null )
			{
				// Protect against call backs generating errors.
				try
				{
					// Subscribers see the veto already decided above and may change LetClose
					// either way. Their answer is the one returned to the engine.
					TableCloseRequestEvent( this, tableCloseRequestEventArgs );
				}
				catch
				{}
			}
			// If this instance started the close and a subscriber then vetoed it, the hold is
			// restored. CloseInternal cleared HoldReference beforehand, so without this the table
			// would no longer refuse close requests it did not start.
			if (!tableCloseRequestEventArgs.LetClose && m_bImClosingTheTable)
				HoldReference = true;
			// The engine closes the underlying table only when this returns true.
			return tableCloseRequestEventArgs.LetClose;
		}


		/// <summary>
		/// Called by the engine when the underlying table is closing.
		/// </summary>
		private void OnTableIsClosing ()
		{
			if (this.TableIsClosingEvent != null)
			{
				try
				{
					this.TableIsClosingEvent (this, new TableIsClosingEventArgs(this));
				}
				catch{}
			}

			// Catalog is told before the data source handlers are removed, while this table is
			// still fully wired.
			Catalog.OnTableIsClosing(this);
						
			try
			{
				if (m_ITable != null && m_ITable.DataSource != null)
				{
					// Removing a delegate built from the same target and method detaches the one
					// added in the constructor. Delegate equality is by target and method.
					m_ITable.DataSource.DataSourceCloseRequestedEvent -= new System.ComponentModel.CancelEventHandler(OnDataSourceCloseRequested);
					m_ITable.DataSource.DataSourceClosingEvent -= new ClosingEventHandler(OnDataSourceClosingEvent);
				}
			}
			catch{}
		}
		
		
		/// <summary>
		/// Called by the engine when the underlying table has been closed.
		/// </summary>
		private void OnTableClosed ()
		{
			if (this.TableClosedEvent != null)
			{
				try
				{
					this.TableClosedEvent (this, new TableClosedEventArgs());
				}
				catch{}
			}

			// Catalog throws when m_Catalog is null, so this guard only returns when it does not
			// throw. RemoveClosedTable and DisposeInternal run only with a catalog present.
			if (Catalog == null) return;

			// The catalog drops this instance before its info objects are disposed, so lookups
			// through the catalog no longer return a half-disposed table.
			Catalog.RemoveClosedTable(this);
			// After this, m_Table and TableInfo are null. IsOpen returns false, Alias returns
			// null, and ValidateTable throws.
			DisposeInternal();
		}


		/// <summary>
		/// Called by the engine when the underlying table has been packed.
		/// </summary>
		private void	OnTablePacked(bool bKeysChanged)
		{
			if (this.TablePackedEvent != null)
			{
				try
				{
					this.TablePackedEvent (this, new TablePackedEventArgs(bKeysChanged));
				}
				catch{}
			}
		}
		/// <summary>
		/// Called by the engine to find out whether row change notifications are of interest.
		/// </summary>
		/// <returns>True if any row event has subscribers.</returns>
		private bool OnRequestForInterestInGeographicUpdates()
		{
			// The engine asks this to decide whether to deliver row change callbacks. With no
			// subscribers to any of the three row events, it answers false.
			if (null != RowInsertedEvent || null != RowUpdatedEvent || null != RowDeletedEvent)
				return true;
			return false;
		}

		// Table events
		private void OnFeatureInserted(mMIDataKey pMIDataKey, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys)
		{
			// A key is only stored here. The caller reads and clears it right after the insert
			// returns.
			m_NewFeatureKey = new Key(pMIDataKey);
		}


		private void OnRowInserted(mMIDataKey pMIDataKey, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys)
		{   
			if( RowInsertedEvent != null )
			{
				// Protect against call backs generating errors.
				try
				{
					// The args are built inside the try, so a failure while wrapping the engine
					// objects is swallowed along with subscriber errors.
					RowInsertedTableEventArgs rowInsertedEventArgs = new RowInsertedTableEventArgs(InternalTable, pMIDataKey, pNewObj, pNewObjCSys);
						RowInsertedEvent(this, rowInsertedEventArgs);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Table OnRowUpdated Event.
		/// </summary>
		/// <param name="pMIDataKey">Key of the updated row</param>
		/// <param name="ords">List of ints (ints for ord numbers)</param>
		/// <param name="pNewObj">(optional) new geometry of the row</param>
		/// <param name="pNewObjCSys">(optional) CoordSys of the new geometry</param>
		/// <param name="pOldObj">(optional) previous geometry of the row</param>
		private void OnRowUpdated(mMIDataKey pMIDataKey, System.Collections.ArrayList ords, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj)
		{
			if( RowUpdatedEvent != null )
			{
				// Protect against call backs generating errors.
				try
				{
					// ords carries the ordinals of the changed columns. The old and new geometries
					// may be null when the update did not touch geometry.
					RowUpdatedTableEventArgs rowUpdatedEventArgs = new RowUpdatedTableEventArgs(InternalTable, pMIDataKey, ords, pNewObj, pNewObjCSys, pOldObj);
						RowUpdatedEvent(this, rowUpdatedEventArgs);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Table OnRowDeleted Event
		/// </summary>
		/// <param name="pMIDataKey">Key of the deleted row</param>
		/// <param name="pOldObj">previous geometry of the row</param>
		private void OnRowDeleted(mMIDataKey pMIDataKey, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj)
		{
			if( RowDeletedEvent != null )
			{
				// Protect against call backs generating errors.
				try
				{
					RowDeletedTableEventArgs rowDeletedTableEventArgs = new RowDeletedTableEventArgs(InternalTable, pMIDataKey, pOldObj);
						RowDeletedEvent(this, rowDeletedTableEventArgs);
				}
				catch
				{}
			}
		}


		/// <summary>
		/// True if the table is open.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				// Catalog throws InvalidOperationException when m_Catalog is null, so this
				// property throws rather than returning false for an instance with no catalog.
				if (Catalog != null)
					return m_Table != null;
				return false;
			}
		}

		/// <summary>
		/// Close the Table.
		/// </summary>
		public void Close ()
		{
			validateCatalog();
			CloseInternal();
		}

		
		/// <summary>
		/// Close the underlying table if this instance holds a reference on it.
		/// </summary>
		internal void CloseInternal ()
		{
			// Nothing happens unless this instance holds a reference and still has an engine
			// table. Close on an unheld table is therefore a no-op, not an error.
			if (HoldReference && m_Table != null)
			{
				// The flag lets OnTableCloseRequest, which the engine calls back during
				// m_Table.Close, tell that this instance started the close and should not veto it.
				m_bImClosingTheTable = true;
				// HoldReference is cleared before the close call. Otherwise OnTableCloseRequest
				// would see a held reference, and since m_bImClosingTheTable is set it would let
				// the close through but re-arm the hold if a subscriber vetoed it.
				HoldReference = false; //In cases where we are disposing a Table object, we explicitly initiate the close of the table 
										// in the following code. So, in these cases we have to reset the hold reference.

				if (m_Table.Close () == false)
				{
					// The flag is reset before the throw below, so a failed close does not leave
					// the instance looking as if it were still closing.
					m_bImClosingTheTable = false;
					if (Engine.CoreEngineException.HaveErrors())
						throw new TableException(new TeltaTro.Engine.CoreEngineException().Message);
				}
				// The flag is reset on success too. After a successful close the engine's closing
				// and closed callbacks have already run.
				m_bImClosingTheTable = false;
			}

		}
		
		/// <summary>
		/// Helper function to free all data members for this Table object.
		/// </summary>
		internal void DisposeInternal ()
		{
			if (m_SessionInfo != null)
			{
				m_SessionInfo.Dispose ();
				m_SessionInfo = null;
			}
			if (m_TableInfo != null)
			{
				m_TableInfo.Dispose ();
				m_TableInfo = null;
			}
			if (m_Table != null)
				m_Table = null;
		}

		/// <summary>
		/// Gets the alias of the table.
		/// </summary>
		public string Alias
		{
			get
			{
				// Alias is null once DisposeInternal has cleared TableInfo. ValidateTable relies
				// on that to detect a closed table.
				if(TableInfo == null)
					return null;
				return TableInfo.Alias;
			}
		}

		/// <summary>
		/// Gets a forward only MIDataReader over all rows and all columns of the table.
		/// </summary>
		/// <returns>A MIDataReader instance over the table.</returns>
		public MIDataReader ExecuteReader ()
		{
			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			// The alias is double-quoted so aliases with spaces or other special characters parse
			// as one identifier. For example, My Table becomes Select * From "My Table".
			cmd.CommandText = "Select * From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cn.Open ();
			// CloseConnection ties the connection's lifetime to the returned reader. Closing the
			// reader closes the connection opened here.
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}


		/// <summary>
		/// Same as ExecuteReader, but allows transient geometries to be used.
		/// </summary>
		/// <param name="useTransientGeometries">A boolean value that is used to signal that transient geometry is to be used instead of the default</param>
		/// <returns>A forward only data reader over the table.</returns>
		public MIDataReader ExecuteReader (bool useTransientGeometries)
		{
			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			cmd.CommandText = "Select * From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cmd.UseTransients = useTransientGeometries;
			cn.Open ();
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Same as ExecuteReader except that only the columns in the projection list are returned.
		/// </summary>
		/// <param name="projectionList">A column projection list based on the Data.Column.Alias property.  For example, "*, MI_Key" is a projection that requests all columns
		/// and also the key value for each row.</param>
		/// <returns>A forward only data reader over the table.</returns>
		public MIDataReader ExecuteReader (string projectionList)
		{
			// An empty projection list is rejected the same way as null. It would otherwise
			// produce "Select  From".
			if(projectionList == null || projectionList.Length == 0)
				throw new ArgumentNullException("projectionList");

			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			// The projection list is inserted as raw text. Each alias in it must already be valid
			// in the query syntax.
			cmd.CommandText = "Select " + projectionList + " From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cn.Open ();
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Same as ExecuteReader with a projection list, but allows transient geometries to be used.
		/// </summary>
		/// <param name="projectionList">A column projection list based on the Data.Column.Alias property.</param>
		/// <param name="useTransientGeometries">A boolean value that is used to signal that transient geometry is to be used instead of the default</param>
		/// <returns>A forward only data reader over the table.</returns>
		public MIDataReader ExecuteReader (string projectionList, bool useTransientGeometries)
		{
			if(projectionList == null || projectionList.Length == 0)
				throw new ArgumentNullException("projectionList");

			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			cmd.CommandText = "Select " + projectionList + " From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cmd.UseTransients = useTransientGeometries;
			cn.Open ();
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Same as ExecuteReader except that a projection list and a where clause are applied.
		/// </summary>
		/// <param name="projectionList">A column projection list based on the Data.Column.Alias property.  For example, "*, MI_Key" is a projection that requests all columns
		/// and also the key value for each row.</param>
		/// <param name="predicate">A where clause such as "name = 'USA' or name = 'Canada'".</param>
		/// <returns>A forward only data reader over the table.</returns>
		public MIDataReader ExecuteReader (string projectionList, string predicate)
		{
			if(projectionList == null || projectionList.Length == 0)
				throw new ArgumentNullException("projectionList");
			if(predicate == null || predicate.Length == 0)
				throw new ArgumentNullException("predicate");

			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			// The predicate is appended as raw text after Where. For example, "name = 'USA'" gives
			// Select * From "T" Where name = 'USA' when the projection is "*" and the alias is T.
			cmd.CommandText = "Select " + projectionList + " From \"" + this.Alias + "\" Where " + predicate;
			cmd.CommandType = CommandType.Text;
			cn.Open ();
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}


		/// <summary>
		/// Same as ExecuteReader with a projection list and a where clause, but allows transient geometries to be used.
		/// </summary>
		/// <param name="projectionList">A column projection list based on the Data.Column.Alias property.  For example, "*, MI_Key" is a projection that requests all columns
		/// and also the key value for each row.</param>
		/// <param name="predicate">A where clause such as "name = 'USA' or name = 'Canada'".</param>
		/// <param name="useTransientGeometries">A boolean value that is used to signal that transient geometry is to be used instead of the default</param>
		/// <returns>A forward only data reader over the table.</returns>
		public MIDataReader ExecuteReader (string projectionList, string predicate, bool useTransientGeometries)
		{
			if(projectionList == null || projectionList.Length == 0)
				throw new ArgumentNullException("projectionList");
			if(predicate == null || predicate.Length == 0)
				throw new ArgumentNullException("predicate");

			validateCatalog();
			ValidateTable();
			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			cmd.CommandText = "Select " + projectionList + " From \"" + this.Alias + "\" Where " + predicate;
			cmd.CommandType = CommandType.Text;
			cmd.UseTransients = useTransientGeometries;
			cn.Open ();
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}


		/// <summary>
		/// Gets a scrollable reader over all rows and columns of the table.
		/// </summary>
		/// <returns>A MIScrollableReader instance over the table.</returns>
		public MIScrollableReader ExecuteScrollableReader ()
		{
			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			cmd.CommandText = "Select * From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cn.Open ();
			return cmd.ExecuteScrollableReader(CommandBehavior.CloseConnection);
		}


		/// <summary>
		/// Same as ExecuteScrollableReader, but allows transient geometries to be used.
		/// </summary>
		/// <param name="useTransientGeometries">A boolean value that is used to signal that transient geometry is to be used instead of the default.</param>
		/// <returns>A MIScrollableReader instance over the table.</returns>
		public MIScrollableReader ExecuteScrollableReader (bool useTransientGeometries)
		{
			validateCatalog();
			ValidateTable();

			MIConnection cn = new MIConnection ();
			GalveTec cmd = cn.CreateCommand();
			cmd.CommandText = "Select * From \"" + this.Alias + "\"";
			cmd.CommandType = CommandType.Text;
			cmd.UseTransients = useTransientGeometries;
			cn.Open ();
			return cmd.ExecuteScrollableReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Gets a TableInfo object describing the table.
		/// </summary>
		public TableInfo TableInfo
		{
			get
			{
				return m_TableInfo;
			}
		}
		

		/// <summary>
		/// Gets the session related information for the table.
		/// </summary>
		public TableSessionInfo SessionInfo
		{
			get
			{
				return m_SessionInfo;
			}
		}


		/// <summary>
		/// The Catalog through which this Table was opened.
		/// </summary>
		public Catalog Catalog 
		{
			get 
			{
				this.validateCatalog();
				return m_Catalog; 
			}
		}

		/// <summary>
		/// Refresh the table.
		/// Can throw InvalidOperationException if the table is closed.
		/// </summary>
		public void Refresh ()
		{
			validateCatalog();
			ValidateTable();

			m_Table.Refresh ();
			if (Engine.CoreEngineException.HaveErrors())
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.TableRefresh")));
		}

		/// <summary>
		/// True if the table has data that can be displayed in a map.
		/// </summary>
		public bool IsMappable
		{
			get
			{
				validateCatalog();
				ValidateTable();
				return m_Table.IsMappable();
			}
		}
		#region Pack methods
		/// <summary>
		/// Gets or sets the set of custom properties for this table.
		/// </summary>
		public TeltaTro.Engine.CustomProperties CustomProperties
		{
			get
			{
				// The collection is created on first read, so the getter never returns null. The
				// setter refuses null to keep that true.
				if(m_CustomProperties == null)
					m_CustomProperties = new TeltaTro.Engine.CustomProperties();
				return m_CustomProperties;
			}
			
			set
			{
				if(value == null)
					throw new ArgumentNullException("CustomProperties");
				m_CustomProperties = value;
			}
		}

		/// <summary>
		/// Determine whether the table supports the specified type of pack.
		/// </summary>
		/// <param name="packType">The kind of pack</param>
		/// <returns>Boolean</returns>
		public bool SupportsPack (PackType packType)
		{
			validateCatalog();
			ValidateTable();
			return m_Table.SupportsPack((TeltaTro.DataAccessWrapper.mETablePackType)packType);
		}

		/// <summary>
		/// Packs the table.
		/// </summary>
		/// <param name="packType">The kind of pack operation required for the operation.</param>
		public void Pack (PackType packType)
		{
			validateCatalog();
			ValidateTable();

			if (m_Table.Pack((TeltaTro.DataAccessWrapper.mETablePackType)packType) == false)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.TablePack")));
		}
		#endregion
		#region BeginAccess/EndAccess


		/// <summary>
		/// Determines whether the table supports BeginAccess with the given mode.
		/// </summary>
		/// <param name="mode">The access mode.</param>
		/// <returns>Boolean</returns>
		public bool SupportsBeginAccess (TableAccessMode mode)
		{
			validateCatalog();
			ValidateTable();

			// A false result is only an error when the engine recorded one. Otherwise it simply
			// means the mode is unsupported.
			if (m_Table.SupportsBeginAccess((TeltaTro.DataAccessWrapper.mBeginAccessType)mode) == false)
			{
				if (Engine.CoreEngineException.HaveErrors())
					throw new System.ArgumentException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.SupportsBeginAccess")));
				else
					return false;
			}
			return true;
		}


		/// <summary>
		/// Begins access to the table in the given mode.
		/// </summary>
		/// <param name="mode">The access mode.</param>
		public void BeginAccess (TableAccessMode mode)
		{
			validateCatalog();
			ValidateTable();

			if (m_Table.BeginAccess((TeltaTro.DataAccessWrapper.mBeginAccessType)mode) == false)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.BeginAccess")));
		}


		/// <summary>
		/// Ends access to the table started with BeginAccess.
		/// </summary>
		public void EndAccess ()
		{
			validateCatalog();
			ValidateTable();

			if (m_Table.EndAccess() == false)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.EndAccess")));
		}


		/// <summary>
		/// Gets the current access mode of the table.
		/// </summary>
		public TableAccessMode CurrentAccessMode
		{
			get 
			{
				validateCatalog();
				ValidateTable();
				return (TeltaTro.Data.TableAccessMode)m_Table.CurrentAccessType();
			}
		}
		#endregion
		#region Key obtainment
		/// <summary>
		/// These key list helpers return false, -1 or null instead of throwing when the engine
		/// table has gone. Callers must check the result.
		/// </summary>
		internal bool AddMembers (List<string> mKeyAliases)
		{
			if (mKeyAliases == null)
				throw new ArgumentNullException("mKeyAliases");

			if (InternalTable == null)
				return false;

			return InternalTable.AddMembers(mKeyAliases);
		}
		
		internal bool AddMember (string strKey)
		{
			if (strKey == null)
				throw new ArgumentNullException("strKey");

			if (InternalTable == null)
				return false;

			return InternalTable.AddMember(strKey);
		}
		
		internal bool RemoveMember (string strKey)
		{
			if (strKey == null)
				throw new ArgumentNullException("strKey");
			
			if (InternalTable == null)
				return false;

			return InternalTable.RemoveMember(strKey);
		}
		
		internal bool Clear ()
		{
			if (InternalTable == null)
				return false;

			return InternalTable.Clear();
		}
		
		internal bool IsMember (string strKey)
		{
			if (strKey == null)
				throw new ArgumentNullException("strKey");
			
			if (InternalTable == null)
				return false;
			
			return InternalTable.IsMember(strKey);
		}
		
		internal Table BaseTable ()
		{
			if (InternalTable == null)
				return null;

			mMITable tbl = InternalTable.BaseTable ();

			if (tbl == null)
				return null;
			// The engine base table is mapped back to the Table instance the catalog holds for it.
			return Catalog.GetTable(tbl);
		}
		
		internal ArrayList BaseTableNames ()
		{
			if (InternalTable == null)
				return null;

			return InternalTable.BaseTableNames ();
		}
		
		internal int KeyListCount ()
		{
			if (InternalTable == null)
				return -1;
			return InternalTable.KeyListCount();
		}

		/// <summary>
		/// This function creates an instance of the Data.Key class.
		/// </summary>
		/// <param name="serializedKey">The string representation of the key.</param>
		/// <returns>Data.Key.</returns>
		public Key CreateKey (string serializedKey)
		{
			validateCatalog();
			ValidateTable();

			return new Key (serializedKey);
		}
		
		/// <summary>
		/// This function creates an instance of the Data.Key class.
		/// </summary>
		/// <returns>Data.Key.</returns>
		public Key CreateKey ()
		{
			// A null serialized key creates an empty Key.
			return CreateKey (null);
		}
		#endregion

		/// <summary>
		/// Reads the metadata of the underlying table and creates the TableInfo from it.
		/// </summary>
		internal TableInfo SetTableInfo ()
		{
			if (m_Table == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ClosedTable"));
			// TableInfo and SessionInfo may each be built only once per instance. A second call
			// throws.
			if (m_TableInfo != null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.SetOnce"));

			TeltaTro.MetadataWrapper.mMetadata tableXml = InternalTable.GetMetadata();
			mMITableMetadata tmd = new mMITableMetadata(tableXml);
			// The metadata wrapper is released right after it has been parsed into tmd.
			tableXml.Dispose();

			// tmd comes from new, so this test never succeeds.
			if(tmd == null)
				throw new System.OutOfMemoryException();

			m_TableInfo = CreateFromMITableMetadata(tmd, this);
			return m_TableInfo;
		}


		/// <summary>
		/// Reads the session metadata of the underlying table and creates the TableSessionInfo from it.
		/// </summary>
		internal TableSessionInfo SetSessionInfo ()
		{
			if (m_Table == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ClosedTable"));
			if (m_SessionInfo != null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.SetOnce"));
			// Session info needs TableInfo to exist first, so it is built here when missing.
			if (m_TableInfo == null)
				SetTableInfo ();

			mMITableSessionMetadata pTable = m_Table.GetSessionMetadata();

			if (pTable == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableSessionInfo"));

			m_SessionInfo = new TableSessionInfo (pTable);
			return m_SessionInfo;
		}

		/// <summary>
		/// Creates the TableInfo subclass matching the data source of the table.
		/// </summary>
		/// <param name="tmd">The table metadata.</param>
		/// <param name="table">The Data.Table to which the metadata corresponds.</param>
		/// <returns>Data.TableInfo object</returns>
		internal static TableInfo CreateFromMITableMetadata (mMITableMetadata tmd, Table table)
		{
			string tableName = tmd.GetTableName();
			string dsName = tmd.GetDatasourceName();

			TableInfo outVal = null;

			// Seamless and drilldown properties take precedence over the data source name. The
			// name comparisons are case-insensitive and compare only dsName.Length characters, so
			// dsName matches when it is a prefix of a candidate. That makes the order matter:
			// "Native" is matched before "NativeX" is tested, and "NativeX" does not match
			// "Native" because it is longer.
			if (tmd.HasSeamlessProperty())
				outVal = new TableInfoSeamless(tmd, table);
			else if (tmd.HasDrilldownProperty())
				outVal = new TableInfoDrilldown(tmd, table);
			else if (string.Compare (dsName, 0, "Grid", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoGrid (tmd, table);
			else if (string.Compare (dsName, 0, "Raster", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				if (tmd.IsGrid ()) // Do an extra check because a Grid may have been registered with an Image datasource
					outVal = new TableInfoGrid(tmd, table);
				else
					outVal = new TableInfoRaster (tmd, table);
			else if (string.Compare (dsName, 0, "TileServer", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)// TileServer subtype
				outVal = new TableInfoTileServer(tmd, table);
			else if (string.Compare (dsName, 0, "Wms", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoWms (tmd, table);
			else if (string.Compare (dsName, 0, "View", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoView (tmd, table);
			else if (string.Compare (dsName, 0, "RESULTSET", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoResultSet (tmd, table);
			else if (string.Compare (dsName, 0, "Native", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoNative (tmd, table);
			else if (string.Compare (dsName, 0, "NativeX", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoNativeX (tmd, table);
			else if (string.Compare(dsName, 0, "GPKG", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoGeopackage(tmd, table);
			else if (string.Compare (dsName, 0, "DBF", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfodBase (tmd, table);
			else if (string.Compare (dsName, 0, "ASCII", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoAscii (tmd, table);
			else if (string.Compare (dsName, 0, "Shapefile", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoShapefile (tmd, table);
			else if (string.Compare (dsName, 0, "ACCESS", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoMSAccess (tmd, table); 
			else if (string.Compare (dsName, 0, "RDB", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoServer (tmd, table);
			else if (string.Compare (dsName, 0, "MemTable", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoMemTable(tmd, table);
			else if (string.Compare (dsName, 0, "ADONET", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0)
				outVal = new TableInfoAdoNet(tmd, table);
			else if (string.Compare (dsName, 0, "XDP", 0, dsName.Length, true, CultureInfo.InvariantCulture) == 0) 
				outVal = new TableMetadata(tmd, table);
			else
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedTableType",dsName));
			return outVal;
		}

		/// <summary>
		/// Verifies an expression against the table and returns its data type.
		/// </summary>
		/// <param name="expression">Syntax of the expression to be evaluated.</param>
		/// <returns>Equivalent MIDbType.</returns>
		public MIDbType VerifyTableExpression (string expression)
		{
			return VerifyTableExpression(expression, null);
		}
		
		public MIDbType VerifyTableExpression (string expression, MIParameterCollection parameters)
		{
			if (expression == null)
				throw new ArgumentNullException("expression");
			// An empty expression is reported with the same exception type as null.
			if (expression.Length == 0)
				throw new ArgumentNullException("expression");

			if (InternalTable == null)
				throw new TableException (Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.TableDisposed")));

			mMIParameterCollection mMIParameters = null;
			if (null != parameters)
			{
				mMIParameters = new mMIParameterCollection();
				// Each parameter is copied into an engine collection together with its object
				// handler. That collection is disposed right after the verify call.
				foreach (MIParameter parameter in parameters)
					mMIParameters.Add(parameter, parameter.ObjectHandler);
			}

			ALLTYPE_TYPE allTypeType = InternalTable.VerifyTableExpression (expression,
				mMIParameters);

			// The engine parameter collection is disposed before the error check, so it is
			// released even when the next line throws.
			if (mMIParameters != null)
				mMIParameters.Dispose();

			if (Engine.CoreEngineException.HaveErrors())
				throw new MIException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.Prepare", expression)));

			return Column.AllTypeTypeToMIDbType(allTypeType);
		}

		#region AddColumns methods
		/// <overloads>Add columns to a table.</overloads>
		/// <summary>
		/// Adds columns to a table with BindType.Dynamic.
		/// </summary>
		/// <param name="columns">A <see cref="Columns"/> collection containing the columns to add.</param>
		/// <returns>true if success.</returns>
		public bool AddColumns (Columns columns)
		{
			return AddColumns(columns, BindType.Dynamic, null, null, Operator.Equal, null, null, null, Operator.Equal, null);
		}

		/// <summary>
		/// Adds columns to a table with the given BindType.
		/// </summary>
		/// <param name="columns">A <see cref="Columns"/> collection containing the columns to add.</param>
		/// <param name="bindType">The <see cref="BindType"/> of the added columns.</param>
		/// <returns>true if successful.</returns>
		public bool AddColumns (Columns columns, BindType bindType)
		{
			return AddColumns(columns, bindType, null, null, Operator.Equal, null, null, null, Operator.Equal, null);
		}

		/// <summary>
		/// Adds columns to a table with BindType.Static.
		/// </summary>
		/// <param name="columns">A <see cref="Columns"/> collection containing the columns to add. If it is null,
		/// the columns of the source table are added.</param>
		/// <param name="source">The <see cref="Table"/> providing the data for the added columns.</param>
		/// <param name="sourceMatchColumn">The column in the source table to match to the column in the table.</param>
		/// <param name="sourceTableJoinOperator">The <see cref="Operator"/> used to match sourceMatchColumn to tableMatchColumn.</param>
		/// <param name="tableMatchColumn">Column in the table to match to the column in the source table.</param>
		/// <returns>true if success.</returns>
		public bool AddColumns (Columns columns, Table source, string sourceMatchColumn, Operator sourceTableJoinOperator, string tableMatchColumn)
		{
			return AddColumns(columns, BindType.Static, source, sourceMatchColumn, sourceTableJoinOperator, tableMatchColumn, null, null, Operator.Equal, null);
		}

		/// <summary>
		/// Adds columns to a table with the given BindType.
		/// </summary>
		/// <param name="columns">A <see cref="Columns"/> collection containing the columns to add. If it is null,
		/// the columns of the source table are added.</param>
		/// <param name="source">The <see cref="Table"/> providing the data for the added columns.</param>
		/// <param name="sourceMatchColumn">The column in the source table to match to the column in the table.</param>
		/// <param name="sourceTableJoinOperator">The <see cref="Operator"/> used to match sourceMatchColumn to tableMatchColumn.</param>
		/// <param name="tableMatchColumn">Column in the table to match to the column in the source table.</param>
		/// <param name="bindType">The <see cref="BindType"/> of the added columns.</param>
		/// <returns>true if success.</returns>
		public bool AddColumns (Columns columns, BindType bindType, Table source, string sourceMatchColumn, Operator sourceTableJoinOperator, string tableMatchColumn)
		{
			return AddColumns(columns, bindType, source, sourceMatchColumn, sourceTableJoinOperator, tableMatchColumn, null, null, Operator.Equal, null);
		}

		/// <summary>
		/// Adds columns to a table.
		/// </summary>
		/// <param name="columns">A <see cref="Columns"/> collection containing the columns to add. If it is null,
		/// the columns of the source table are added.</param>
		/// <param name="source">The <see cref="Table"/> providing the data for the added columns.</param>
		/// <param name="sourceMatchColumn">The column in the source table to match to the column in the table.</param>
		/// <param name="sourceTableJoinOperator">The <see cref="Operator"/> used to match sourceMatchColumn to tableMatchColumn.</param>
		/// <param name="tableMatchColumn">Column in the table to match to the column in the source table.</param>
		/// <param name="refineTable">The <see cref="Table"/> used to refine the join.</param>
		/// <param name="sourceRefineColumn">Column in the source table to match to the column in the refine table.</param>
		/// <param name="sourceRefineJoinOperator"><see cref="Operator"/> used to match sourceRefineColumn to refineMatchColumn.</param>
		/// <param name="refineMatchColumn">Column in the refine table to match to sourceRefineColumn.</param>
		/// <param name="bindType"><see cref="BindType"/> the binding type to be associated with the added columns.</param>
		/// <returns>true if success.</returns>
		public bool AddColumns (Columns columns, BindType bindType, Table source, string sourceMatchColumn, Operator sourceTableJoinOperator, string tableMatchColumn,
			Table refineTable, string sourceRefineColumn, Operator sourceRefineJoinOperator, string refineMatchColumn)
		{
			validateCatalog();
			ValidateTable();

			if (source != null && source.InternalTable == null)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.AddColumnsSourceTable")));
			if (refineTable != null && refineTable.InternalTable == null)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.AddColumnsRefineTable")));
			if (columns == null && source == null)
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.AddAllColumnsNullSourceTable")));
			// Dynamic and DynamicCopy binding are refused for server, view, seamless, ADO.NET,
			// result set and drilldown tables. Static binding is allowed for all of them.
			if (bindType == BindType.DynamicCopy || bindType == BindType.Dynamic)
			{
				if (m_TableInfo.TableType == TableType.Server ||
					m_TableInfo.TableType == TableType.View   ||
					m_TableInfo.TableType == TableType.Seamless ||
					m_TableInfo.TableType == TableType.AdoNet || 
					m_TableInfo.TableType == TableType.ResultSet || 
					m_TableInfo.TableType == TableType.Drilldown)
					throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.AddColumnsSourceTable")));
			}

			// With no columns given, every source column is copied except keys and CoordSys. When
			// this table already has a geometry column, the source's geometry, style, raster, grid
			// and WMS columns are skipped too, so the table never gets a second spatial column.
			if (columns == null)
			{
				bool bGeomColExists = false;
				foreach (Column col in this.TableInfo.Columns)
				{
					if (col.DataType == MIDbType.FeatureGeometry)
					{
						bGeomColExists = true;
						break;
					}
				}

				columns = new Columns();
				foreach(Column col in source.TableInfo.Columns)
				{
					// Skip Key columns, CoordSys, etc.
					if (col.DataType == MIDbType.Key || col.DataType == MIDbType.CoordSys)
					{ }
					else
						// Skip spatial columns if you already have one
						if (bGeomColExists && col.DataType == MIDbType.FeatureGeometry)
						{ }
						else if (bGeomColExists && col.DataType == MIDbType.Style)
						{ }
						else if (bGeomColExists && col.DataType == MIDbType.Raster)
						{ }
						else if (bGeomColExists && col.DataType == MIDbType.Grid)
						{ }
						else if (bGeomColExists && col.DataType == MIDbType.Wms)
						{ }
						else // if those weren't detected already, then clone is legal.
						{
							Column clonedColumn = col.Clone();
							// Each clone is made writable and unindexed with no index name, and
							// its expression is the source alias. The engine then fills it from
							// the source column of that name.
							clonedColumn.Indexed = false;
							clonedColumn.ReadOnly = false;
							clonedColumn.SetIndexName("");
							clonedColumn.ColumnExpression = col.Alias;
							columns.Add(clonedColumn);
						}
				}
			}

			ArrayList allTypeCols = null;
			if (columns != null)
			{
				allTypeCols = new ArrayList();
				foreach (Column col in columns)
				{
					mMIColumnInfo mmci = col.ColInfo;
					allTypeCols.Add(mmci);
				}
			}

			// Any bind type other than DynamicCopy and Dynamic maps to static binding.
			EMIBindType _bindType = EMIBindType.BindStatic;
			switch(bindType)
			{
				case BindType.DynamicCopy:
					_bindType = EMIBindType.BindStaticCopy;
					break;
				case BindType.Dynamic:
					_bindType = EMIBindType.BindDynamic;
					break;
			}
			
			mMITable mitable = null;
			mMITable mitable2 = null;
			if (source != null)
				mitable = source.InternalTable;
			if (refineTable != null)
				mitable2 = refineTable.InternalTable;

			
			// Operators not listed here, including Equal, map to no-op. The engine then uses its
			// default matching for that join.
			EMIOperator sTabJoinOp = EMIOperator.EMIOpNoOp;
			switch(sourceTableJoinOperator)
			{
				case Operator.Within:  
				    sTabJoinOp=EMIOperator.EMIOpWithin ;
					break;
				case Operator.Contains:  
					sTabJoinOp=EMIOperator.EMIOpContains;
					break;
				case Operator.Intersects : 
					sTabJoinOp=EMIOperator.EMIOpIntersects ;
					break;
				case Operator.CentroidWithin : 
					sTabJoinOp=EMIOperator.EMIOpCentroidWithin ;
					break;
				case Operator.ContainsCentroid : 
					sTabJoinOp=EMIOperator.EMIOpContainsCentroid;
					break;
				case Operator.EnvelopesIntersect : 
					sTabJoinOp=EMIOperator.EMIOpEnvelopesIntersect;
					break;
			}

			EMIOperator sReJoinOp = EMIOperator.EMIOpNoOp;
			switch(sourceRefineJoinOperator)
			{
				case Operator.Within:  
					sReJoinOp=EMIOperator.EMIOpWithin ;
					break;
				case Operator.Contains:  
					sReJoinOp=EMIOperator.EMIOpContains;
					break;
				case Operator.Intersects : 
					sReJoinOp=EMIOperator.EMIOpIntersects ;
					break;
				case Operator.CentroidWithin : 
					sReJoinOp=EMIOperator.EMIOpCentroidWithin ;
					break;
				case Operator.ContainsCentroid : 
					sReJoinOp=EMIOperator.EMIOpContainsCentroid;
					break;
				case Operator.EnvelopesIntersect : 
					sReJoinOp=EMIOperator.EMIOpEnvelopesIntersect;
					break;		
			}


			bool bRetVal = false;
			try
			{
				// Only engine exceptions are wrapped. A false return is handled below instead.
				bRetVal = InternalTable.AddColumns (allTypeCols, _bindType, mitable, 
					sourceMatchColumn, sTabJoinOp, tableMatchColumn, 
					mitable2, sourceRefineColumn, sReJoinOp, refineMatchColumn);
						
			}
			catch(Engine.CoreEngineException cox)
			{          
				throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.AddColumns"), cox);
			}
			
			if (bRetVal == true)
			{
				// New columns are appended, so the first one takes the ordinal equal to the
				// current column count. For example, with 5 columns the added ones get ordinals 5,
				// 6 and so on.
				int newFirstColumnIndex = this.TableInfo.Columns.Count;
				mMIColumnInfo mmci = new mMIColumnInfo();

				if (allTypeCols != null && columns != null)
				{
					// The loop stops at the shorter list. It copies back the expression the engine
					// filled into each column info.
					for (int i = 0; i < allTypeCols.Count && i < columns.Count; i++)
					{
						mMIColumnInfo allTypeColumnInfo = allTypeCols[i] as mMIColumnInfo;
						Column col = columns[i];
						if (allTypeColumnInfo != null && col != null)
							col.ColumnExpression = allTypeColumnInfo.strExpression;
					}
				}


				// All columns added by this call share one TemporaryColumnInfo instance.
				TemporaryColumnInfo tempColInfo = new TemporaryColumnInfo(Alias);
				tempColInfo.ColumnBindType							= bindType;
				if (source != null)
					tempColInfo.SourceTableAlias					= source.Alias;
				tempColInfo.SourceMatchColumnAlias					= sourceMatchColumn;
				tempColInfo.SourceTableJoinOperator					= sourceTableJoinOperator;
				tempColInfo.TableMatchColumnAlias					= tableMatchColumn;
				if (refineTable != null)
					tempColInfo.RefineTableAlias					= refineTable.Alias;
				tempColInfo.SourceRefineColumnAlias				= sourceRefineColumn;
				tempColInfo.SourceRefineJoinOperator				= sourceRefineJoinOperator;
				tempColInfo.RefineMatchColumnAlias					= refineMatchColumn;

				foreach (Column col in columns)
				{
					// Only dynamic columns get their ordinal and type reread here. Static and
					// DynamicCopy columns keep the ordinals they already carry.
					if (bindType == BindType.Dynamic)
					{
						// Take the ordinal and the data type of the new column from the engine table.
						col.SetOrdinal(newFirstColumnIndex);
						// mmci is reused for each column. It is only applied when the engine
						// returns info for that ordinal.
						if (InternalTable.GetColumnInfo((uint)newFirstColumnIndex, mmci))
							col.SetAllTypeType (mmci);
						newFirstColumnIndex++;
					}
					
					SourceRows fcurInteractor = null;
					if (bindType == BindType.DynamicCopy)
					{
						// DynamicCopy columns get a SourceRows interactor bound to their alias.
						// Other bind types pass null.
						fcurInteractor = new SourceRows(this, col.Alias);
					}
						
					col.TempColumnInfo = tempColInfo;
					TableInfo.Columns.AddTemporaryColumn (col, fcurInteractor);
				}
			}
			else
			{
				throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.AddColumns")));
			}

			return bRetVal;
		}
		#endregion

		/// <summary>
		/// Refresh the given columns of the table.
		/// </summary>
		/// <param name="columnAliases">A StringCollection specifying the columns to refresh.</param>
		public void RefreshColumns (StringCollection columnAliases)
		{
			validateCatalog();
			ValidateTable();

			ArrayList aliases = new ArrayList();
			// A null collection throws NullReferenceException here, before the engine is called.
			foreach(string alias in columnAliases)
				aliases.Add(alias);
			try
			{
				InternalTable.RefreshColumns(aliases);
				if (Engine.CoreEngineException.HaveErrors())
					throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.RefreshColumns")));
			}
			catch(Engine.CoreEngineException cox)
			{
				throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.RefreshColumns"), cox);
			}
		}

		/// <summary>
		/// Deletes one or more columns.  When columns are dropped, the column information of the table is refreshed.
		/// </summary>
		/// <param name="columnAliases">The aliases of the columns to drop.</param>
		public void DropColumns (StringCollection columnAliases)
		{
			validateCatalog();
			ValidateTable();

			ArrayList aliases = new ArrayList();
			foreach(string alias in columnAliases)
				aliases.Add(alias);
			try
			{
				// Column info is rebuilt only when the engine reports success. The error check
				// below still runs in both cases.
				if(InternalTable.DropColumns(aliases))
					this.TableInfo.RefreshColumnInfo();

				if (Engine.CoreEngineException.HaveErrors())
					throw new TableException(Engine.CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.DropColumns")));
			}
			catch(Engine.CoreEngineException cox)
			{
				throw new TableException(Session.Current.Resources.GetString("TeltaTro.Data.DropColumns"), cox);
			}
		}

		/// <summary>
		/// Returns the description of the table.
		/// </summary>
		/// <returns>The description of the table.</returns>
		public override string ToString()
		{
			return TableInfo.Description;
		}

	
		#region Feature CRUD
		/// <summary>
		/// Adds a Feature to the table.
		/// </summary>
		/// <param name="feature">The Feature to add.</param>
		/// <returns>The Key created as a result of inserting this Feature.</returns>
		public Key InsertFeature (Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			Key newFeatureKey = null;
			MIConnection cn = new MIConnection ();
			cn.Open ();
			using(GalveTec cmd = cn.CreateCommand())
			{
				try
				{
					StringBuilder cmdValues = new StringBuilder();
					StringBuilder cmdParams = new StringBuilder();
					Columns newColumns = feature.Columns;
					Columns tableCols = this.TableInfo.Columns;
					bool gotFirst = true;
					for(int i = 0; i < newColumns.Count; i++)
					{
						Column col = newColumns[i];
				
						Column tableCol = null;
						try
						{
							// The indexer throws ArgumentException for an unknown alias. That is
							// treated as "not a table column" rather than as an error.
							tableCol = tableCols[col.Alias];
						}
						catch(ArgumentException)
						{
							tableCol = null;
						}
						bool skipCol = false;
						if(tableCol != null && tableCol.ReadOnly == true)
							skipCol = true;

						// A column the table does not know is skipped only when the feature marks
						// it read-only. Other unknown columns are still sent and left for the
						// insert to accept or reject.
						if(!skipCol && tableCol == null && col != null && col.ReadOnly == true)
							skipCol = true;

						// Values are read by position in the feature, not by alias. Positions and
						// aliases must therefore line up with feature.Columns.
						object paramval = feature[i];
						if (!skipCol && paramval != null)
						{
							// Styles aren't allowed to be null.
							if (col.DataType == MIDbType.Style && paramval == (object)System.DBNull.Value)
							{ }
							else
							{
								// Parameter names use the column position, so skipped columns
								// leave gaps. For example, positions 0 and 2 give @0 and @2.
								cmd.Parameters.Add("@" + Convert.ToString(i, CultureInfo.InvariantCulture), paramval);
								if (gotFirst == false)//not first first col
								{
									cmdValues.Append(", ");
									cmdParams.Append(", ");
								}
								cmdValues.Append("@" + Convert.ToString(i, CultureInfo.InvariantCulture));
								cmdParams.Append(col.Alias);
								gotFirst = false;	// there was at least 1 column with stuff, we're all set.
							}
						}
					}
					// An insert with no usable column is refused, and the error reports 0 rows
					// affected.
					if (gotFirst)	// no columns with stuff not allowed.
						throw new FeatureException(Session.Current.Resources.GetString("TeltaTro.Data.WrongRowsAffected", 0), this, null);
					// For alias T with columns A and B this gives: insert into "T"(A, B)
					// values(@0, @1). Column aliases are not quoted.
					cmd.CommandText = String.Format("insert into \"{0}\"({1}) values({2})", this.Alias, cmdParams.ToString(), cmdValues.ToString());
					cmd.Prepare();
					m_NewFeatureKey = null;
					// The temporary handler records the key of the row the insert creates. It is
					// attached only around ExecuteNonQuery, so inserts made through other paths
					// never overwrite m_NewFeatureKey. If the handler stays attached, later
					// inserts from anywhere would replace the stored key.
					m_Table.OnRowInserted += new TeltaTro.DataAccessWrapper.mMITable.RowInsertedEventHandler(OnFeatureInserted);
					int numRows = cmd.ExecuteNonQuery();
					// If ExecuteNonQuery throws, this detach is skipped and OnFeatureInserted
					// stays subscribed to the engine table.
					m_Table.OnRowInserted -= new TeltaTro.DataAccessWrapper.mMITable.RowInsertedEventHandler(OnFeatureInserted);

					// Temporarily store the value of newFeatureKey - in case there is a 
					// failure elsewhere in the following code, set m_NewFeatureKey to 
					// null - thus ensuring that we won't return a key for a feature which 
					// isn't in the Table.
					newFeatureKey = m_NewFeatureKey;
					// The field is cleared before the row count is checked. A failed insert
					// therefore leaves no key behind for the next caller to pick up.
					m_NewFeatureKey = null;

					// Exactly one row must be affected. Any other count raises FeatureException,
					// and the key read above is discarded with the exception.
					if (numRows != 1)
						throw new FeatureException(Session.Current.Resources.GetString("TeltaTro.Data.WrongRowsAffected", numRows), this, null);
				}
				finally
				{
					// The connection is closed in finally, so it closes on every exit path, thrown
					// exceptions included.
					cn.Close();
				}
			}
			return newFeatureKey;
		}


		/// <summary>
		/// Inserts a collection of Features.
		/// Shortcut to calling InsertFeature repeatedly for each Feature in the collection
		/// </summary>
		/// <param name="features">Collection of Feature objects to insert.</param>
		public void InsertFeatures (IFeatureCollection features)
		{
			if(features == null)
				throw new ArgumentNullException("features");
			// Each feature is inserted on its own connection. A failure stops the loop, and
			// features inserted before it stay in the table.
			foreach (Feature feature in features)
			{
				InsertFeature (feature);
			}
		}

		/// <summary>
		/// Replaces the Feature whose primary key matches keyToUpdate with the one in feature.
		/// </summary>
		/// <param name="keyToUpdate">Key of the Feature to update.</param>
		/// <param name="feature">Contains the new column values and covers the old ones.</param>
		/// <param name="updateEditedColumnsOnly">If true, only update the columns whose values have been edited.</param>
		public void UpdateFeature (Key keyToUpdate, Feature feature,
			bool updateEditedColumnsOnly)
		{
			if(keyToUpdate == null)
				throw new ArgumentNullException("keyToUpdate");
			if(feature == null)
				throw new ArgumentNullException("feature");
			// In edited-only mode an unedited feature is a no-op. No connection is opened.
			if (updateEditedColumnsOnly && (feature.Edited == false))
				return;
			MIConnection cn = new MIConnection ();
			cn.Open ();
			using(GalveTec cmd = cn.CreateCommand())
			{
				try
				{
					StringBuilder cmdString = new StringBuilder();
					Columns newColumns = feature.Columns;
					Columns tableCols = this.TableInfo.Columns;
					bool gotFirst = true;
					for(int i = 0; i < newColumns.Count; i++)
					{
						Column col = newColumns[i];
						Column tableCol = null;
						try
						{
							tableCol = tableCols[col.Alias];
						}
						catch(ArgumentException)
						{
							tableCol = null;
						}
						// Editing a column the table marks read-only fails the whole update before
						// any SQL is run.
						if (tableCol != null && tableCol.ReadOnly == true && feature.IsEdited(i) == true)
							throw new FeatureException(
								Session.Current.Resources.GetString("TeltaTro.Data.WrongRowsAffected", 0), 
								this, keyToUpdate);
						bool skipCol = false;
						if(tableCol != null && tableCol.ReadOnly == true)
							skipCol = true;
						if(!skipCol && tableCol == null && col != null && col.ReadOnly == true)
							skipCol = true;
						
						object paramval = feature[i];
						// In edited-only mode every edited column is sent, null values included,
						// and the read-only skip is not applied. Read-only edited columns were
						// already refused above.
						if ((!skipCol && !updateEditedColumnsOnly && paramval != null) || // For Update all column's useage
							(updateEditedColumnsOnly && feature.IsEdited(i)))				// For Update on selected subset of columns useage
						{
							cmd.Parameters.Add("@" + Convert.ToString(i, CultureInfo.InvariantCulture), paramval);
							if (gotFirst == false)
								cmdString.Append(", ");
							cmdString.Append(col.Alias + "=@" + Convert.ToString(i, CultureInfo.InvariantCulture));
							gotFirst = false;
						}
					}
					// With nothing to set the method returns quietly. The finally block still
					// closes the connection.
					if (gotFirst)
					{
						// no column to update
						return;
					}
					cmd.Parameters.Add("@Key", keyToUpdate.Value);
					// For alias T and edited columns at positions 1 and 3 this gives: update "T"
					// set A=@1, C=@3 where MI_Key=@Key.
					cmd.CommandText = String.Format("update \"{0}\" set {1} where MI_Key=@Key"
										, this.Alias, cmdString.ToString());
					cmd.Prepare();
					int numRows = cmd.ExecuteNonQuery();
					// Exactly one row must change. Zero means the key was not found, and more
					// means the key was not unique.
					if (numRows != 1)
						throw new FeatureException(
							Session.Current.Resources.GetString("TeltaTro.Data.WrongRowsAffected", numRows), 
							this, keyToUpdate);
				}
				finally
				{
					cn.Close();
				}
			}
		}

		
		/// <summary>
		/// Replaces the Feature whose primary key matches feature.Key with the version
		/// in feature.
		/// </summary>
		/// <param name="feature">Feature to update.</param>
		/// <param name="updateEditedColumnsOnly">If true, only update the columns whose values have been edited.</param>
		public void UpdateFeature (Feature feature, bool updateEditedColumnsOnly)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			UpdateFeature (feature.Key, feature, updateEditedColumnsOnly);
		}
		
		
		/// <summary>
		/// Replaces the Feature whose primary key matches feature.Key with the version
		/// in feature.
		/// </summary>
		/// <param name="feature">Feature to update.</param>
		public void UpdateFeature (Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			UpdateFeature (feature.Key, feature, false);
		}
		

		/// <summary>
		/// Deletes a Feature.
		/// </summary>
		/// <param name="feature">The Feature to delete.</param>
		public void DeleteFeature (Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			DeleteFeature (feature.Key);
		}


		/// <summary>
		/// Deletes the Feature whose primary key matches key.
		/// </summary>
		/// <param name="key">Key of the Feature to delete.</param>
		public void DeleteFeature(Key key)
		{
			if(key == null)
				throw new ArgumentNullException("key");
			MIConnection cn = new MIConnection ();
			cn.Open ();
			using(GalveTec cmd = cn.CreateCommand())
			{
				try
				{
					// The parameter is declared as a string before Prepare, and its value is set
					// afterwards.
					cmd.Parameters.Add("@key", MIDbType.String);
					cmd.CommandText = "delete from \"" + Alias + "\" where MI_Key=@key";
					cmd.Prepare();
					cmd.Parameters[0].Value = key.Value;
					int numRows = cmd.ExecuteNonQuery();
					if (numRows != 1)
						throw new FeatureException(
							Session.Current.Resources.GetString("TeltaTro.Data.WrongRowsAffected", numRows), 
							this, key);
				}
				finally
				{
					cn.Close();
				}
			}
		}

		#endregion

		internal int FindFirstTempColumnIndex(Columns columns)
		{
			for(int i = 0; i < columns.Count; i++)
			{
				// A column counts as temporary when it is flagged as such or carries temp column
				// info.
				if(columns[i].Temporary == true || 
					columns[i].TempColumnInfo != null)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Adds the temporary columns of each group to the table again, using the
		/// binding settings stored in the group.
		/// </summary>
		/// <param name="tempColumnGroups">An ArrayList of TemporaryColumnInfo groups.</param>
		private void AddTempColumnGroups(
			ArrayList tempColumnGroups)
		{
			foreach(TemporaryColumnInfo sTemp in tempColumnGroups)
			{
				if(sTemp.TempColumns.Count > 0)
				{
					Table tableSource = sTemp.SourceTableAlias == null ? null :
						this.m_Catalog.GetTable(sTemp.SourceTableAlias);
					Table tableRefine = sTemp.RefineTableAlias == null ? null :
						this.m_Catalog.GetTable(sTemp.RefineTableAlias);
					Columns tempColumns = new Columns();
					foreach(Column columnTemp in sTemp.TempColumns)
						tempColumns.Add(columnTemp);

					this.AddColumns(tempColumns, 
						sTemp.ColumnBindType, 
						tableSource, 
						sTemp.SourceMatchColumnAlias, 
						sTemp.SourceTableJoinOperator, 
						sTemp.TableMatchColumnAlias, 
						tableRefine, 
						sTemp.SourceRefineColumnAlias, 
						sTemp.SourceRefineJoinOperator, 
						sTemp.RefineMatchColumnAlias);
				}
			}
		}

		/// <summary>
		/// This function returns the index into an ArrayList of temporary
		/// column groups where there is a match to tempColumnInfo.
		/// </summary>
		/// <param name="tempColumnGroups">The groups of temporary columns.</param>
		/// <param name="tempColumnInfo">The group to look for.</param>
		/// <returns>The index of the first element that matches tempColumnInfo, or -1.</returns>
		private int FindTempColumnGroup(ArrayList tempColumnGroups, 
			TemporaryColumnInfo tempColumnInfo)
		{
			for(int i = 0; i < tempColumnGroups.Count; i++)
				if(tempColumnGroups[i] == tempColumnInfo)
					return i;
			return -1;
		}

		/// <summary>
		/// This function groups the temporary columns by their TemporaryColumnInfo.
		/// </summary>
		/// <param name="firstTempColumnIndex">The index of the first temporary column.</param>
		/// <param name="columns">The columns to group.</param>
		/// <returns>The list of TemporaryColumnInfo groups, or null if there are none.</returns>
		private ArrayList GroupTempColumns(int firstTempColumnIndex, 
			Columns columns)
		{
			// The capacity of 3 is only an initial size. The list grows as needed.
			ArrayList outList = new ArrayList(3);
			for(int i = firstTempColumnIndex; i < columns.Count; i++)
			{
				Column column = columns[i];
				if(column.Temporary == true || column.TempColumnInfo != null)
				{
					int groupPos = this.FindTempColumnGroup(outList, 
						column.TempColumnInfo);
					// We have a temporary column at this index.
					if(groupPos >= 0)
						(outList[groupPos] as TemporaryColumnInfo).TempColumns.Add(column);
					else
					{
						outList.Add(column.TempColumnInfo);
						// Columns from one AddColumns call share this instance, so the list is
						// created once per group and shared.
						if(column.TempColumnInfo.TempColumns == null)
							column.TempColumnInfo.TempColumns = new ArrayList();
						column.TempColumnInfo.TempColumns.Add(column);
					}
				}
			}
			// null means no temporary columns from this index on. DropTempColumnGroups only calls
			// this after finding one, so it gets a list there.
			return outList.Count > 0 ? outList : null;
		}

		/// <summary>
		/// This function drops the temporary columns, one DropColumns call per group.
		/// </summary>
		/// <param name="columns">The columns holding the temporary columns.</param>
		internal void DropTempColumnGroups(Columns columns)
		{
			int index = this.FindFirstTempColumnIndex(columns);
			if(index == -1) return;
			ArrayList groupTempColumns = this.GroupTempColumns(index, columns);
			StringCollection groupColumnDrop = new StringCollection();
			// Each group is dropped with its own DropColumns call. The collection is cleared
			// between calls so aliases do not carry over into the next group.
			foreach(TemporaryColumnInfo sTemp in groupTempColumns)
			{
				if(sTemp.TempColumns.Count > 0)
				{
					foreach (Column colTemp in sTemp.TempColumns)
					{
						groupColumnDrop.Add(colTemp.Alias);
					}
					this.DropColumns(groupColumnDrop);
					groupColumnDrop.Clear();
				}
			}
		}

		private bool MatchTempColumns(Column tableTempColumn, 
			                Column col, TemporaryColumnInfo tempColumnInfo, bool IsInSerialization)
		{
		    // supports temporary columns equality when reloading deserialized objects.
				if(tableTempColumn.Alias.Equals(col.Alias))
				{
					if(tableTempColumn.Equals(col))
					{
						if(tableTempColumn.TempColumnInfo != null)
						{
							if(tableTempColumn.TempColumnInfo.Equals(tempColumnInfo))
								return true;
						}
						else if(tempColumnInfo == null)
							return true;
					}
					// The alias matches but the column or its binding differs. Outside
					// deserialization that conflict throws. During deserialization it returns
					// false so the caller can rebuild the columns.
					if(!IsInSerialization)
						throw new InvalidOperationException(String.Format(
							Session.Current.Resources.GetString("TeltaTro.Data.MatchTempColumns"), col.Alias, this.Alias));
				}
			return false;
		}



		/// <summary>
		/// This function merges temporary columns, with the original, if necessary when the table that
		/// maintains this object is reconstructed via the persistence classes.
		/// </summary>
		/// <param name="tempColumnGroups"></param>
		internal void MergeColumnsPersistence(ArrayList tempColumnGroups)
		{
			// With no temporary columns yet, every stored group is simply added.
			int index = this.FindFirstTempColumnIndex(m_TableInfo.Columns);
			if(index == -1)
			{
				AddTempColumnGroups(tempColumnGroups);
				return;
			}
			foreach(TemporaryColumnInfo sTemp in tempColumnGroups)
			{
				// Stored columns are compared from the end against the table's last columns,
				// pairing them back to front. For example, with 8 table columns and 2 stored,
				// stored 1 is paired with column 7 and stored 0 with column 6.
				int index2 = sTemp.TempColumns.Count - 1;
				for(int i = this.m_TableInfo.Columns.Count - 1;
					index2 >= 0 && i >= 0;
					index2-- , i--)
				{
					if(this.MatchTempColumns(this.m_TableInfo.Columns[i], sTemp.TempColumns[index2] as Column, sTemp, false))
						sTemp.TempColumns.Remove(sTemp.TempColumns[index2]);
				}
			}
			this.AddTempColumnGroups(tempColumnGroups);
		}


		/// <summary>
		/// This function merges temporary columns, with the origin, if necessary when the table that
		/// maintains this object is reconstructed via the deserialization framework.
		/// </summary>
		/// <param name="tempColumnGroups"></param>
		internal void MergeColumnsDeserialization(ArrayList tempColumnGroups)
		{
			int index = this.FindFirstTempColumnIndex(m_TableInfo.Columns);
			if(index == -1)
			{
				AddTempColumnGroups(tempColumnGroups);
				return;
			}

			
			bool bDetectedDiff = false;
			// i walks back from the last table column across all groups together. The groups are
			// expected to sit at the end of the table in the same order.
			int	i = this.m_TableInfo.Columns.Count - 1;

			for(int j = tempColumnGroups.Count - 1; j >= 0; j--)
			{
				TemporaryColumnInfo sTemp = tempColumnGroups[j] as TemporaryColumnInfo;
				// The loop stops when the table runs out of columns. Any stored columns left over
				// do not count as a difference.
				for(int k = sTemp.TempColumns.Count - 1; k >= 0 && i >= 0; k--, i--)
				{
					if(!this.MatchTempColumns(this.m_TableInfo.Columns[i],
						sTemp.TempColumns[k] as Column,
						sTemp,
						true))	// in a serialization context
					{
						StringCollection columnDrop = new StringCollection();
						// On the first mismatch, every temporary column from the first temporary
						// index onward is dropped, one DropColumns call per run of columns that
						// share the same info instance.
						TemporaryColumnInfo firstTempColInfo = m_TableInfo.Columns[index].TempColumnInfo;
						for(int m = index; m < this.m_TableInfo.Columns.Count; m++)
						{
							if(firstTempColInfo == this.m_TableInfo.Columns[m].TempColumnInfo)
							{
								columnDrop.Add(this.m_TableInfo.Columns[m].Alias);
							}
							else
							{
								// A change of group drops the run collected so far. The drop shortens
								// the columns, so m moves back by as many, and then starts the new run.
								int columnCount = this.m_TableInfo.Columns.Count;
								this.DropColumns(columnDrop);
								m -= columnCount - this.m_TableInfo.Columns.Count;
								columnDrop.Clear();
								columnDrop.Add(this.m_TableInfo.Columns[m].Alias);
							}
							firstTempColInfo = this.m_TableInfo.Columns[m].TempColumnInfo;
						}
						// The last run has no following group change, so it is dropped here.
						if(columnDrop.Count > 0)
							this.DropColumns(columnDrop);
						bDetectedDiff = true;
						break; // out as prepared to deal with full restoration, break here.
					}
				}
				if(bDetectedDiff)
				{
					break; // out as prepared to deal with full restoration, break here.
				}
				// else nothing changed.
			}
			// Groups are added back only after a difference was found and the old temporary
			// columns were dropped. When everything matches, the table is left as is.
			if(bDetectedDiff)
				AddTempColumnGroups(tempColumnGroups);
		}

		#region IFeatureCollection implementation
		string IFeatureCollection.Alias
		{
			get
			{
				return this.Alias;
			}
			set
			{
				// The alias is fixed by the open table and cannot be set through the collection
				// interface.
				throw new InvalidOperationException();
			}
		}

		Envelope IFeatureCollection.Envelope
		{
			get
			{
				// The envelope comes from the first geometry column. A table without one returns
				// null.
				foreach(Column col in m_TableInfo.Columns)
				{
					if (col is GeometryColumn)
						return new Envelope((col as GeometryColumn).CoordSys, (col as GeometryColumn).Bounds);
				}
				return null;
			}
		}

		Columns IFeatureCollection.Columns
		{
			get
			{
				return m_TableInfo.Columns;
			}
		}

		/// <summary>
		/// Gets and sets a CustomProperties which is a collection of custom defined Property objects that provide additional information about this feature collection.
		/// </summary>
		TeltaTro.Engine.CustomProperties IFeatureCollection.CustomProperties
		{
			get
			{
				return this.CustomProperties;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("CustomProperties");
				this.CustomProperties = value;
			}
		}


		/// <summary>
		/// Determines if a feature exists in the collection whose primary key matches featureKey.
		/// </summary>
		/// <param name="featureKey">Key of the feature to check.  May not be null.</param>
		/// <returns>A boolean indicating whether the feature exists in the collection whose primary key matches featureKey.</returns>
		internal bool Contains(Key featureKey)
		{
			if (featureKey == null)
				throw new ArgumentNullException("featureKey");

			bool result = false;
			MIConnection cn = new MIConnection ();
			cn.Open ();
			GalveTec cmd = cn.CreateCommand();
			try
			{
				// The key is passed as a parameter. Any returned row means it exists, and the
				// reader is closed before the connection.
				cmd.CommandText = "select * from \"" + Alias + "\" where MI_Key = @myKey";
				cmd.Parameters.Add("@myKey", featureKey);
				MIDataReader myReader = cmd.ExecuteReader();
				if (myReader.Read())
					result = true;
				myReader.Close();
			}
			finally
			{
				cmd.Dispose();
				cn.Close();
			}
			return result;
		}

		/// <summary>
		/// Determines if a feature exists in the collection whose primary key matches feature.Key.
		/// </summary> 
		/// <param name="feature">Feature to check.</param>
		/// <returns>A boolean indicating whether the feature exists in the collection whose primary key matches featureKey.</returns>
		bool IFeatureCollection.Contains(Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			return Contains(feature.Key);
		}



		void IFeatureCollection.Add(Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			InsertFeature(feature);
		}

		void IFeatureCollection.Add(IFeatureCollection features)
		{
			InsertFeatures(features);
		}


		void IFeatureCollection.Remove(Feature feature)
		{
			if(feature == null)
				throw new ArgumentNullException("feature");
			DeleteFeature(feature);
		}

		void IFeatureCollection.Remove(IFeatureCollection features)
		{
			if(features == null)
				throw new ArgumentNullException("features");
			// Each feature is deleted separately. The first one whose delete does not affect
			// exactly one row stops the loop, and earlier deletes stay done.
			foreach(Feature f in features)
				DeleteFeature(f);
		}

		void IFeatureCollection.Clear()
		{
			MIConnection cn = new MIConnection ();
			cn.Open ();
			GalveTec cmd = cn.CreateCommand();
			// No where clause, so every row of the table is deleted.
			cmd.CommandText = "delete from \"" + Alias + "\"";
			try
			{
				cmd.ExecuteNonQuery();
			}
			finally
			{
				cmd.Dispose();
				cn.Close();
			}
		}


		IEnumerator IEnumerable.GetEnumerator()
		{
			// MI_KEY is added to the projection so each enumerated feature carries its key.
			return this.ExecuteReader("*, MI_KEY");
		}

		IFeatureEnumerator IFeatureCollection.GetFeatureEnumerator()
		{
			return this.ExecuteReader("*, MI_KEY");
		}
		#endregion

		#region ITableFeatureCollection implementation

		Table ITableFeatureCollection.Table
		{
			get
			{
				return this;
			}
		}


		/// <summary>
		/// A new Feature is loaded from the table on every access. Nothing is cached between calls.
		/// </summary>
		Feature ITableFeatureCollection.this[Key key]
		{
			get 
			{
				Feature f = new Feature(this, key);
				f.Load();
				return f;
			}
		}


		void ITableFeatureCollection.Add(Key featureKey)
		{
			// Keys cannot be added without row data, so this always throws.
			throw new InvalidOperationException();
		}

		bool ITableFeatureCollection.Contains(Key featureKey)
		{
			if (featureKey == null)
				throw new ArgumentNullException("featureKey");

			return Contains(featureKey);
		}
		void ITableFeatureCollection.Remove(Key featureKey)
		{
			if(featureKey == null)
				throw new ArgumentNullException("featureKey");
			DeleteFeature(featureKey);
		}
		#endregion

		// ISerializable
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)
		{
			TableInfo tableInfo = this.TableInfo;

			// ADO.NET tables cannot be serialized. They throw at once, before anything is written.
			if (tableInfo.TableType == TableType.AdoNet)
			{
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Serialization.TableInfoAdoNet.Unsupported"));
			}
			else if (tableInfo.TableType == TableType.Extensible)
			{
				// Serialize extensible tables.
				ITableDefinition definition = m_ITable.Definition;
				// Extensible tables are written field by field. SetType below makes
				// TableDeserializerXdp read them back, so the names used here must match that
				// reader.
				info.AddValue("ITableDefinition", definition);

				IDataSource dataSource = m_ITable.DataSource;

				if (dataSource != null)
				{
					// The data source name is written only when the catalog knows the data source
					// under a name. The definition is always written when there is a data source.
					NamedDataSource namedDataSource = Session.Current.Catalog.DataSources[dataSource];
					
					if (namedDataSource != null)
						info.AddValue("DataSourceName", namedDataSource.Name);

					info.AddValue("DataSourceDefinition", dataSource.Definition);
				}

				info.AddValue("ITable", m_ITable);

				info.AddValue("TableSessionInfo", this.SessionInfo);

				// Store data from the TableInfo
				info.AddValue("Alias", tableInfo.Alias);

				info.AddValue("CacheSettings", tableInfo.CacheSettings);
				info.AddValue("CharSet", tableInfo.CharSet);

				if(tableInfo.Description != null)
					info.AddValue("Description", tableInfo.Description);

				// The count is written even when it is 0. The reader uses it to know how many
				// strings to pull from the KeyColumns stream, which is only present when the count
				// is above 0.
				info.AddValue("KeyColumnsCount", tableInfo.KeyColumns.Count);
				if(tableInfo.KeyColumns.Count > 0)
				{
					// Each key column name is written into one stream in order. For example, 2
					// keys give KeyColumnsCount 2 followed by two serialized strings.
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter2 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					System.IO.MemoryStream s2 = new System.IO.MemoryStream();
					foreach(string keyable in tableInfo.KeyColumns)
						formatter2.Serialize(s2, keyable);
					info.AddValue("KeyColumns", s2);
				}

				info.AddValue("KeyType", tableInfo.KeyType);
				info.AddValue("ReadOnly", tableInfo.ReadOnly);
				if (tableInfo.SpatialSchema != null)
					info.AddValue("SpatialSchema", tableInfo.SpatialSchema);
				// An empty path is treated like a missing one and is not written.
				if (tableInfo.TablePath != null && tableInfo.TablePath.Length > 0)
					info.AddValue("TablePath", tableInfo.TablePath);
				info.AddValue("Temporary", tableInfo.Temporary);

				//Serialize Table Information.
				info.AddValue("CustomProperties", this.CustomProperties);

				// Set the type for serialization.
				info.SetType(typeof(TableDeserializerXdp));
            }
			else
			{
				// serialize tables using the original mechanism

				// Add the information in custom, read-only, session properties
				// into the serialized stream.
				DataSourcePersistence p = new DataSourcePersistence(
					new WorkSpacePersistence(true), null);

				// Marks the save as part of serialization.
				p.InSerialization = true;

				info.AddValue("defaultPath", this.SessionInfo.Path);
				info.AddValue("connectionLocalName", this.SessionInfo.ConnectionLocalName);
				System.Xml.XmlNode node = p.Save(this);
				// A reference to a named data source definition would not carry the table's own
				// definition, so serialization is refused.
				if (node.LocalName.Equals(@"NamedDataSourceDefinitionRef"))
				{
					throw new System.InvalidOperationException("NamedResource found in Serialization");
				}
				// The table is stored as its XML description together with the default path and
				// connection name. TableDeserializer reopens it from these values.
				info.AddValue("tableXML", node.OuterXml);
				//Serialize Table Information.
				info.AddValue("CustomProperties", this.CustomProperties);

				// Set the type for serialization.
				info.SetType(typeof(TableDeserializer));
			}
		}		
	}
}
