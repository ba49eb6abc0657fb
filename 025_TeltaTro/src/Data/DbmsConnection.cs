using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using TeltaTro.Data.Provider;
using TeltaTro.Engine;
using TeltaTro.DBMSWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Used to report connection failure exceptions
	/// </summary>
	public class DbmsConnectionException : ApplicationException
	{
		/// <summary>
		/// Constructors that do not take a toolkit and connection string leave these at their
		/// default values.
		/// </summary>
		private ServerToolkit _toolkit;
		private string	_connectionString;

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException()
		{}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException(ServerToolkit toolkit, string connectionString)
		{
			_toolkit = toolkit;
			_connectionString = connectionString;
		}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException(string message):base(message)
		{}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException(string message,
			ServerToolkit toolkit, string connectionString):base(message)
		{
			_toolkit = toolkit;
			_connectionString = connectionString;
		}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException(string message, System.Exception inner):base(message, inner)
		{}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnectionException(string message, System.Exception inner,
			ServerToolkit toolkit, string connectionString):base(message, inner)
		{
			_toolkit = toolkit;
			_connectionString = connectionString;
		}

		/// <summary>
		/// The toolkit that triggered the exception (Oci or Odbc)
		/// </summary>
		public ServerToolkit ServerToolkit
		{
			get
			{
				return _toolkit;
			}
		}
	
		/// <summary>
		/// The connection string
		/// </summary>
		public string ConnectString
		{
			get
			{
				return _connectionString;
			}
		}
		
	}

	/// <summary> 
	/// An active DBMS connection, managed by the engine. Used when loading tables. 
	/// </summary> 
	public sealed class DbmsConnection : IDisposable, IDataSourceMetadata, IDataSource
	{
		/// <summary>
		/// Null once the connection is disconnected or disposed. IsClosed and the Enum methods
		/// treat null as closed.
		/// </summary>
		private mDBMSConnection _mConnection;
		
		private string _dsName = "";
		
		private string _connectionString = string.Empty;
		
		private ServerToolkit _toolkit;
		private string _driverName = string.Empty;

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnection() {}

		/// <summary>
		/// Constructor
		/// </summary> 
		internal DbmsConnection(mDBMSConnection connection)
		{
			_mConnection = connection;
			_dsName = _mConnection.GetDSName();
			_connectionString = _mConnection.GetConnectionString();
			_driverName = _mConnection.GetDriverName();
			// The comparison ignores case. Any driver name other than ORAINET leaves _toolkit at
			// its default value.
			if(String.Compare(_driverName, "ORAINET", true) == 0)
				_toolkit = ServerToolkit.Oci;
		}

		/// <summary> 
		/// Retrieves unique integer handle for the connection 
		/// </summary> 
		/// <returns> handle </returns> 
		internal int Handle()
		{
			// -1 marks a released connection. The collection's Disconnect returns false for any
			// handle not above zero.
			if (_mConnection == null) return -1;
			return _mConnection.Handle();
		}

		/// <summary> 
		/// Disconnect from a database server. 
		/// </summary> 
		/// <remarks> It is not necessary to call Disconnect if the application is terminating immediately.</remarks> 
		/// <returns> True if the disconnect operation was successful, otherwise false.</returns> 
		public bool Disconnect()
		{
			// The native object is released only when the collection reports success. On failure
			// this connection stays open and usable.
			bool bRet = false;
			if (_mConnection != null)
			{
				int handle = _mConnection.Handle();
				// The collection throws ArgumentException if this handle was not recorded by its
				// Connect method.
				bRet = Session.Current.Catalog.DbmsConnections.Disconnect(handle);
				if (bRet)
				{
					_mConnection.Dispose();
					_mConnection = null;
				}
			}
			else
			{
				// Calling Disconnect a second time, or after Dispose, ends here.
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.DBMS.DisconnectedConnection"));
			}
			return bRet;
		}

		/// <summary>
		/// Returns the DSName 
		/// </summary> 
		public override string ToString()
		{
			return _dsName;
		}


		/// <summary>
		/// The connection string for the connection, that can be passed to the connection
		/// factory method to reconnect. Note that in the case of ODBC a DSN connection string
		/// will automatically be created if there is a valid DSN on the client and you connect
		/// with an explicit connection string.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
		}

		/// <summary>
		/// The toolkit used for this connection.
		/// </summary>
		public ServerToolkit Toolkit
		{
			get
			{
				return _toolkit;
			}
		}


		internal string DriverName
		{
			get
			{
				return _driverName;
			}
		}

		public string DSName
		{
			get
			{
				return this._dsName;
			}
		}

		public DbmsOwnerDescEnumerator EnumOwners()
		{
			if (null == _mConnection)
				return null;
			return new DbmsOwnerDescEnumerator(_mConnection);
		}

		public DbmsTableDescEnumerator EnumTables(DbmsTableDesc tableFilter, DbmsTableType tableType)
		{
			if (null == _mConnection)
				return null;
			mDBMSTableDesc mTable = new mDBMSTableDesc(tableFilter.Owner, tableFilter.Name);
			// The cast through int requires DbmsTableType and mDBMSTableType to keep the same
			// numeric values.
			mDBMSTableType mType = (mDBMSTableType)(int)tableType;
			return new DbmsTableDescEnumerator(DSName, _mConnection, mTable, mType);
		}

		public DbmsColumnDescEnumerator EnumColumns(DbmsTableDesc table)
		{
			if (null == _mConnection)
				return null;
			mDBMSTableDesc mTable = new mDBMSTableDesc(table.Owner, table.Name);
			return new DbmsColumnDescEnumerator(_mConnection, mTable);
		}

		public string BuildFullTableName(string strOwner, string strName)
		{
			return _mConnection.BuildFullTableName(strOwner, strName);
		}

		/// <summary>
		/// Returns true if the connection is still valid. 
		/// </summary>
		public bool TestConnection()
		{
			if (_mConnection != null)
				return _mConnection.TestConnection();
			else
				return false;
			
		}
				
		/// <summary> 
		/// Disposes of the instance by releasing the underlying native resources. 
		/// Disconnect isn't called on the connection, so the application needs 
		/// to do that explicitly, if it wants to.
		/// </summary>
		/// <returns>void</returns>
		public void Dispose()
		{
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the native wrapper on both the dispose and the finalizer paths. Because the
        /// field is nulled, later calls do nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
                if (_mConnection != null)
                {
                    _mConnection.Dispose();
                    _mConnection = null;
                }
        }

        ~DbmsConnection()
        {
            Dispose(false);
        }

		System.Collections.Generic.IEnumerable<string> IDataSourceMetadata.GetSchemas()
		{
			return new DbmsDataSourceOwnerEnumerator(EnumOwners());
		}

		System.Collections.Generic.IEnumerable<string> IDataSourceMetadata.GetSupportedTableTypes()
		{
			// These names must match the strings GetSchemaNamedTables compares against, since both
			// sides use the enum's ToString.
			string[] supportedTypes = new string[5];
			supportedTypes[0] = DbmsTableType.Table.ToString();
			supportedTypes[1] = DbmsTableType.View.ToString();
			supportedTypes[2] = DbmsTableType.Alias.ToString();
			supportedTypes[3] = DbmsTableType.Systable.ToString();
			supportedTypes[4] = DbmsTableType.Synonym.ToString();
			return supportedTypes;
		}

		IEnumerable<IDataSourceNamedTable> IDataSourceMetadata.GetSchemaNamedTables(string schemaName, string[] tableTypes)
		{
			// "%" is the catalog wildcard, so every table of the schema is listed.
			DbmsTableDesc tableFilter = new DbmsTableDesc(schemaName, "%");
			DbmsTableType tableTypesConvertToDbmsType = DbmsTableType.Unknown;
			// Recognized names are OR-ed together, so DbmsTableType acts as a flag set. The
			// comparison is case-sensitive. A null or empty array passes Unknown.
			if (null != tableTypes && tableTypes.Length >= 1)
			{
				foreach (string tableType in tableTypes)
				{
					DbmsTableType currentTableType = DbmsTableType.Unknown;
					if (tableType.Equals(DbmsTableType.Table.ToString()))
						currentTableType = DbmsTableType.Table;
					else if (tableType.Equals(DbmsTableType.View.ToString()))
						currentTableType = DbmsTableType.View;
					else if (tableType.Equals(DbmsTableType.Alias.ToString()))
						currentTableType = DbmsTableType.Alias;
					else if (tableType.Equals(DbmsTableType.Systable.ToString()))
						currentTableType = DbmsTableType.Systable;
					else if (tableType.Equals(DbmsTableType.Synonym.ToString()))
						currentTableType = DbmsTableType.Synonym;

					if (tableTypesConvertToDbmsType == DbmsTableType.Unknown)
						tableTypesConvertToDbmsType = currentTableType;
					else
						tableTypesConvertToDbmsType |= currentTableType;
				}
			}
			return this.EnumTables(tableFilter, tableTypesConvertToDbmsType);
		}

		IDataSourceDefinition IDataSource.Definition
		{
			get
			{
				// A new definition is built on each read, tied to the current session's connection
				// collection.
				return new DbmsDataSourceConnectionDefinition(Session.Current.Catalog.DbmsConnections, _connectionString, _toolkit);
			}
		}

		void IDataSource.Close()
		{
			// Goes through Disconnect, so closing an already closed source throws
			// ArgumentException.
			this.Disconnect();
		}

		bool IDataSource.IsClosed
		{
			get { return (_mConnection == null); }
		}

		string IDataSource.PreferredName
		{
			get { return DSName; }
		}

		/// <summary>
		/// Subscribing or unsubscribing any of these close events throws NotSupportedException.
		/// </summary>
		event System.ComponentModel.CancelEventHandler IDataSource.DataSourceCloseRequestedEvent
		{
			add
			{
				throw new NotSupportedException();
			}
			remove
			{
				throw new NotSupportedException();
			}
		}

		event ClosingEventHandler IDataSource.DataSourceClosingEvent
		{
			add
			{
				throw new NotSupportedException();
			}
			remove
			{
				throw new NotSupportedException();
			}
		}

		event ClosedEventHandler IDataSource.DataSourceClosedEvent
		{
			add
			{
				throw new NotSupportedException();
			}
			remove
			{
				throw new NotSupportedException();
			}
		}

		#region DbmsDataSourceOwnerEnumerator
		/// <summary>
		/// GetEnumerator returns this same object, and foreach disposes it at the end, which drops
		/// the wrapped enumerator. Only one pass is possible.
		/// </summary>
		internal class DbmsDataSourceOwnerEnumerator : IEnumerable<string>, IEnumerator<string>
		{
			private DbmsOwnerDescEnumerator _dbmsOwnerDescEnumerator;

			internal DbmsDataSourceOwnerEnumerator(DbmsOwnerDescEnumerator dbmsOwnerDescEnumerator)
			{
				_dbmsOwnerDescEnumerator = dbmsOwnerDescEnumerator;
			}

			#region IEnumerable<string> Members

			public IEnumerator<string> GetEnumerator()
			{
				return this;
			}

			#endregion

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this;
			}

			#endregion

			#region IEnumerator<string> Members

			public string Current
			{
				get { return _dbmsOwnerDescEnumerator.Current; }
			}

			#endregion
            public void Dispose()
            {
                if (_dbmsOwnerDescEnumerator != null)
                    _dbmsOwnerDescEnumerator.Dispose();
                _dbmsOwnerDescEnumerator = null;
            }
			#region IEnumerator Members

			object System.Collections.IEnumerator.Current
			{
				get { return _dbmsOwnerDescEnumerator.Current; }
			}

			public bool MoveNext()
			{
				return _dbmsOwnerDescEnumerator.MoveNext();
			}

			public void Reset()
			{
				_dbmsOwnerDescEnumerator.Reset();
			}

			#endregion
		}
		#endregion
		
		#region DbmsDataSourceConnectionDefinition
		internal class DbmsDataSourceConnectionDefinition : IDataSourceDefinition
		{
			private DbmsConnectionCollection _dp;
			private string _connectionString;
			private ServerToolkit _toolkit;
            
			internal DbmsDataSourceConnectionDefinition(DbmsConnectionCollection dp,
				string connectionString, ServerToolkit toolkit)
			{
				_dp = dp;
				_connectionString = connectionString;
				_toolkit = toolkit;	
			}

			public TeltaTro.Data.Provider.IDataProvider DataProvider
			{
				get { return this._dp; }
			}

			public StringDictionary CustomMetadata
			{
				get { throw new NotSupportedException(); }
			}
		}

		#endregion

	}
}
