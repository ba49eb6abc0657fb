namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This interface exposes properties and methods for managing connections and permissions granted to
	/// this connection
	/// </summary>
	public interface IDataSource
	{
		/// <summary>
		/// get the name of the datasource
		/// </summary>
		string Name
		{
			// Read-only; renaming goes through IDomain.RenameDataSource, which takes the old and
			// new names.
			get;
		}

		/// <summary>
		/// Gets the description of this datasource (this name is shown to end users in 
		/// the data browser.
		/// </summary>
		string Description
		{
			get;
		}
		
		/// <summary>
		/// get/set the type of IConnection object which specifies how to
		/// access the data
		/// </summary>
		IConnection Connection
		{
			// The concrete connection type, such as a database or file connection, decides which
			// extra settings apply.
			get;set;
		}

		/// <summary>
		/// Get/set the information and defining characteristics of the connection
		/// pool for this datasource.
		/// </summary>
		IConnectionPool ConnectionPool
		{
			get;set;
		}

		/// <summary>
		/// gets a list of permissions connected to this datasource
		/// </summary>
		ICMCAccess[] Permissions
		{
			// Read-only array; each entry is replaced or removed per user name through the methods
			// below.
			get;
		}

		/// <summary>
		/// this method sets a permission of this datasource
		/// </summary>
		void SetPermission(ICMCAccess permission);

		/// <summary>
		/// remove a permission from this datasource
		/// </summary>
		void RemovePermission(string userName);
		
		/// <summary>
		/// get a permission of this datasource
		/// </summary>
		ICMCAccess GetPermission(string userName);

		/// <summary>
		/// get table information from a DataSource
		/// Table information includes name, coordsys and attributes
		/// </summary>
		ITableInfo GetTableInfo(string tableName);

		/// <summary>
		/// get a list of all tables who within this datasource
		/// </summary>
		string[] AvailableTables
		{
			// Table names listed here are the values GetTableInfo accepts.
			get;
		}

	}
}
