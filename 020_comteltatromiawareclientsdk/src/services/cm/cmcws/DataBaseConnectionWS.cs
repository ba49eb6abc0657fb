using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
  // Summary:
  //		Database connection class.
	internal class DataBaseConnectionWS : ConnectionWS, IDataBaseConnection
	{
    #region constructors

    // Summary:
    //		Constructor.
    internal DataBaseConnectionWS (string id, string databaseName, string server, string port, string driverClass, 
      string user, string password, NameValueCollection driverProperties, DataBaseTypeConnection type)
			: base(id, (string)null, driverProperties, ConnectionType.DBMS)
		{
			DataBaseType = type;
			DatabaseName = databaseName;
			ServerName = server;
			Port = port;
			DriverClass = driverClass;
			DataBaseUser = user;
			DataBasePassword = password;
		}

    // Summary:
    //		Constructor which create DataBaseConnectionWS object from stub object.
    internal DataBaseConnectionWS(DataSourceWS parent, JDBCConnectionType connection) 
			: base(parent, connection)
		{
			// Casts the stub type by numeric value; the two enums must keep matching numbers.
			DataBaseType = (DataBaseTypeConnection)Enum.ToObject(typeof(DataBaseTypeConnection), ((DBConnectionType)connection).databaseType);
			DataBaseUser = ((DBConnectionType)connection).UserName;
			DataBasePassword = ((DBConnectionType)connection).Password;
			DriverClass =  connection.DriverClass;
			ServerName = ((DBConnectionType)connection).ServerName;
			Port = ((DBConnectionType)connection).Port;
			DatabaseName = ((DBConnectionType)connection).DatabaseName;
			// An empty URL is stored as null, so the getter falls back to the formatted URL.
			Url = (((DBConnectionType)connection).URL != null && ((DBConnectionType)connection).URL.Length > 0) ? ((DBConnectionType)connection).URL : null;
		}

    #endregion


    #region functions

    // Summary:
    //		Returns a string representing this object.
    public override string ToString()
    {
      // The output masks DataBasePassword.
      return base.ToString() 
        + ", " + DataBaseType
        + ", " + DataBaseUser
        + ", ****"
        + ", " + DriverClass
        + ", " + ServerName
        + ", " + Port
        + ", " + DatabaseName;
    }

    #endregion

    #region IDataBaseConnection member

			///	<summary>
			/// Database type of this connection.<br>
			///</summary>
		public DataBaseTypeConnection DataBaseType
		{
			get { return m_databaseType; }
			set { m_databaseType = value; }
		}

			///	<summary>
			/// Database login user of this connection.<br>
			///</summary>
		public string DataBaseUser
		{
			get{ return m_dbUser; }
			set{ m_dbUser = value; }
		}

			///	<summary>
			/// Database login user password of this connection.<br>
			///</summary>
		public string DataBasePassword
		{
			get{ return m_dbUserPwd; }
			set{ m_dbUserPwd = value; }
		}

			///	<summary>
			/// Gets/Sets the class name of the driver underlying by this connection.<br>
			///</summary>
		public string DriverClass
		{
			get{ return m_driveClass; }
			set{ m_driveClass = value; }
		}

			///	<summary>
			/// Gets/Sets the database server name of this connection.<br>
			///</summary>
		public string ServerName
		{
			get{ return m_serverName; }
			set{ m_serverName = value; }
		}

			///	<summary>
			/// Gets/Sets the database server port of this connection.<br>
			///</summary>
		public string Port
		{
			get{ return m_port; }
			set{ m_port = value; }
		}

			///	<summary>
			/// Gets/Sets the databaseal name of this connection.<br>
			///</summary>
		public string DatabaseName
		{
			get{ return m_databaseName; }
			set{ m_databaseName = value; }
		}

			///	<summary>
			/// Gets/Sets the URL of the database to connect to. <br>
			///</summary>
		public override string Url
		{
			get 
			{ 
				string url = base.Url;
				if (url == null || url.Length==0)
				{
					url = GetFormatedConnectionUrl();
				}
				return url; 
			}
		}
		#endregion

    #region private members

    // Summary:
    //		Gets the formatted database connection url.
    private string GetFormatedConnectionUrl()
    {

			// Server "db1", port "1521", database "orcl" gives "jdbc:oracle:thin:@db1:1521:orcl"
			// for ORACLE. SQLSERVER gives "jdbc:microsoft:sqlserver://db1:1521;DatabaseName=orcl",
			// and ACCESS or any other type returns null.
			switch (this.DataBaseType)
			{
				case DataBaseTypeConnection.ORACLE:
					return string.Format(URL_ORACLE, ServerName, Port, DatabaseName);
				case DataBaseTypeConnection.SQLSERVER:
					return string.Format(URL_SQLSERVLER, ServerName, Port, DatabaseName);
				case DataBaseTypeConnection.ACCESS:
				default:
					return null;
			}
    }

    #endregion

    #region attributes

    private DataBaseTypeConnection m_databaseType;
    private string m_dbUser;
    private string m_dbUserPwd;
    private string m_driveClass;
    private string m_serverName;
    private string m_port;
    private string m_databaseName;

    private const string URL_ORACLE = "jdbc:oracle:thin:@{0}:{1}:{2}";
    private const string URL_SQLSERVLER = "jdbc:microsoft:sqlserver://{0}:{1};DatabaseName={2}";
    #endregion
  }
}
