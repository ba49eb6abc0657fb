using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a Microsoft Access MDB table
	/// </summary>
	public sealed class TableInfoMSAccess: TableInfo 
	{

		/// <summary>
		/// Initialize a new instance of TableInfoMSAccess class with a TABLE alias
		/// </summary>
		public TableInfoMSAccess(string tableAlias)
			: base("Access", tableAlias)
		{
            // Metadata may be null after the base constructor, so the version is only set when
            // present.
            if (m_tmd != null)
                m_tmd.SetVersion(450, 450, 450);
		}


        /// <summary>
        /// Initialize a new instance of TableInfoMSAccess based on the TableMD class
        /// </summary>
        internal TableInfoMSAccess(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }


		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.Access; }
		}

		/// <summary>
		/// Gets/Sets the data path of the table.
		/// The DataPath property should be the same as where the table is created. 
		/// The DataPath property is used to open the table using different search path.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string DataPath 
		{
            set
            {
                // Path changes are rejected after the definition joins a TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetDataPath(value);
            }


			get
			{
				{
					// Throws for a deleted object instead of returning a path.
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetDataPath();
				}
			}

		}

		/// <summary>
		/// Gets/Sets the name of the table in the Access database.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string AccessTableName 
		{
            set
            {
                CheckAllowSetOperation();
                // This sets the table name inside the Access database, separate from the file path
                // and alias.
                m_tmd.SetDSTableName(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetDSTableName();
				}
			}

		}

		/// <summary>
		/// Gets/Sets the password of the Access database.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string Password 
		{
            set
            {
                CheckAllowSetOperation();
                // The password goes into the metadata, and the getter returns it as stored.
                m_tmd.SetPassword(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetPassword();
				}
			}

		}

		/// <summary>
		/// Gets/Sets the access version.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string AccessVersion 
		{
            set
            {
                CheckAllowSetOperation();
                // The version is kept as a string and passed through without checking.
                m_tmd.SetVersionAccess(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetVersionAccess();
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
			// The base check must reject other types because the cast below is used without a null
			// test.
			if(!base.Equals(info))
			{
				return false;
			}

			// Only the data path is compared; table name, password and version do not affect
			// equality.
			TableInfoMSAccess TableInfoMSAccess = info as TableInfoMSAccess;

            //Compare the DataPath
            //

            string thisDataPath = DataPath == null ? "" : DataPath;

            string infoDataPath = TableInfoMSAccess.DataPath == null ? "" : TableInfoMSAccess.DataPath;

            // Paths are normalized and upper-cased, so case and separator differences do not break
            // equality.
            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //tests passed
            //

			return true;
		}
	}
}
