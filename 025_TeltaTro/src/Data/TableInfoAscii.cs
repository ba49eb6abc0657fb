using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a Ascii, (*.txt, *.csv, *.asc) table
	/// </summary>
	public sealed class TableInfoAscii: TableInfo 
	{

		/// <summary>
		/// Initialize a new instance of TableInfoAscii class with a TABLE alias
		/// </summary>
		public TableInfoAscii(string tableAlias)
			: base("ASCII", tableAlias)
		{
            // Version is set only when metadata exists, but the Delimiter setter below uses m_tmd
            // unguarded.
            if (m_tmd != null)
                m_tmd.SetVersion(450, 450, 450);
			//set the default delimiter character
			Delimiter = '\t';
		}



        /// <summary>
        /// Initialize a new instance of TableInfoAscii class based on the TableMD class
        /// </summary>
        internal TableInfoAscii(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }


		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.Ascii; }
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
                CheckAllowSetOperation();
                m_tmd.SetDataPath(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetDataPath();
				}
			}

		}

		/// <summary>
		/// Gets/Sets the delimiter character.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public char Delimiter 
		{
            set
            {
                // The delimiter can only change before the definition is added to a
                // TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetDelimiter(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

					// The metadata value is cast back to char, so only the stored value's char
					// range is kept.
					return (char) m_tmd.GetDelimiter();
				}
			}

		}

		/// <summary>
		/// Gets/Sets if there is title in the Ascii, the title string will be used as the column alias when the Ascii file is opened. 
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public bool Titles 
		{
            set
            {
                CheckAllowSetOperation();
                // When true the first line supplies column aliases on open, so changing it changes
                // the column names.
                m_tmd.SetTitlesProperty(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				
					return m_tmd.HasTitlesProperty();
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
			// The base check must screen out other types, as the cast result is used without a
			// null test.
			if(!base.Equals(info))
			{
				return false;
			}

			// Paths compare case-insensitively after normalization, then delimiter and titles must
			// match exactly.
			TableInfoAscii TableInfoAscii = info as TableInfoAscii;

            //Compare the DataPath
            //

            //get this object's datapath
            string thisDataPath = DataPath == null ? "" : DataPath;

            //get the passed in object's datapath
            string infoDataPath = TableInfoAscii.DataPath == null ? "" : TableInfoAscii.DataPath;

            //compare the two datapaths
            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;

            //Compare the delimiter and titles
            //

            if(Delimiter != TableInfoAscii.Delimiter)
				return false;

			// Two ASCII definitions with the same file but different title handling are not equal.
			if(Titles != TableInfoAscii.Titles)
				return false;

            //tests passed
            //

			return true;
		}
	}
}
