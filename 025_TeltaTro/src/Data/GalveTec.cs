using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.DataAccessWrapper;


namespace TeltaTro.Data
{
	/// <summary>
	/// Base exception thrown by SQL.NET.
	/// </summary>
	public class MIException: System.SystemException
	{
		internal MIException()
		{}
		internal MIException(string message): base(message)
		{}
		internal MIException(string message, System.Exception inner): base(message, inner)
		{}
	}

	/// <summary>
	/// Represents a SQL statement or stored procedure to execute against a data source.
	/// </summary>
	/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec"]/*'/>
	[ToolboxItem(false)]
	public sealed class GalveTec : System.ComponentModel.Component, System.Data.IDbCommand, System.ICloneable
	{
		#region Private Properties
		private MIConnection m_Connection;
		private string m_Query;
		private mMIParameterCollection m_ParamList ;  //Holds prepared statement input parameters
		private mMISQLStatement m_Stmt;
		private bool m_IsPrepared;
		private bool m_geometryTransient;

        /// <summary>
        /// Releases the prepared statement and parameter list, so the next execute prepares again.
        /// </summary>
        internal void UnPrepare()
        {
            m_IsPrepared = false;
            if (m_Stmt != null)
                m_Stmt.Dispose();
            if (m_ParamList != null)
                m_ParamList.Dispose();
            m_Stmt = null;
            m_Query = null;
            m_ParamList = null;
        }

		/// <summary>
		/// Ties the parameter collection to this command and reads the UseTransients app setting;
		/// if that setting is absent, transients stay off.
		/// </summary>
		private void Init()
		{
			m_Parameters.Command = this;

			string useTransients = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Data.UseTransients"];
			if (useTransients != null)
				m_geometryTransient = String.Compare(useTransients, "true", true) == 0;
		}

		private string			m_CommandText		= String.Empty;
		private int				m_CommandTimeout	= 30; 
		private CommandType		m_CommandType		= CommandType.Text;
		private	MIParameterCollection	m_Parameters		= new MIParameterCollection();
		private UpdateRowSource	m_UpdateRowSource	= UpdateRowSource.Both;

		#endregion


		#region Constructors and Destructor

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.GalveTec"]/*'/>
		public GalveTec()
		{
			Init();
		}
		/// <overloads>Initializes a new instance of the <c>GalveTec</c> class.</overloads>
		/// <summary>
		/// Overloaded. Initializes a new instance of the <c>GalveTec</c> class.
		/// </summary>
		/// <param name="commandText">The query to use.</param>
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.GalveTec1"]/*'/>
		public GalveTec(string commandText)
		{
			Init();
			this.CommandText = commandText;
		}

		/// <summary>
		/// Overloaded. Initializes a new instance of the <c>GalveTec</c> class.
		/// </summary>
		/// <param name="commandText">The query to use.</param>
		/// <param name="connection">The connection to use.</param>
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.GalveTec2"]/*'/>
		public GalveTec(string commandText, MIConnection connection)
		{
			Init();
			this.Connection = connection;
			this.CommandText = commandText;
		}

		/// <summary>
		/// Releases the resources used by this <c>GalveTec</c>.
		/// </summary>
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Dispose"]/*'/>
		public new void Dispose()
		{
			UnPrepare();
			m_CommandText = null;
			m_Connection = null;
			m_Parameters = null;

			m_Query = null;
			m_ParamList = null;
			m_Stmt = null;

			m_IsPrepared = false;
			base.Dispose();
		}

		#endregion

		#region Public Property

		/// <summary>
		/// Gets or sets whether the <c>GalveTec</c> uses transients when loading geometries. Set to false to prevent creation of transients.
		/// The default value is the value of the UseTransients setting in the application configuration file.
		/// </summary>
		public bool UseTransients { get { return m_geometryTransient; } set { m_geometryTransient = value; } }

		#endregion

		#region Public Methods

		object System.ICloneable.Clone()
		{
			// The interface clone returns null; use the typed Clone method for a real copy.
			return null;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Clone"]/*'/>
		public GalveTec Clone()
		{
			// Setting properties on the new command resets its preparation, so the copy is always
			// prepared afresh.
			GalveTec newCommand = new GalveTec(CommandText, Connection);
			newCommand.UpdatedRowSource = UpdatedRowSource;
			newCommand.CommandType = CommandType;
			newCommand.CommandTimeout = CommandTimeout;
			((IDbCommand)newCommand).Transaction = ((IDbCommand)this).Transaction;

			foreach (MIParameter parameter in Parameters)
			{
				newCommand.Parameters.Add(parameter.ParameterName, parameter.MIDbType, parameter.Size,
					parameter.Direction, parameter.IsNullable, parameter.Precision, parameter.Scale,
					parameter.SourceColumn, parameter.SourceVersion, parameter.Value);
			}

			return newCommand;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Cancel"]/*'/>
		public void Cancel()
		{
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.CreateParameter"]/*'/>
		public MIParameter CreateParameter()
		{
			return new MIParameter();
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteNonQuery"]/*'/>
		public int ExecuteNonQuery()
		{
			// Prepares on demand, so changing text, type or connection between executions is
			// picked up.
			if ((!m_IsPrepared) || (m_Stmt == null))
				Prepare();
		
			int retValue = m_Stmt.ExecuteNonQuery();
		
			// A negative count from the engine is treated as a failure, not as "rows unknown".
			if (retValue < 0)
				throw new MIException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(
					Session.Current.Resources.GetString("TeltaTro.Data.ExecuteNonQuery", CommandText)));
		
			return retValue;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteReader"]/*'/>
		public MIDataReader ExecuteReader(CommandBehavior behavior)
		{
			MIDataReader reader = ExecuteReader();

			// Only CloseConnection is acted on; all other behavior flags are ignored.
			if (reader != null && ((behavior & System.Data.CommandBehavior.CloseConnection) != 0))
				reader.CloseConnection = true;

			return reader;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteReader1"]/*'/>
		public MIDataReader ExecuteReader()
		{
			if ((!m_IsPrepared) || (m_Stmt == null))
				Prepare();
		
			mMISequentialCursor s = m_Stmt.ExecuteSequentialCursor();
		
			if (s == null)
				throw new MIException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(
					Session.Current.Resources.GetString("TeltaTro.Data.ExecuteReader", CommandText)));
		
			return new MIDataReader(this, s);
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteReader2"]/*'/>
		public MIScrollableReader ExecuteScrollableReader(CommandBehavior behavior)
		{
			MIScrollableReader reader = ExecuteScrollableReader();

			if (reader != null && ((behavior & System.Data.CommandBehavior.CloseConnection) != 0))
				reader.CloseConnection = true;

			return reader;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteReader3"]/*'/>
		public MIScrollableReader ExecuteScrollableReader()
		{
			if ((!m_IsPrepared) || (m_Stmt == null))
				Prepare();
		
			mMIScrollableCursor s = m_Stmt.ExecuteScrollableCursor();
		
			if (s == null)
				throw new MIException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(
					Session.Current.Resources.GetString("TeltaTro.Data.ExecuteScrollableReader", CommandText)));
		
			return new MIScrollableReader(this, s);
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteScalar"]/*'/>
		public object ExecuteScalar()
		{
			if ((!m_IsPrepared) || (m_Stmt == null))
				Prepare();
		
			object value = null;

			AllTypeWrapper.AllType item = m_Stmt.ExecuteScalar();

			if (item != null)
				value = AllTypeToObject.GetValue(item);

			return value;
		}

		internal Table CreateResultSet(string tableAlias, bool bInitiallyEmpty)
		{
			// This checks m_Query, not m_Stmt, to decide whether the command must be prepared
			// again.
			if ((!m_IsPrepared) || (m_Query == null))
				Prepare();

			TableInfoResultSet tableInfo = new TableInfoResultSet(tableAlias, m_Query, m_Stmt, bInitiallyEmpty);
			return m_Connection.Catalog.CreateTable(tableInfo);
		}

		/// <summary>
		/// Executes the query and returns a <c>ResultSetFeatureCollection</c>.
		/// </summary>
		/// <returns>A <c>ResultSetFeatureCollection</c> object containing data returned by the query.</returns>
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteFeatureCollection"]/*'/>
		public IResultSetFeatureCollection ExecuteFeatureCollection()
		{
			return ExecuteFeatureCollection("Query");
		}

		/// <summary>
		/// Overloaded. Executes the query and returns a <c>ResultSetFeatureCollection</c>.
		/// </summary>
		/// <param name="alias">The alias of table to be created as a result of this query's execution.</param>
		/// <returns>A <c>ResultSetFeatureCollection</c> object containing data returned by the query.</returns>
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.ExecuteFeatureCollection1"]/*'/>
		public IResultSetFeatureCollection ExecuteFeatureCollection(string alias)
		{
			// The alias passes through GetValidTableName, so the created table may get a different
			// name than requested.
			return new ResultSetFeatureCollection(CreateResultSet(
				Session.Current.Catalog.GetValidTableName(null, alias), false) );
		}

		/// <summary>
		/// Overloaded. Executes the query and applies the result to the specified <c>Table</c>.
		/// </summary>
		/// <param name="fc">An existing data feature collection to which this query's result will be applied.</param>
		/// <param name="mode">Indicates how to apply this query's results to the existing feature collection, as follows:
		///     <para><b>Merge</b>&#9; Replace the contents of feature collection with query results (default).</para>
		///     <para><b>AddTo</b>&#9; Combine feature collection with query results.</para>
		///     <para><b>RemoveFrom</b> Remove query results from feature collection.</para>
		/// </param>
		/// <returns><c>IResultSetFeatureCollection</c> indicates query results, or <c>null</c> if results is empty.</returns>
		public IResultSetFeatureCollection ExecuteFeatureCollection(IResultSetFeatureCollection fc,
			ResultSetCombineMode mode)
		{
			if (!Enum.IsDefined(typeof(ResultSetCombineMode), mode))
				throw new ArgumentOutOfRangeException("mode");

			if (fc == null)
				throw new ArgumentNullException("fc");

			if ((!m_IsPrepared) || (m_Query == null))
				Prepare();

			string tableName = m_Stmt.GetPrimaryTableAlias();
			// The query's primary table must be the collection's base table; otherwise the keys
			// read would belong to another table.
			if (tableName == null || m_Connection.Catalog.GetTable(tableName) != fc.BaseTable)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.ExecuteFeatureCollectionRS"));

			MIDataReader reader = ExecuteReader();
			try
			{
				// Merge clears the collection first, then adds every row's key.
				if (mode == ResultSetCombineMode.Merge)
					fc.Clear();

				while (reader.MoveNext())
				{
					if (mode == ResultSetCombineMode.AddTo || mode == ResultSetCombineMode.Merge)
						fc.Add(reader.GetKey());
					else if (mode == ResultSetCombineMode.RemoveFrom)
						fc.Remove(reader.GetKey());
				}
			}
			finally
			{
				// The reader is closed even when Add or Remove throws.
				reader.Close();
			}
			return fc;
		}

		/// <summary>
		/// Overloaded. Executes the query and applies the result to the specified <c>Table</c>.
		/// </summary>
		/// <param name="mfc">A multi-table feature collection to which this query's result will be applied.</param>
		/// <param name="mode">Indicates how to apply this query's results to the existing feature collection, as follows:
		///     <para><b>Merge</b>&#9; Replace the contents of feature collection with query results (default).</para>
		///     <para><b>AddTo</b>&#9; Combine feature collection with query results.</para>
		///     <para><b>RemoveFrom</b> Remove query results from feature collection.</para>
		/// </param>
		/// <returns><c>IResultSetFeatureCollection</c> indicates query results, or <c>null</c> if results is empty.</returns>
		public IResultSetFeatureCollection ExecuteFeatureCollection(MultiResultSetFeatureCollection mfc,
			ResultSetCombineMode mode)
		{
			if (!Enum.IsDefined(typeof(ResultSetCombineMode), mode))
				throw new ArgumentOutOfRangeException("mode");

			if (mfc == null)
				throw new ArgumentNullException("mfc");
			
			if ((!m_IsPrepared) || (m_Query == null))
				Prepare();

			string tableName = m_Stmt.GetPrimaryTableAlias();
			if (tableName == null)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.ExecuteFeatureCollectionRS"));

			if (mode == ResultSetCombineMode.Merge)
				mfc.Clear();

			Table table = m_Connection.Catalog.GetTable(tableName);
			// Merge has already cleared the collection, so here fc is null unless its table was
			// found again.
			IResultSetFeatureCollection fc = mfc[table];

			if (fc == null && mode != ResultSetCombineMode.RemoveFrom)
			{
				Table newTable = CreateResultSet(Session.Current.Catalog.GetValidTableName(null, "Query"), false);
				newTable.SessionInfo.UserBrowse = false;
				fc = new ResultSetFeatureCollection(newTable);
				// An empty result table is closed rather than added, and null is returned.
				if (fc.Count > 0)
					mfc.Add(fc);
				else
				{
					fc = null;
					newTable.Close();
				}
				return fc;
			}

			if (fc != null)
			{
				ExecuteFeatureCollection(fc, mode);
				// A collection left empty is removed from the multi-table collection, and null is
				// returned.
				if (fc.Count == 0)
				{
					mfc.Remove(fc);
					fc = null;
				}
				return fc;
			}
			return null;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Prepare"]/*'/>
		public void Prepare()
		{
			// Any earlier statement is released first, so a failed prepare never leaves a stale
			// statement in use.
			UnPrepare();
		
			if (m_Connection == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.MissingConnection"));
		
			if (m_Connection.State != ConnectionState.Open || m_Connection.Catalog == null ||
				m_Connection.Catalog.Engine == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.InvalidConnection"));

			mMIDataAccessEngine engine = m_Connection.Catalog.Engine;

			m_Query = m_CommandText;
			if (m_CommandType == CommandType.TableDirect)
			{
				// TableDirect treats CommandText as a table name and quotes it, for example
				// "Cities" becomes SELECT "Cities".* FROM "Cities".
				m_Query = "SELECT \"" + m_CommandText + "\".* FROM \"" + m_CommandText + "\"";
			}

			m_ParamList = new mMIParameterCollection();

			// Parameters are copied into the engine collection at this point; later changes to
			// them take effect only after the command is prepared again.
			foreach (MIParameter param in m_Parameters)
				m_ParamList.Add(param, param.ObjectHandler);

			m_Stmt = engine.SQLEngine().Prepare(m_Query, m_ParamList);

			if (m_Stmt == null)
			{
				UnPrepare();
				throw new MIException(TeltaTro.Engine.CoreEngineException.ConcatIxbemexMessage(
					Session.Current.Resources.GetString("TeltaTro.Data.Prepare", CommandText)));
			}

			m_IsPrepared = true;
		}

		#endregion

		#region Public Properties

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.CommandText"]/*'/>
		public string CommandText
		{
			get{ return m_CommandText; }
			set
			{
				UnPrepare();
				m_CommandText = value;
			}
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.CommandTimeout"]/*'/>
		public int CommandTimeout
		{
			get{ return m_CommandTimeout; }
			set{ m_CommandTimeout = value; }
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.CommandType"]/*'/>
		public CommandType CommandType
		{
			get{ return m_CommandType; }
			set
			{
				// Stored procedures are rejected before the current preparation is touched.
				if (value == CommandType.StoredProcedure)
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.CommandType.StoredProcedure"));

				UnPrepare();
				m_CommandType = value;
			}
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Connection"]/*'/>
		public MIConnection Connection
		{
			get{ return m_Connection; }
			set
			{
				UnPrepare();
				m_Connection = value;
			}
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.Parameters"]/*'/>
		public MIParameterCollection Parameters
		{
			get{ return m_Parameters; }
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="GalveTec.UpdatedRowSource"]/*'/>
		public UpdateRowSource UpdatedRowSource
		{
			get{ return m_UpdateRowSource; }
			set{ m_UpdateRowSource = value; }
		}
		#endregion

		#region IDbCommand Members

		System.Data.IDbConnection IDbCommand.Connection
		{
			get{ return m_Connection; }
			set
			{
				UnPrepare();
				m_Connection = (MIConnection)value;
			}
		}

		IDbDataParameter IDbCommand.CreateParameter()
		{
			return CreateParameter();
		}

		IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		IDataReader IDbCommand.ExecuteReader()
		{
			return ExecuteReader();
		}

		IDataParameterCollection IDbCommand.Parameters
		{
			get{ return m_Parameters; }
		}

		IDbTransaction IDbCommand.Transaction
		{
			// Transactions are not supported; the getter always returns null and any assigned
			// value is discarded.
			get{ return null; }
			set{}
		}
		#endregion
	}
}
