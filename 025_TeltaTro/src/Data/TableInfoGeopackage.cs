using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a Geopackage table
	/// </summary>
	public sealed class TableInfoGeopackage: TableInfo
	{

		#region Constructors

		/// <summary>
        /// Initialize a new instance of TableInfoGeopackage class with a TABLE alias
		/// </summary>
		public TableInfoGeopackage(string tableAlias)
			: base("GPKG", tableAlias)
		{
            // Metadata may be null after the base constructor, so both calls are guarded.
            if (m_tmd!=null)
                m_tmd.SetVersion(550, 550, 550);

            if (m_tmd != null)
            {
                // GeoPackage tables are always created as non-temporary.
                m_tmd.SetTemporaryProperty(false);
            }
		}

		/// <summary>
		/// Initialize a new instance of TableInfoGeopackage class with a TABLE alias, database path and database table name
		/// </summary>
        public TableInfoGeopackage(string tableAlias, string databasePath,string databaseTableName)
          : this(tableAlias)
        {
           // Set through the properties so the set-operation check applies to each value.
           DatabasePath=databasePath;
           DatabaseTableName = databaseTableName;
        }

		/// <summary>
        /// Initialize a new instance of TableInfoGeopackage based on the mMITableMetadata class
		/// </summary>
        internal TableInfoGeopackage(mMITableMetadata tmd, Table table)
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
			get	{ return TeltaTro.Data.TableType.Geopackage; }
		}

		#endregion

        #region GeoPackage Specific Attributes
        /// <summary>
        /// Gets/Sets the location of the geopackage file path
        /// </summary>
        public string DatabasePath
        {
            set
            {
                // The path is locked once the definition is in a TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetGeopackageDatabasePath(value);
            }

            get
            {
                {
                    // Throws on a deleted object instead of returning a path.
                    if (m_tmd == null)
                        throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                    return m_tmd.GetGeopackageDatabasePath();
                }
            }

        }

        /// <summary>
        /// Gets/Sets the name of the table 
        /// </summary>
        public string DatabaseTableName
        {
            set
            {
                CheckAllowSetOperation();
                m_tmd.SetGeopackageDatabaseTableName(value);
            }

            get
            {
                {
                    if (m_tmd == null)
                        throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                    return m_tmd.GetGeopackageDatabaseTableName();
                }
            }

        }

        /// <summary>
        /// Gets/Sets whether to export unsupported objects as blobs while creating geopackage
        /// </summary>
        public bool ConvertUnsupportedObjects
        {
            set
            {
                CheckAllowSetOperation();
                // This only affects creating a GeoPackage; it has no effect on equality.
                m_tmd.SetGeopackageConvertUnSupportedObjects(value);
            }

            get
            {
                {
                    if (m_tmd == null)
                        throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                    return m_tmd.GetGeopackageConvertUnSupportedObjects();
                }
            }

        }

        #endregion
        #region Implementation


        /// <summary>
        /// Returns if two TableInfo object are equal
        /// </summary>
        /// <param name="info">TableInfo object to compare to</param>
        /// <returns></returns>
        public override bool Equals(TableInfo info)
        {
            // The base check must reject other types because the cast below is used without a null
            // test.
            if (!base.Equals(info))
            {
                return false;
            }

            // Path and table name are compared exactly, with no normalization or case folding,
            // unlike the file-based tables.
            TableInfoGeopackage infoGeopackage =
                info as TableInfoGeopackage;

            //Compare the DataPath
            //

            //get this object's database path
            string thisDataPath = DatabasePath;
            //get the passed in object's database path
            string infoDataPath = infoGeopackage.DatabasePath;
            //compare the two database paths
            if (!String.Equals(
                thisDataPath,
                infoDataPath))
                return false;

            //Compare the TablePath
            //

            //get this object's Tabule path
            string thisTablePath = DatabaseTableName;
            //get the passed in object's Tabule path
            infoDataPath = infoGeopackage.DatabaseTableName;
            //compare the two database tabule path
            if (!String.Equals(
                thisTablePath,
                infoDataPath))
                return false;

            //tests passed
            //

            return true;
        }

        #endregion
    }
}
