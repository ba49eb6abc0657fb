using System;
using System.Text;

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents an information about named connection.
	/// </summary>
	public class NamedConnectionInfo
	{
		#region Private Properties
		private string			m_name						= "";
		private string			m_dbType					= "";
		private string			m_connectionString			= "";
		private string			m_wmsCapabilitiesRequestUrl = "";
		private string			m_wmsMapRequestUrl			= "";
		private ConnectionMethod m_connectionMethod;
        private Provider.IDataSourceDefinition m_dataSourceDefinition;
		#endregion

		#region Object Overrides

		/// <summary>
		/// Returns a hashcode for the current object.
		/// </summary>
		/// <returns>
		/// Returns an int containing the hashcode.
		/// </returns>
		public override int GetHashCode()
		{
			StringBuilder builder = new StringBuilder();

			// The hash uses the same fields that Equals compares for each method, including the
			// name only where Equals compares it.
			// The Extensible case throws if no definition is set.
			if (m_connectionMethod == ConnectionMethod.Extensible)
				builder.Append(m_dataSourceDefinition.ToString());
			else if (m_connectionMethod == ConnectionMethod.WMS)
			{
				builder.Append(m_wmsCapabilitiesRequestUrl);
				builder.Append(m_wmsMapRequestUrl);
			}
			else
			{
				builder.Append(m_name);
				builder.Append(m_connectionString);
			}
			
            // Equals ignores case, so the hash is taken over the lower-case text as well.
            return builder.ToString().ToLower().GetHashCode();
		}

		/// <summary>
		/// Provides a human-readable representation of the object.
		/// </summary>
		/// <returns>
		/// Returns a human readable <c>System.String</c> representing the current object.
		/// </returns>
		public override string ToString()
		{
			switch (m_connectionMethod)
			{
				case ConnectionMethod.DataSourceName :
					// Each prefix names the connection method, for example a FilePath connection
					// shows as "File:" followed by the connection string.
					return "DSN:" + m_connectionString;
				case ConnectionMethod.FilePath :
					return "File:" + m_connectionString;
				case ConnectionMethod.Odbc :
					return "ODBC:" + m_connectionString;
				case ConnectionMethod.OracleOci :
					return "OCI:" + m_connectionString;
				case ConnectionMethod.WMS :
					StringBuilder builder = new StringBuilder("WMS:");
					builder.Append(m_wmsCapabilitiesRequestUrl);
					builder.Append(",");
					builder.Append(m_wmsMapRequestUrl);
					return builder.ToString();
				case ConnectionMethod.Extensible:
					return "Extensible:" + m_dataSourceDefinition;
				default :
					return m_name;
			}

		}

		#endregion

		#region  Public Properties
		
		/// <summary>
		/// Gets/Sets the name of the connection.
		/// </summary>
		/// <c>an empty</c> and <c>null</c> is not allowed.
		public string Name
		{
			get{ return m_name; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("Name");

				// An empty name is rejected as well as null.
				if (value.Length < 1)
					throw new ArgumentException("Name");

				m_name = value;
			}
		}

		/// <summary>
		/// Gets/Sets the connection string used to connect the named connection.
		/// </summary>
		public string ConnectionString
		{
			get{ return m_connectionString; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("ConnectionString");

				m_connectionString = value;
			}
		}

		/// <summary>
		/// Gets/Sets the WMS Capabilities Request Url.
		/// </summary>
		public string WmsCapabilitiesRequestUrl
		{
			get{ return m_wmsCapabilitiesRequestUrl; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("WmsCapabilitiesRequestUrl");

				m_wmsCapabilitiesRequestUrl = value;
			}
		}

		/// <summary>
		/// Gets/Sets the WMS Map Request Url.
		/// </summary>
		public string WmsMapRequestUrl
		{
			get{ return m_wmsMapRequestUrl; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("WmsMapRequestUrl");

				m_wmsMapRequestUrl = value;
			}
		}
	
		/// <summary>
		/// Gets the <c>TeltaTro.Data.RDBMSProviders</c> currently not supported.
		/// </summary>
		public string DBType
		{
			get{ return m_dbType; }
		}
		/// <summary>
		/// Gets the <c>TeltaTro.Data.ConnectionMethod</c> for the connection.
		/// </summary>
		public ConnectionMethod ConnectionMethod
		{
			get{ return m_connectionMethod; }
		}
		#endregion

		#region Constructors and Destructor
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="NamedConnectionInfo.NamedConnectionInfo"]/*'/>
		public NamedConnectionInfo(string dbType, ConnectionMethod connectionMethod, string connectionString)
		{
			// This constructor does not check its arguments, so null values can be stored here,
			// unlike with the property setters.
			m_dbType		= dbType;
			m_connectionString	= connectionString;
			m_connectionMethod	= connectionMethod;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="NamedConnectionInfo.NamedConnectionInfo1"]/*'/>
		public NamedConnectionInfo(string wmsCapabilitiesRequestUrl, string wmsMapRequestUrl)
		{
			m_connectionMethod			= ConnectionMethod.WMS;
			m_wmsCapabilitiesRequestUrl = wmsCapabilitiesRequestUrl;
			m_wmsMapRequestUrl			= wmsMapRequestUrl;
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="NamedConnectionInfo.NamedConnectionInfo2"]/*'/>
		public NamedConnectionInfo(NamedConnectionInfo info)
		{
			m_name						= info.Name;
			m_dbType					= info.DBType;
			m_connectionString			= info.ConnectionString;
			m_connectionMethod			= info.ConnectionMethod;
			m_wmsCapabilitiesRequestUrl = info.WmsCapabilitiesRequestUrl;
			m_wmsMapRequestUrl			= info.WmsMapRequestUrl;
			// The data source definition is shared by reference with the source object, not
			// copied.
			m_dataSourceDefinition             = info.DataSourceDefinition;
		}

        /// <summary>
        /// Overloaded. Provides a copy constructor for Data Source Provider.
        /// </summary>
        /// <param name="name">Friendly name for this data source definition.</param>
        /// <param name="dataSourceDefinition">Data Source Definition object to copy.</param>
        /// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="NamedConnectionInfo.NamedConnectionInfo3"]/*'/>
        public NamedConnectionInfo(string name, Provider.IDataSourceDefinition dataSourceDefinition)
        {
            if (dataSourceDefinition == null)
                throw new ArgumentNullException("dataSourceDefinition");
            m_name = name;
			m_dataSourceDefinition = dataSourceDefinition;
            m_connectionMethod = ConnectionMethod.Extensible;
        }

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="NamedConnectionInfo.DataSourceDefinition"]/*'/>		
		public Provider.IDataSourceDefinition DataSourceDefinition
		{
			get{ return m_dataSourceDefinition; }
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether an object contains identical values to the current object.
		/// </summary>
		/// <param name="obj">The <c>System.Object</c> to compare.</param>
		/// <returns>
		/// A value of <c>true</c> if the two objects contain identical values.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as NamedConnectionInfo);
		}

		/// <summary>
		/// Determines whether two <c>NamedConnectionInfo</c> objects contain identical values.
		/// </summary>
		/// <param name="info">The <c>TeltaTro.Data.NamedConnectionInfo</c> to compare.</param>
		/// <returns>
		/// A value of <c>true</c> if the two objects contain identical values.
		/// </returns>
		public bool Equals(NamedConnectionInfo info)
		{
			if (info == null)
				return false;

			if (m_connectionMethod != info.ConnectionMethod)
				return false;

			if (m_connectionMethod == ConnectionMethod.WMS)
			{
				// WMS connections are equal when both URLs match ignoring case; the name is not
				// compared.
				if ( (m_wmsCapabilitiesRequestUrl.ToLower().Equals(info.WmsCapabilitiesRequestUrl.ToLower())
					&& m_wmsMapRequestUrl.ToLower().Equals(info.WmsMapRequestUrl.ToLower())) == true)
					return true;
			}
			else if (m_connectionMethod == ConnectionMethod.Extensible)
			{
				// Extensible connections defer to the definition's Equals method; the name is not
				// compared.
				if (m_dataSourceDefinition.Equals(info.DataSourceDefinition) == true)
					return true;
			}
			else
			{
				// Other methods need both the connection string and the name to match ignoring
				// case.
				if (m_connectionString.ToLower().Equals(info.ConnectionString.ToLower()) &&
					m_name.ToLower().Equals(info.Name.ToLower()))
					return true;
			}

			return false;
		}

		#endregion
	}
}
