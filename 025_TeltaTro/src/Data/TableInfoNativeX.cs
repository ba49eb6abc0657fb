using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a native32 table
	/// </summary>
	public sealed class TableInfoNativeX: TableInfo 
	{
		/// <summary>
		/// Initialize a new instance of TableInfoNativeX class with a TABLE alias
		/// </summary>
		public TableInfoNativeX(string tableAlias)
			: base("NativeX", tableAlias)
		{
            // The base constructor can leave m_tmd null, so metadata calls are guarded.
            if (m_tmd != null)
                m_tmd.SetVersion(450, 450, 450);
		}


		/// <summary>
		/// Initialize a new instance of TableInfoNativeX class with a TABLE alias and block size
		/// </summary>
        public TableInfoNativeX(string tableAlias, ushort nBlockSize)
			: base("NativeX", tableAlias)
		{
            if (m_tmd != null) 
            {
                m_tmd.SetVersion(450, 450, 450);

                // Block sizes under 512 become 16384; 512 or more are kept, so 256 becomes 16384
                // and 8192 stays 8192.
                nBlockSize = (nBlockSize < 512) ? (ushort)16384 : nBlockSize;
                // Skipped entirely when m_tmd is null, so the requested block size is lost in that
                // case.
                m_tmd.SetMapFileBlockSize(nBlockSize);  
            }
		}

        /// <summary>
        /// Initialize a new instance of TableInfoNativeX class based on the TableMD class
        /// </summary>
        internal TableInfoNativeX(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }

		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.NativeX; }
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
                // Rejects changes once the definition is in a TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetDataPath(value);
            }

			get
			{
				{
					// A null m_tmd marks a deleted object, so reading throws rather than returning
					// a path.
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
			// The base check must reject other types first, since the cast below is used without a
			// null test.
			if(!base.Equals(info))
			{
				return false;
			}

            // Null paths are treated as empty and both sides are normalized and upper-cased, so
            // differing case or separators still compare equal.
            TableInfoNativeX infoNativeX = info as TableInfoNativeX;

            //Compare the DataPath
            //

            //get this object's datapath
            string thisDataPath = DataPath == null ? "" : DataPath;

            //get the passed in object's datapath
            string infoDataPath = infoNativeX.DataPath == null ? "" : infoNativeX.DataPath;

            //compare the two datapaths
            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //Compare the TablePath
            //

            //get this object's TablePath
            string thisTablePath = TablePath == null ? "" : TablePath;

            //get the passed in object's TablePath
            infoDataPath = infoNativeX.TablePath == null ? "" : infoNativeX.TablePath;

            //compare the two table paths
            if (!String.Equals(SearchPath.NormalizedPath(thisTablePath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //tests passed
            //

			return true;
		}
	}
}
