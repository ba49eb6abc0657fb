using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using TeltaTro.Data.Provider;
using TeltaTro.Engine;
using TeltaTro.DBMSWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Enumerates and combines DbmsConnectionCollection objects, used to link seamlessly with DBMS tables.
	/// </summary>
	public sealed class DbmsConnectionCollection : IEnumerable, IDataProvider
	{
		private mDBMSEngine _mEngine;
		/// <summary>
		/// Handles of connections opened through Connect. Disconnect(int) accepts only these.
		/// </summary>
		private ArrayList _newConnectionList;
		/// <summary>
		/// Keyed by a data source name that is unique within this cache, and enumerated in key
		/// order.
		/// </summary>
		private SortedList<string, DbmsConnection> _openConnections = 
			new SortedList<string, DbmsConnection>();

		public event ConnectionFailedEventHandler ConnectionFailedEvent;
		public event ConnectionLostEventHandler ConnectionLostEvent;

		/// <summary>
		/// Constructor
		/// </summary>
		internal DbmsConnectionCollection(mDBMSEngine mEngine)
		{
			_mEngine = mEngine;
			_newConnectionList = new ArrayList();
			// Native failure and loss events are routed to the handlers below;
			// RemoveConnectionEvent detaches the sink.
			_mEngine.OnConnectionFailed += new
mDBMSEngine.ConnectionFailedEventHandler(OnConnectionFailed);
			_mEngine.OnConnectionLost   += new
mDBMSEngine.ConnectionLostEventHandler(OnConnectionLost);

		}

		/// <summary>
		/// Adds a numeric suffix until the name is free. For example, with "Sales" taken the result
		/// is "Sales_2", and with that taken too it is "Sales_3".
		/// </summary>
		private string getUniqueDSName(string dsName )
		{
			string 	ActDson	= dsName;
			int 	iCnt	= 2;
			while(_openConnections.ContainsKey(ActDson))  ActDson = dsName + '_' + (iCnt++);

			return ActDson;
		}
		// Caller wants a list of the dbms connections. We sync the C# list
		// up with the C++ list, and then provide the C# list to the caller.
		private void syncronizeConnectionCache()
		{
			if (_mEngine == null) return;
			mDBMSConnectionEnumerator mEnumerator = _mEngine.EnumConnections();
			if (mEnumerator == null) return;

			List<mDBMSConnection> connectionList = new List<mDBMSConnection>();
			
			bool endOfList = false;
			while (! endOfList) 
			{
				mDBMSConnection connection = mEnumerator.Next();
				if (connection != null) 
					connectionList.Add(connection);
				else
					endOfList = true;
			}
			mEnumerator.Dispose();
			mEnumerator = null;

			// Remove old connections
			for(int i = 0; i < _openConnections.Count; i++)
			{
				DbmsConnection dbmsConnection = _openConnections.Values[i];
				bool foundIt = false;
				foreach (mDBMSConnection mConnection  in connectionList)
				{
					if (mConnection.Handle() == dbmsConnection.Handle())
						foundIt = true;
				}
				if (! foundIt)
				{
					// Stepping i back keeps the entry that shifted into this slot from being
					// skipped.
					_openConnections.RemoveAt(i);
					i--;
				}
			}

			// Add new connections
			foreach (mDBMSConnection mConnection  in connectionList)
			{
				bool foundIt = false;
				for(int j = 0; j < _openConnections.Count; j++)
				{
					DbmsConnection dbmsConnection = _openConnections.Values[j];
					if (mConnection.Handle() == dbmsConnection.Handle())
						foundIt = true;
				}
				
				if (! foundIt)
				{
					// Covers native connections this cache has not seen yet, including those not
					// opened through Connect. Entries already cached keep their keys.
					DbmsConnection dbmsConnection = new DbmsConnection(mConnection);
					_openConnections.Add(getUniqueDSName(dbmsConnection.DSName), dbmsConnection);
				}
			}

		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Returns null when there is no engine, so callers must check before enumerating.
			if (_mEngine == null) return null;
			syncronizeConnectionCache();
			return new DbmsConnectionEnumerator(_openConnections);
		}

		/// <summary>
		/// Enumerator.
		/// </summary>
		/// <returns>new enumerator</returns>
		public DbmsConnectionEnumerator GetEnumerator()
		{
			if (_mEngine == null) return null;
			
			syncronizeConnectionCache();
			return new DbmsConnectionEnumerator(_openConnections);
		}


		/// <summary>
		/// Used to check if a DBMS toolkit is installed on the client.
		/// </summary>
		/// <param name="toolkit"> Toolkit</param>
		/// <returns> True if toolkit is installed, false otherwise </returns>
		public bool IsToolkitAvailable(ServerToolkit toolkit)
		{
			if (_mEngine == null) return false;
			// Any toolkit other than Oci is checked as ODBC.
			if (toolkit == ServerToolkit.Oci)
				return _mEngine.IsDriverAvailable("ORAINET");
			else
				return _mEngine.IsDriverAvailable("ODBC");
		}

		/// <summary>
		/// Connect to a database using a connection string. The connection string
		/// format depends on the environment and toolkit. For ODBC it can either
		/// be a valid DSN or a string of the format MI_ODBC_CONNECT_STRING. For OCI
		/// you will always need to supply the server name or TNS file in hostname:serv_name,
		/// the database (i.e. schema or username) and the password.
		/// 
		/// Connections are not normally shared across TeltaTro Professional sessions
		/// but within the current session connections will be re-used, and made 
		/// available for sharing amongst multi-threaded components.
		/// 
		/// Please see the guide for detailed connection string syntax.
		/// </summary>
		/// <param name="toolkit"> Allows you to specify ODBC or OCI</param>
		/// <param name="connectionString"> Connection string</param>
		/// <param name="usePool"> Should we use pool connection or not?</param>
		/// <returns> A valid connection; throws if the connection fails</returns>
		internal DbmsConnection Connect(ServerToolkit toolkit, string connectionString, bool usePool)
		{
			// With no engine this returns null rather than throwing.
			if(_mEngine == null) return null;
			string provider;

			if (toolkit == ServerToolkit.Oci)
				provider = "ORAINET";
			else
				provider = "ODBC";

			mDBMSConnection mConnection = _mEngine.Connect(provider, connectionString, usePool);
			if (mConnection != null)
			{
				// The handle is recorded so that Disconnect(int) will accept it later.
				_newConnectionList.Add(mConnection.Handle());
				return new DbmsConnection(mConnection);
			}

			// A null native connection becomes an exception that carries the toolkit and
			// connection string so the caller can retry.
			throw new DbmsConnectionException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.DBMS.UnableConect")), toolkit, connectionString); 
		}

		/// <summary>
		/// Connect to a database using a connection string. The connection string
		/// format depends on the environment and toolkit. For ODBC it can either
		/// be a valid DSN or a string of the format MI_ODBC_CONNECT_STRING. For OCI
		/// you will always need to supply the server name or TNS file in hostname:serv_name,
		/// the database (i.e. schema or username) and the password.
		/// 
		/// Connections are not normally shared across TeltaTro Professional sessions
		/// but within the current session connections will be re-used, and made 
		/// available for sharing amongst multi-threaded components.
		/// 
		/// Please see the guide for detailed connection string syntax.
		/// </summary>
		/// <param name="toolkit"> Allows you to specify ODBC or OCI</param>
		/// <param name="connectionString"> Connection string</param>
		/// <returns> A valid connection; throws if the connection fails</returns>
		public DbmsConnection Connect(ServerToolkit toolkit, string connectionString)
		{
			// The public overload always asks for a pooled connection.
			return Connect(toolkit, connectionString, true);
		}

		/// <summary>
		/// Disconnect from a database server. Typically called only by
		/// the DbmsConnection::Disconnect method.
		/// </summary>
		/// <param name="handle"> DBMS Connection handle</param>
		/// <returns> True on success </returns>
		internal bool Disconnect(int handle)
		{
			// A handle of zero or below, such as the -1 of a released connection, returns false
			// without a lookup.
			if (_mEngine != null && handle > 0)
			{
				foreach (int i in _newConnectionList)
				{
					if (i == handle)
					{
						// Returning right after Remove matters, because continuing the foreach
						// over a modified ArrayList would throw.
						_newConnectionList.Remove(i);
						return _mEngine.Disconnect(handle);
					}
				}
				// A positive handle that was not opened through Connect is rejected.
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.DBMS.UnableDisconect"));
			}
			return false;

		}

		// Called by the engine if a connection fails
		private bool OnConnectionFailed(mMIConnectionEventData data)
		{
			// Only OCI failures reach subscribers. The result is true only when a handler assigned
			// a new ConnectionString.
			bool bModifiedConnection = false;
			if (ConnectionFailedEvent != null)	
			{
				ConnectionFailedEventArgs e = new ConnectionFailedEventArgs(data);
				if(e.Toolkit == ServerToolkit.Oci)
				{
					ConnectionFailedEvent(this, e);
					bModifiedConnection = e.ConnectionStringChanged;
				}
			}
			return bModifiedConnection;
		}

		// Called by the engine if a connection is lost
		private bool OnConnectionLost(mMIConnectionLostEventData data)
		{
			bool bConnErrorFlag = false;
			if (ConnectionLostEvent != null)	
			{
				// The handler's flag is written back to the native data and also returned. With no
				// subscribers the result is false.
				ConnectionLostEventArgs e = new ConnectionLostEventArgs(data);
				ConnectionLostEvent(this, e);									

				bConnErrorFlag = e.ConnectionFlag;
				data.SetConnFlag(e.ConnectionFlag);
			}
			return bConnErrorFlag;
		}

		internal void RemoveConnectionEvent()
		{
			if(_mEngine != null)
				_mEngine.RemoveEventSink();
		}
		#region IDataProvider Member

		string IDataProvider.Name
		{
			get
			{ 
				return "DbmsConnectionCollection";
			}
		}

		IDataSource IDataProvider.OpenDataSource(IDataSourceDefinition definition,
			IEnumerator<IDataProviderCallback> callbacks)
		{
			// Connections come only from Connect; the provider entry points are not supported.
			throw new NotSupportedException();
		}

		ITable IDataProvider.OpenTable(IDataSource dataSource, ITableDefinition definition,
			IEnumerator<IDataProviderCallback> callbacks)
		{
			throw new NotSupportedException();
		}
		
		ITable IDataProvider.OpenTable(ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
		{
			throw new NotSupportedException();
		}
		
		void IDataProvider.ReAssociate(ITable table, IDataSource dataSource)
		{
			throw new NotSupportedException();
		}

		#endregion
	}

	/// <summary>
	/// Enumerates DbmsConnection objects, returned from DbmsConnectionCollection's GetEnumerator method.
	/// </summary>
	public sealed class DbmsConnectionEnumerator : IEnumerator,IDisposable
	{
		private SortedList<string, DbmsConnection> _openConnections;
		private IEnumerator<DbmsConnection> _enumerator;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="openConnections">Openned Dbms connection</param>
		internal DbmsConnectionEnumerator(SortedList<string, DbmsConnection> openConnections)
		{
			_openConnections = openConnections;
			// Iterates the live cache. Adding or removing entries during iteration makes MoveNext
			// throw InvalidOperationException.
			_enumerator = _openConnections.Values.GetEnumerator();
		}
		/// <summary>
		/// Enumerator.
		/// </summary>
		/// <returns></returns>
		 object IEnumerator.Current 
		{
			get { return _enumerator.Current;}
		}

		// Enumerator
		/// <summary>
		/// Returns the current Dbms connection.
		/// </summary>
		public DbmsConnection Current 
		{
			get {return _enumerator.Current;}
		}

		/// <summary>
		/// Move to next using Native enumerator.
		/// </summary>
		/// <returns>Operate or not operate</returns>
		public bool MoveNext() 
		{
			return _enumerator.MoveNext();
		}

		// Resets the enumeration position to the start of the enumerator.
		/// <summary>
		/// Reset Native enumerator
		/// </summary>
		public void Reset() 
		{
			_enumerator.Reset();
		}

		// Return count of the nummber of items to enumerate
		/// <summary>
		/// Number of the  Dbms connection
		/// </summary>
		public int Count
		{
			// Counts the whole cache, regardless of the current position.
			get{ return _openConnections.Values.Count;}
		}

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _enumerator.Dispose();
                _enumerator = null;
                _openConnections = null;
            }
        }

        ~DbmsConnectionEnumerator()
        {
            Dispose(false);
        }
        #endregion
    }
	
	
	// Event category
	/// <summary>
	/// Data used in ConnectionFailedEventHandler
	/// </summary>
	public class ConnectionFailedEventArgs : EventArgs
	{
		private protected bool			m_changed;
		private mMIConnectionEventData  m_data;
		private ServerToolkit			m_toolKit;

		internal ConnectionFailedEventArgs()
		{}
	
		internal ConnectionFailedEventArgs(string toolKit, bool bChanged)
		{
			m_changed = bChanged;
			// Any toolkit name other than exactly "ODBC" is treated as Oci. The lost-connection
			// args upper-case the name first.
			if (toolKit == "ODBC")
				m_toolKit = ServerToolkit.Odbc;
			else
				m_toolKit = ServerToolkit.Oci;
		}

		internal ConnectionFailedEventArgs(mMIConnectionEventData data)
		{
			m_data = data;
			m_changed = false;
			if (data.GetToolkit() == "ODBC")
				m_toolKit = ServerToolkit.Odbc;
			else
				m_toolKit = ServerToolkit.Oci;		
		}

		/// <summary>
		/// To handle connection string properties
		/// </summary>
		public virtual string ConnectionString
		{
			get
			{
				return m_data.GetConnString();
			}
			// This setter (and its lost-connection override) writes through to the native data and
			// is the only place that sets the changed flag.
			set
			{
				m_data.SetConnString(value);
				m_changed = true;
			}
		}

		/// <summary>
		/// If changes happen in connection string
		/// </summary>
		public bool ConnectionStringChanged
		{
			get
			{
				return m_changed;
			}
		}

		/// <summary>
		/// Check database kits is OCI or ODBC
		/// </summary>
		public ServerToolkit Toolkit
		{
			get
			{
				return m_toolKit;
			}
		}
	}

	/// <summary>
	/// Data used in ConnectionLostEventHandler
	/// </summary>
	public sealed class ConnectionLostEventArgs : ConnectionFailedEventArgs
	{
		private mMIConnectionLostEventData  m_LEdata;

		internal ConnectionLostEventArgs(mMIConnectionLostEventData data) :base(data.GetToolkit().ToUpper(), false)
		{
			m_LEdata = data;
		}

		/// <summary>
		/// The base's event data is not set by this constructor; the string is read and written
		/// through the lost-connection data, which shares the native event data.
		/// </summary>
		public override string ConnectionString
		{
			get
			{
				return m_LEdata.GetConnString();
			}
			set
			{
				m_LEdata.SetConnString(value);
				m_changed = true;
			}
		}
	
		/// <summary>
		/// To handle if Connection is lost or not
		/// </summary>
		public bool ConnectionFlag
		{
			// Reads and writes go straight to the native event data; nothing is cached here.
			get
			{
				return m_LEdata.GetConnFlag();
			}
			set
			{
				m_LEdata.SetConnFlag(value);
			}
		}
		
		/// <summary>
		/// Retry count to reestablish connection
		/// </summary>
		public int RetryCount
		{
			get
			{
				return m_LEdata.GetRetryCount();
			}
		}
	}
}
