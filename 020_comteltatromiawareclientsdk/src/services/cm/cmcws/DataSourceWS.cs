using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    /// <summary>
    /// Represents a miAware DataSource. 
    /// </summary>
    /// <remarks>
    /// The DataSource represents a connection to a data repository, and it offers an 
    /// interface to the major methods of that data repository.<p>
    /// </p><p>
    /// Although you do create an instance of a DataSource object to represent a particular miAware data source, 
    /// you only connect to, and manipulate, the actual miAware data source when you call the 
    /// miAware.GetResource method. miAware.GetResource returns a Resource object that you then initialize 
    /// with values from the DataSource object.</p><p>
    /// Once you have initialized the Resource with the proper values, you connect to the 
    /// miAware Content Management Component (CMC) using the connect method for the Resource.<br />
    /// Once this connection is made, you can then use the components of this interface to manage 
    /// the miAware data source.</p><p>
    /// Initially a DataSource represents a properly configured data source in miAware
    /// databases. However, if you change the values of a DataSource's methods, 
    /// you must then call [C#|Java] <see cref="IMiAware.UpdateDataSource(string,IDataSource)" /> to make the 
    /// changes permanent in the databases. 
    /// </p><p>
    /// CMC associates a DataSource with one or more Domains, which actually determines its security
    /// and configuration. A Domain is a collection of configuration information for the CMC and a
    /// physical server machine. A Domain is defined (and assigned rights) in the CMC's configuration files. 
    /// </p>
    /// <note type="caution">
    /// Under normal operation, CMC instantiates a set of domains for each clientsdk server machine, with 
    /// the same domain names on all of those machines. You should not create other domains on any given machine.</note>
    /// <p>
    /// Each DataSource can belong to one or many Domains. All the interactions with miAware,
    /// like getting the contents of a DataSource, are done in the context of a particular domain. 
    /// </p><p>
    /// Note, also, that the miAware
    /// Content Management Server Configuration Wizard allows you to specify that a datasource is 
    /// serialized when processed in CMC.
    /// </p>
    /// </remarks>
    public class DataSourceWS : IDataSource
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="connection"></param>
        internal DataSourceWS(DomainWS domain, String name, String description, ConnectionWS connection)
        {
            // The parent domain must be non-null here, since its enterprise supplies the web
            // service attributes every later request uses.
            m_parent = domain;
            // This must be set before any server call, because the fetching constructor calls
            // FetchConnection right after this constructor runs.
            m_wsAttributes = m_parent.Enteprise.CMWebserviceAttributes;
                        
            m_name = name;
            m_desc = description;
            Connection = connection;
        }

        // Used for getting info back about an existing DataSource.
        internal DataSourceWS(DomainWS domain, NameType nt)
            : this(domain, nt.name, null, null)
        {
            // FetchConnection may return null when the server gives no response, in which case
            // the data source keeps the listed name and has no description or connection.
            DataSourceType dst = FetchConnection(nt.name);
            if (dst != null)
            {
                Initialize(dst);
            }
        }

        internal DataSourceWS(DomainWS domain, DataSourceType dst)
            : this(domain, null, null, null)
        {
            Initialize(dst);
        }

        #region Initialize
        /// <summary>
        /// Only file and JDBC connection types are mapped; any other connection type leaves the
        /// connection from the constructor, which is null on both fetching paths.
        /// </summary>
        private void Initialize(DataSourceType dst)
        {
            m_name = dst.name;
            m_desc = dst.description;

            if (dst.CMCConnection is FileConnectionType)
            {
                m_connection = new FileConnectionWS(this, (FileConnectionType)dst.CMCConnection);
            }
            else if (dst.CMCConnection is JDBCConnectionType)
            {
                m_connection = new DataBaseConnectionWS(this, (JDBCConnectionType)dst.CMCConnection);
            }

            // A missing pool leaves ConnectionPool null rather than empty.
            if (dst.connectionPool != null)
            {
                m_connectionPool = new ConnectionPoolWS(dst.connectionPool);
            }
        }

        /// <summary>
        /// Returns null when no response comes back, so callers must handle a null result.
        /// </summary>
        private DataSourceType FetchConnection(String name)
        {
            DataSourceType dst = null;
            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new GetDataSource(Domain.EnterpriseName, Domain.Name, name));
            if (response != null)
            {
                dst = response.GetDataSource;
            }
            return dst;
        }

        #endregion // Initialize

        #region IDataSource Members
        /// <summary>
        /// String representation of this DataSource.
        /// </summary>
        /// <remarks>
        /// Standard C# override method for any object's string representation.
        /// </remarks>
        /// <returns>This DataSource's String representation</returns>
        public override String ToString()
        {
            // Each part may be null, which string concatenation prints as empty text.
            return Name + ", " + Description + ",  [" + Connection + "]";
        }
        /// <summary>
        /// The Domain for which this GIS DataSource is configured.
        /// </summary>
        /// <remarks>
        /// Under normal operation, CMC instantiates a set of domains for each clientsdk server machine, with 
        /// the same domain names on all of those machines. You should not create other domains on any given machine.
        /// </remarks>
        internal IDomain Domain
        {
            get { return m_parent; }
        }

        /// <summary>
        /// The name of this GIS DataSource.
        /// </summary>
        public String Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// A short description of this mi/Aware DataSource.
        /// </summary>
        public String Description
        {
            get { return m_desc; }
        }

        /// <summary>
        /// The IConnection object for this mi/Aware DataSource.
        /// </summary>
        public IConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        /// <summary>
        /// The ConnectionPool object for this GIS DataSource.
        /// </summary>
        public IConnectionPool ConnectionPool
        {
            get { return m_connectionPool; }
            set { m_connectionPool = value; }
        }

        /// <summary>
        /// The access information for a specified user for this mi/Aware DataSource.
        /// </summary>
        /// <param name="user">The User name.</param>
        /// <returns>The <see cref="ICMCAccess" /> information for this GIS DataSource.</returns>
        public ICMCAccess GetPermission(String user)
        {
            // Every element is checked and a later match overwrites an earlier one, so with
            // duplicate user entries the last one wins.
            ICMCAccess access = null;
            // Each read of Permissions makes a fresh server request, so it is read once into a
            // local before the loop.
            ICMCAccess[] perms = this.Permissions;
            for (int i = 0; perms != null && i < perms.Length; i++)
            {
                // The match is exact and case-sensitive; a null User on an entry would throw here.
                if (perms[i].User.Equals(user))
                {
                    access = perms[i];
                }
            }
            return access;
        }

        /// <summary>
        /// Sets the access information for a user for this mi/Aware DataSource.
        /// </summary>
        /// <param name="permission">The access information to set.</param>
        public void SetPermission(ICMCAccess permission)
        {
            // Only the concrete CMCAccessWS type is accepted, because the request is built from
            // that type.
            Validator.AssertIsNotNull(permission, "permission");
            Validator.AssertTrueType(permission, typeof(CMCAccessWS));
            
            // The response is not inspected, so success is judged only by whether the call throws.
            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new DataSourceAccessRequest(this, (CMCAccessWS)permission));
        }

        /// <summary>
        /// Removes access information for a specified user for this mi/Aware DataSource.
        /// </summary>
        /// <param name="userName">The User name.</param>
        public void RemovePermission(String userName)
        {
            Validator.AssertIsNotNull(userName, "userName");

            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new DataSourceAccessRequest(this, new[] { userName }));
        }

        /// <summary>
        /// The array of ICMCAccess representing permissions for this DataSource.
        /// </summary>
        public ICMCAccess[] Permissions
        {
            // Each read goes to the server and builds new objects; the result is null, not an
            // empty array, when there is no response or no privileges.
            get
            {
                ICMCAccess[] perms = null;
                DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                    new DataSourceAccessRequest(this));
                if (response != null)
                {
                    AccessResponseType raw = response.DataSourceAccess;
                    if (raw != null 
                        && raw.accessPrivilege != null)
                    {
                        perms = new CMCAccessWS[raw.accessPrivilege.Length];
                        for (int i = 0; i < raw.accessPrivilege.Length; i++)
                        {
                            perms[i] = new CMCAccessWS(raw.accessPrivilege[i]);
                        }
                    }
                }
                return perms;
            }
        }

        #endregion
        #region Member Functions
        /// <summary>
        /// Returns info as a TableInfo on the specified table
        /// </summary>
        /// <param name="tableName">The name of the table on which you want information.</param>
        /// <returns>Information as a ITableInfo object on the specified table.</returns>
        public ITableInfo GetTableInfo(String tableName)
        {
            ITableInfo tab = null;
            TableInfoResponse response = CMCWSUtils.processTableInfoRequest(m_wsAttributes,
                new TableInfoRequest(this, tableName));
            // The name alone decides whether the response describes a real table; without it the
            // method returns null.
            if (response != null && response.Name != null) // no need to check other props.
            {
                tab = new TableInfoWS(response);
            }
            return tab;
        }

        /// <summary>
        /// The string array of tables this DataSource points to.
        /// </summary>
        public String[] AvailableTables
        {
            // Each read queries the server; an empty table list comes back as null, so callers
            // test for null only.
            get
            {
                String[] tables = null;
                // The cast assumes the parent is always a DomainWS, which holds because the
                // constructor takes one.
                ListDataSourceTableResponse response = CMCWSUtils.processListDataSourceTableRequest(m_wsAttributes, 
                    new ListDataSourceTableRequest((DomainWS)Domain, this));
                if (response != null 
                    && response.tableNames != null 
                    && response.tableNames.Length > 0)
                {
                    tables = response.tableNames;
                }
                return tables;
            }
        }
        #endregion

        // Private members
        private DomainWS m_parent;
        private com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers.CMCWSAttributes m_wsAttributes;
        private String m_name;
        private String m_desc;
        private IConnection m_connection;
        private IConnectionPool m_connectionPool;
    }
}
