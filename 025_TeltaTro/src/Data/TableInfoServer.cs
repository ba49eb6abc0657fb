using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
    /// <summary>
    /// Class that creates a TableInfo object for a DBMS (RDMS) Server table (e.g. Oracle).
    /// </summary>
    /// <example>
    /// <para>The following code shows how to create a direct connection to an Oracle table. Replace database, user, password values appropiately before executing the sample:</para>
    /// <code language="C#">
    /// // create directConnectionInfo using the TableInfoServer class
    /// TableInfoServer directConnectionInfo = new TableInfoServer("MyOracleTable");
    /// 
    /// // Set the connect string
    /// // database = TNS service name entry in the tnsnames.ora file
    /// // user = user name
    /// // password = user's password
    /// directConnectionInfo.ConnectString = @"database=MyTNSServiceName;user=MyUserName;password=MyPassword";
    /// 
    /// // Set the direct access query. In this example we are opening the entire table so no where clause is specified.
    /// directConnectionInfo.Query = @"select shape,FID,Contract_Number,Contract_Name from usr_contracts";
    /// 
    /// // Set the Toolkit to ORAINET for an Oracle table, Use ODBC for an SQLServer table
    /// directConnectionInfo.Toolkit = ServerToolkit.Oci;
    /// 
    /// // Add the directConnectionInfo to the TableCollection. 
    /// Session.Current.Catalog.OpenTable(directConnectionInfo);
    /// </code>
    /// </example>
    public sealed class TableInfoServer : TableInfo 
    {
        private DbmsConnection dbmsConnection;
        private Columns m_columnHints;

		#region Constructors

		/// <summary>
		/// Initialize a new instance of TableInfoServer class
		/// </summary>
		public TableInfoServer(string tableAlias)
			: base("RDB", tableAlias)
		{
            // Server tables use version 550 and this is only set when metadata exists.
            if (m_tmd != null)
                m_tmd.SetVersion(550, 550, 550);
			
			// Caching is on by default for new server definitions.
			CacheSettings = new CacheParameters(CacheOption.On);

            if (m_tmd != null)
            {
                // Server tables are never temporary; the Temporary setter below enforces the same
                // rule.
                m_tmd.SetTemporaryProperty(false);
            }
		}

		/// <summary>
		/// Initialize a new instance of TableInfoServer class with connection info (connectionInfo), direct access Query (tableQuery) and connect toolkit (connectToolkit)
		/// </summary>
		public TableInfoServer(string tableAlias, string connectionInfo, string tableQuery, ServerToolkit connectToolkit)
			: this(tableAlias)
		{
			// Assigned through properties so each passes the set-operation check; a null connect
			// string is ignored by its setter.
			ConnectString = connectionInfo;
			Query = tableQuery;			
			Toolkit = connectToolkit;
		}

		/// <summary>
		/// Initialize a new instance of TableInfoServer class with connection info (connection) and direct query (tableQuery) information
		/// </summary>
		public TableInfoServer(string tableAlias, DbmsConnection connection, string tableQuery)
			: this(tableAlias)
		{
			// Checked before use because the DbmsConnection setter reads the connection's string
			// and toolkit right away.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			this.DbmsConnection = connection;
			Query = tableQuery;
		}

        /// <summary>
        /// Initialize a new instance of TableInfoServer based on the mMITableMetadata class
        /// </summary>
        internal TableInfoServer(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
            // Definitions built from existing metadata are also forced non-temporary.
            if (tmd != null)
                m_tmd.SetTemporaryProperty(false);
        }

		#endregion

		#region public TableInfo Overrides

        /// <summary>
        /// Gets the table type.
        /// </summary>
        public override TableType TableType
        {
            get { return TeltaTro.Data.TableType.Server; }
        }

		/// <summary>
		/// Setting Temporary is not permitted and will throw an exception
		/// </summary>
        /// <exception cref="InvalidOperationException">Always thrown because this property cannot be changed</exception>
		public override bool Temporary
		{
			set
			{
				// Assigning false is silently accepted; only true throws.
				if (value)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfoServer.Temporary"));
			}
		}

		#endregion

		#region public Members

		/// <summary>
		/// Gets/Sets the connection toolkit for the table.
		/// Use ServerToolkit.Oci for an oracle table.
		/// Use ServerToolkit.Odbc for an SQLSERVER table.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public ServerToolkit Toolkit 
		{
			get
			{
				string tkString = null;
				if (m_tmd == null) throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

				tkString = m_tmd.GetDataLinkToolkit();

				// No stored toolkit is read as ODBC.
				if (tkString == null) return ServerToolkit.Odbc;

				// Only "ORAINET", compared without case under the invariant culture, maps to Oci;
				// any other string is reported as ODBC.
				if (String.Compare(tkString, "ORAINET", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return ServerToolkit.Oci;
				else
					return ServerToolkit.Odbc;
			}
            set
            {
                CheckAllowSetOperation();

                // Every value other than Oci is stored as "ODBC", so the getter returns Odbc for
                // it.
                if (value == ServerToolkit.Oci)
                    m_tmd.SetDataLinkToolkit("ORAINET");
                else
                    m_tmd.SetDataLinkToolkit("ODBC");
            }
		}

		/// <summary>
		/// Gets/Sets the Query String
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string Query 
		{
            set
            {
                CheckAllowSetOperation();
                // Changing the query here does not touch m_columnHints.
                m_tmd.SetDataLinkQuery(value);
            }

			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                return m_tmd.GetDataLinkQuery();
			}
		}


		/// <summary>
		/// Gets/Sets the Connection String
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string ConnectString 
		{ 
			set
			{
                CheckAllowSetOperation();

				// A null value leaves the current connect string in place.
				if (value != null)
					m_tmd.SetDataLinkConnectionString(value);
			}


			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
			
                return m_tmd.GetDataLinkConnectionString();
			}
		}
		
		/// <summary>
		/// Gets/Sets the whether to turn on MBR search for this server table.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
        public bool MbrSearch
        {
            get
            {
                if (m_tmd == null)
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                return m_tmd.GetMBRSearch();
            }
            set
            {
                CheckAllowSetOperation();
                m_tmd.SetMBRSearch(value);
            }
        }

        /// <summary>
        /// Return the DBMS Connection for this server table.
        /// </summary>
        public DbmsConnection DbmsConnection
        {
            get
            {
                // The handle is looked up only when the definition has a table, so an unopened
                // definition returns only what was set directly.
                if (m_tmd != null && m_Table != null)
                {
                    // The found connection is cached; later reads skip the catalog search.
                    if (dbmsConnection == null)
                    {
                        mMITableSessionMetadata sessionProperties = m_tmd.GetSessionMetadata();
                        if (sessionProperties != null)
                        {
                            int connectNum = sessionProperties.RdbConnectionNumber;
                            // A connection number of zero or below means no catalog connection is
                            // matched.
                            if (connectNum > 0 && Session.Current.Catalog.DbmsConnections != null)
                            {
                                foreach (DbmsConnection dbms in Session.Current.Catalog.DbmsConnections)
                                {
                                    // There is no break, so when several connections share a
                                    // handle the last match wins.
                                    if (dbms.Handle() == connectNum)
                                    {
                                        dbmsConnection = dbms;
                                    }
                                }
                            }
                        }
                    }
                }

                return dbmsConnection;
            }
            set
            {
                CheckAllowSetOperation();
                // Connect string and toolkit are copied from the connection, so they stay in step
                // with it.
                dbmsConnection = value;
                this.ConnectString = dbmsConnection.ConnectionString;
                this.Toolkit = dbmsConnection.Toolkit;
            }
        }

        /// <summary>
        /// Returns a collection of enriched info about the columns in the associated server query.
        /// Enriched with spatial, hint about Server Style, default spatial data (geometry) view, etc..
        /// </summary>
        /// <remarks>
        /// <para>=== Important Note Regarding TeltaTro.Data.TableInfoServer.ColumnHints Property and Query ===</para>
        /// <para>If the Query property is changed after setting the ColumnHints property, the ColumnHints information is lost.
        /// To preserve ColumnHints, the order in which the properties are set is important. Set the Query property first before setting ColumnHints.</para>
        /// </remarks>
        public Columns ColumnHints
        {
            get { return m_columnHints; }
            set
            {
                CheckAllowSetOperation();

                // The old list is cleared before a new value is applied, so assigning null also
                // drops earlier hints.
                if (m_columnHints != null)
                    m_columnHints.Clear();

                if (value == null)
                {
                    m_columnHints = null;
                    return;
                }

                if (m_columnHints == null)
                    m_columnHints = new Columns();

                // Columns are cloned, so later changes to the caller's collection do not reach the
                // stored hints.
                foreach (Column col in value)
                    m_columnHints.Add(col.Clone());
            }
        }

		#endregion

		#region Implementation

        /// <summary>
        /// Applies stored column hints to the metadata; only the first style column and the first
        /// geometry column are used.
        /// </summary>
        internal void ProcessColumnHints()
        {
            if (m_columnHints == null)
                return;

            // An existing spatial schema takes priority and the hints are skipped.
            if (null != SpatialSchema)
                return;

            bool geometryProcessed = false;
            bool styleProcessed = false;

            foreach (Column col in m_columnHints)
            {
                // Only the first style-typed column is used; later style columns fall through to
                // the geometry check and are ignored unless they are geometry columns.
                if (col.DataType == MIDbType.Style && !styleProcessed)
                {
                    m_tmd.SetSpatialSchemaStyleColumn(col.Alias);
                    styleProcessed = true;
                }
                else
                {
                    GeometryColumn geomColumn = col as GeometryColumn;
                    if (geomColumn != null && !geometryProcessed)
                    {
                        bool success;
                        m_tmd.SetColumnHintGeometryColumn(geomColumn.Alias);

                        TeltaTro.Styles.Style defaultStyle = geomColumn.DefaultStyle;
                        if (defaultStyle != null)
                        {
                            string style = defaultStyle.ToString(TeltaTro.Styles.StyleStringType.MapBasic);

                            TeltaTro.Styles.CompositeStyle cs = null;

                            if (defaultStyle is TeltaTro.Styles.CompositeStyle)
                                cs = (defaultStyle as TeltaTro.Styles.CompositeStyle);
                            else if (defaultStyle != null)
                                cs = new TeltaTro.Styles.CompositeStyle(defaultStyle);

                            TeltaTro.StylesWrapper.mToolSettings m_ts = new TeltaTro.StylesWrapper.mToolSettings();
                            if (cs != null)
                            {
                                // Default tool settings are only written when extraction succeeds.
                                success = cs.GetmToolSettings(m_ts);
                                if (success == true)
                                {
                                    m_tmd.SetDefaultToolSettings(m_ts);
                                }
                            }
                        }

                        if (geomColumn.CoordSys != null)
                            m_tmd.SetProjection(geomColumn.CoordSys.MapBasicString);

                        // Set the Column hint with the default data view for the geometry
                        //
                        TeltaTro.Geometry.DRect viewBounds = geomColumn.DefaultView;
                        // The default view is passed on without a null check.
                        m_tmd.SetDefaultViewMBR(viewBounds);

                        // Set the Column hint with the predominant geometry feature type
                        //
                        string PredominantGeoTypeString;
                        try
                        {
                            // Point types map to "0", curve and line types to "1", collections to
                            // "3", and all others, such as polygons, to "2".
                            switch (geomColumn.PredominantGeometryType)
                            {
                                case TeltaTro.Geometry.GeometryType.Point:
                                case TeltaTro.Geometry.GeometryType.MultiPoint:
                                    PredominantGeoTypeString = "0";
                                    m_tmd.SetColumnHintGeometryColumnFeatureType(PredominantGeoTypeString);
                                    break;
                                case TeltaTro.Geometry.GeometryType.MultiCurve:
                                case TeltaTro.Geometry.GeometryType.Curve:
                                case TeltaTro.Geometry.GeometryType.LineString:
                                case TeltaTro.Geometry.GeometryType.LegacyArc:
                                    PredominantGeoTypeString = "1";
                                    m_tmd.SetColumnHintGeometryColumnFeatureType(PredominantGeoTypeString);
                                    break;
                                case TeltaTro.Geometry.GeometryType.FeatureGeometryCollection:
                                    PredominantGeoTypeString = "3";
                                    m_tmd.SetColumnHintGeometryColumnFeatureType(PredominantGeoTypeString);
                                    break;
                                default:
                                    PredominantGeoTypeString = "2";
                                    m_tmd.SetColumnHintGeometryColumnFeatureType(PredominantGeoTypeString);
                                    break;
                            }
                        }
                        catch (TableInfoException)
                        {
                        }
                        geometryProcessed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns if two TableInfo object are equal
        /// </summary>
        /// <param name="info">TableInfo object to compare to</param>
        /// <returns></returns>
        public override bool Equals(TableInfo info)
        {
            if (!base.Equals(info))
            {
                return false;
            }

            // The base check must reject other types; the cast is not null-tested.
            TableInfoServer TableInfoServer = info as TableInfoServer;

            //compare the connect string
            if (!String.Equals(this.ConnectString, TableInfoServer.ConnectString))
                return false;

            //compare the query
            if (!String.Equals(this.Query, TableInfoServer.Query))
                return false;

            //compare the toolkit
            if (this.Toolkit != TableInfoServer.Toolkit)
                return false;
            
            //tests passed
            return true;
        }

		#endregion
	}
}
