using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a dBase (*.dbf) table
	/// </summary>
	public sealed class TableInfodBase: TableInfo 
	{
		/// <summary>
		/// Initialize a new instance of TableInfodBase class with a TABLE alias
		/// </summary>
		public TableInfodBase(string tableAlias)
			: base("DBF", tableAlias)
		{
            // Metadata may be null after the base constructor, so the version is only set when it
            // exists.
            if (m_tmd != null)
                m_tmd.SetVersion(450, 450, 450);
		}

        /// <summary>
        /// Initialize a new instance of TableInfodBase class based on the TableMD class
        /// </summary>
        internal TableInfodBase(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }

		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.dBase; }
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
                // Changes are refused once the definition belongs to a TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetDataPath(value);
            }

			get
			{
				{
					// Throws on a deleted object instead of returning a path.
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

					return m_tmd.GetDataPath();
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
			// Must reject other types first because the cast below is dereferenced without a null
			// check.
			if(!base.Equals(info))
			{
				return false;
			}

			// Only the data path is compared for dBase; a null path counts as empty and case is
			// ignored after normalization.
			TableInfodBase infodBase = info as TableInfodBase;

            //Compare the DataPath
            //

            //get this object's datapath
            string thisDataPath = DataPath == null ? "" : DataPath;

            //get the passed in object's datapath
            string infoDataPath = infodBase.DataPath == null ? "" : infodBase.DataPath;

            //compare the two datapaths
            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //tests passed
            //

            return true;
		}
	}
}
