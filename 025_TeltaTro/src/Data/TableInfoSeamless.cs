using System;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a seamless table
	/// </summary>
	public sealed class TableInfoSeamless: TableInfo 
	{
        /// <summary>
        /// Initialize a new instance of TableInfoSeamless based on the TableMD class
        /// </summary>
        internal TableInfoSeamless(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }

		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.Seamless; }
		}


        /// <summary>
        /// Returns whether this table contains raster data.
        /// </summary>
        public override bool IsRaster
        {
            get
            {
                bool rasterCheck = false;
                foreach (Column col in this.Columns)
                {
                    // The table counts as raster if any column holds raster data; with no columns
                    // it is not raster.
                    if (col.DataType == MIDbType.Raster)
                    {
                        rasterCheck = true;
                        break;
                    }
                }
                return rasterCheck;
            }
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

			// Only base properties are compared for seamless tables.
			return true;
		}
	}
}
