using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a native table
	/// </summary>
	public sealed class TableInfoNative: TableInfo 
	{
		/// <summary>
		/// Initialize a new instance of TableInfoNative class with a TABLE alias
		/// </summary>
		public TableInfoNative(string tableAlias)
			: base("Native", tableAlias)
		{
            // The base constructor can leave m_tmd null, so every metadata call here is guarded.
            if (m_tmd != null)
                m_tmd.SetVersion(450, 450, 450);
		}


		/// <summary>
		/// Initialize a new instance of TableInfoNative class with a TABLE alias and block size
		/// </summary>
        public TableInfoNative(string tableAlias, ushort nBlockSize)
			: base("Native", tableAlias)
		{
            if (m_tmd != null) 
            {
                m_tmd.SetVersion(450, 450, 450);

                // Block sizes under 512 are replaced by 16384; 512 and above pass through
                // unchanged, so 100 becomes 16384 and 4096 stays 4096.
                nBlockSize = (nBlockSize < 512) ? (ushort)16384 : nBlockSize;
                // Only applied when metadata exists; with a null m_tmd the block size argument is
                // silently dropped.
                m_tmd.SetMapFileBlockSize(nBlockSize);  
            }
		}

        /// <summary>
        /// Initialize a new instance of TableInfoNative based on TableMD class
        /// </summary>
        internal TableInfoNative(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }


		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.Native; }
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
            // CheckAllowSetOperation runs first so a definition already added to a TableCollection
            // cannot be changed.
            set
            {
                CheckAllowSetOperation();
                m_tmd.SetDataPath(value);
            }

			get
			{
				{
					// A null m_tmd means the object was deleted; reading throws instead of
					// returning a stale path.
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
			// The base comparison runs first; the cast below relies on it having rejected objects
			// of another type.
			if(!base.Equals(info))
			{
				return false;
			}

			// If the base check ever passed a different subclass, this cast would be null and the
			// path reads would throw.
			TableInfoNative infoNative = info as TableInfoNative;

            //Compare the DataPath
            //

            //get this object's datapath
            string thisDataPath = DataPath == null ? "" : DataPath;

            //get the passed in object's datapath
            string infoDataPath = infoNative.DataPath == null ? "" : infoNative.DataPath;

            //compare the two datapaths
            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //Compare the TablePath
            //

            //get this object's TablePath
            string thisTablePath = TablePath == null ? "" : TablePath;

            //get the passed in object's TablePath
            infoDataPath = infoNative.TablePath == null ? "" : infoNative.TablePath;

            //compare the two table paths
            if (!String.Equals(SearchPath.NormalizedPath(thisTablePath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //tests passed
            //

			return true;

		}
	}
}
