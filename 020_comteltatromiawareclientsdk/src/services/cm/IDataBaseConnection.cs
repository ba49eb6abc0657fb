namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This interface expesses properties and methods for managing contents stored in a database
	/// </summary>
	public interface IDataBaseConnection : IConnection
	{

		/// <summary>
		/// Get/set the type of the database management system
		/// </summary>
		DataBaseTypeConnection DataBaseType
		{
			get;set;
		}

		/// <summary>
		/// Get/set the user that will be connected to the database.
		/// </summary>
		string DataBaseUser
		{
			get;set;
		}

		/// <summary>
		/// Gets/sets the password that will be used to connect to the database
		/// </summary>
		string DataBasePassword
		{
			// Held as plain string alongside the user; any code that logs or serialises a
			// connection sees it as well.
			get;set;
		}

		/// <summary>
		/// Get/set the Java driver serializable class for connecting to the
		/// database.
		/// </summary>
		string DriverClass
		{
			// Holds a Java class name as a string even on this .NET client, so the server, not
			// this process, uses it.
			get;set;
		}

		/// <summary>
		/// Get/Set the server to connect to
		/// </summary>
		string ServerName
		{
			get;set;
		}

		/// <summary>
		/// Get/set the port for the database server that the Content Store is
		/// using for TCP connections
		/// </summary>
		string Port
		{
			// Kept as a string rather than a number, so no range check is implied by the type.
			get;set;
		}

		/// <summary>
		/// Get/Set the name of the database that holds the Content Store.
		/// </summary>
		string DatabaseName
		{
			get;set;
		}
	}
}
