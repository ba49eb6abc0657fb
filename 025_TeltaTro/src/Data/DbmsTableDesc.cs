/*
 * Describes one DBMS table by owner, name and full name, and serves as its own table definition
 * and data source definition. Native table enumeration builds it through the internal constructor,
 * which also records the connection name. The public constructors build it from plain strings, for
 * example as a filter for table enumeration. Both definition views report the current session's
 * DBMS connection collection as their provider.
 */
using System;
using System.Collections.Specialized;
using TeltaTro.Engine;
using TeltaTro.Data.Provider;
using TeltaTro.DBMSWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Describes a DBMS table.	
	/// </summary>
	public sealed class DbmsTableDesc : IDataSourceNamedTable, ITableDefinition, IDataSourceDefinition
	{
		/// <summary>
		/// Only the internal constructor sets this; every public constructor, including the copy
		/// constructor, leaves it empty.
		/// </summary>
		private string _connectionName	= "";
		private string _owner			= "";
		private string _name			= "";
		private string _fullTableName	= "";

		/// <summary>Constructor.   			</summary>		
		public DbmsTableDesc()
		{
		}
		/// <summary>Constructor.  			</summary>	
		public DbmsTableDesc(string owner, string name)
		{
			_owner = owner;
			_name = name;
			// With no full name supplied, the full name equals the plain name, so ("dbo",
			// "Orders") gives FullTableName "Orders", not an owner-qualified form.
			_fullTableName	= name;
		}
		/// <summary>Constructor with full table name.  			</summary>	
		public DbmsTableDesc(string owner, string name, string fullTableName)
		{
			_owner = owner;
			_name = name;
			_fullTableName	= fullTableName;
		}
		/// <summary>Constructor used by internal code</summary>
		internal DbmsTableDesc(string connectionName, mDBMSTableDesc table)
		{
			_connectionName = connectionName;
			_owner = table.Owner();
			_name	= table.Name();
			_fullTableName	= table.FullTableName();
		}

		/// <summary>Copy constructor</summary>
		public DbmsTableDesc(DbmsTableDesc table)
		{
			_owner = table.Owner;
			_name	= table.Name;
			_fullTableName	= table.FullTableName;
		}
		/// <summary>Returns table name as string. </summary>
		public override string ToString()
		{
			return _name;
		}
		/// <summary>Table name</summary>
		public string Name
		{
			get
			{
				return  _name;
			}
		}
		/// <summary>Table Owner</summary>
		public string Owner
		{
			get
			{
				return _owner;
			}
		}
		/// <summary>fullTableName</summary>
		public string FullTableName
		{
			get
			{
				return _fullTableName;
			}
		}

		#region IDataSourceNamedTable Members

		string IDataSourceNamedTable.SchemaName
		{
			get { return this.Owner; }
		}

		string IDataSourceNamedTable.TableName
		{
			get { return this.Name; }
		}

		#endregion

		#region ITableDefinition Members
		IDataProvider ITableDefinition.DataProvider
		{
			// Read from the current session on each access rather than stored, so the result
			// follows whichever session is current.
			get { return Session.Current.Catalog.DbmsConnections; }
		}

		IDataSourceDefinition ITableDefinition.DataSourceDefinition
		{
			get
			{
				// The descriptor acts as its own data source definition, and the setter below
				// throws, so this cannot be redirected.
				return this;
			}
			set
			{
                throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Neither definition view carries custom metadata; both return null rather than an empty
		/// dictionary.
		/// </summary>
		StringDictionary ITableDefinition.CustomMetadata
		{
			get { return null; }
		}

		#endregion
		
		#region IDataSourceDefinition Members

		IDataProvider IDataSourceDefinition.DataProvider
		{
			get { return Session.Current.Catalog.DbmsConnections; }
		}

		StringDictionary IDataSourceDefinition.CustomMetadata
		{
			get { return null; }
		}
		#endregion

		internal string ConnectionName
		{
			get { return _connectionName; }
		}
	}
}
