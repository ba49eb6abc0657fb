using System;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a MemTable
	/// </summary>
	public sealed class TableInfoMemTable: TableInfo 
	{

		/// <summary>
		/// Initialize a new instance of TableInfoMemTable class with a TABLE alias
		/// </summary>
		public TableInfoMemTable(string tableAlias)
			: base("MemTable", tableAlias)
		{
            // The alias-only constructor uses version 800, while the block-size constructor below
            // uses 450.
            if (m_tmd != null)
                m_tmd.SetVersion(800, 800, 800);
		}

		/// <summary>
		/// Initialize a new instance of TableInfoMemTable class with a TABLE alias and block size
		/// </summary>
        public TableInfoMemTable(string tableAlias, ushort nBlockSize)
			: base("MemTable", tableAlias)
		{
            if (m_tmd != null)
            {
                m_tmd.SetVersion(450, 450, 450);

                // Sizes under 512 become 16384; others pass through, so 0 becomes 16384 and 1024
                // stays 1024.
                nBlockSize = (nBlockSize < 512) ? (ushort)16384 : nBlockSize;
                m_tmd.SetMapFileBlockSize(nBlockSize);
            }
		}

        /// <summary>
        /// Initialize a new instance of TableInfoMemTable class based on the TableMD class
        /// </summary>
        internal TableInfoMemTable(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }
		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.MemTable; }
		}


		/// <summary>
		/// Returns if two TableInfo object are equal
		/// </summary>
		/// <param name="info">TableInfo object to compare to</param>
		/// <returns></returns>
		public override bool Equals(TableInfo info)
		{
			if(!base.Equals(info))
			{
				return false;
			}

			// Memory tables also need equal column definitions, compared from the other object's
			// side.
			if(!info.Columns.Equals(this.m_Columns))
			{
				return false;
			}		

			return true;
		}

		/// <summary>
		/// Same as Equals except temporary columns are left out of the column comparison.
		/// </summary>
		internal bool EqualsNoTempColumn(TableInfoMemTable info)
		{
			if(!base.Equals(info))
			{
				return false;
			}

			if(!info.Columns.EqualsNoTempColumn(this.m_Columns))
			{
				return false;
			}		

			return true;
		}
	}
}
