using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a Shapefile table
	/// </summary>
	public sealed class TableInfoShapefile: TableInfo 
	{
        /// <summary>
        /// Initialize a new instance of TableInfoShapefile class based on the TableMD class
        /// </summary>
        internal TableInfoShapefile(mMITableMetadata tmd, Table table)
            : base(tmd, table) { }


		/// <summary>
		/// Initialize a new instance of TableInfoShapefile class with a TABLE alias
		/// </summary>
		public TableInfoShapefile(string tableAlias)
			: base("Shapefile", tableAlias)
		{
            if (m_tmd != null)
            {
                // Shapefiles use version 800 rather than the 450 used by native tables.
                m_tmd.SetVersion(800, 800, 800);
                // Set the character encoding for strings to Unicode(UTF8)
                m_tmd.SetCharset(10);
            }

		}

		/// <summary>
		/// Gets/Sets the default style of the table.
		/// The return type of this property is a CompositeStyle.
		/// The DefaultStyle assigned is converted to type CompositeStyle
		/// </summary>
		public TeltaTro.Styles.Style DefaultStyle
		{
			set
			{
				{
                    // Runs before conversion so a locked definition throws without touching
                    // metadata.
                    CheckAllowSetOperation();
                    TeltaTro.Styles.Style tempStyle = value;
                    // TeltaTro.Styles.CompositeStyle is needed by mMITableMetadata below, so explicitly convert
                    // the default style to CompositeStyle
                    TeltaTro.Styles.CompositeStyle cs = null;
                    // The metadata needs a CompositeStyle, so any other style is wrapped; a null
                    // value leaves cs null.
                    if (tempStyle is TeltaTro.Styles.CompositeStyle)
                        cs = (tempStyle as TeltaTro.Styles.CompositeStyle);
                    else if (tempStyle != null)
                        cs = new TeltaTro.Styles.CompositeStyle(tempStyle);

                    // Retrieve the mToolSettings from the CompositeStyle instance
                    TeltaTro.StylesWrapper.mToolSettings m_ts = new TeltaTro.StylesWrapper.mToolSettings();
                    // When cs is null or tool settings cannot be extracted, the stored default
                    // style is left unchanged, so null cannot clear it.
                    if (cs != null && cs.GetmToolSettings(m_ts))
                    {
                        // Set that mToolSetting in the mMITableMetadata
                        m_tmd.SetDefaultToolSettings(m_ts);
                    }
                    m_ts = null;
				}
			}

			get
			{
				{
					if(m_tmd == null)
                        throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                    // Each read builds a new CompositeStyle, so changing the returned object does
                    // not change the table.
                    return new TeltaTro.Styles.CompositeStyle(m_tmd.GetDefaultToolSettings());
				}
			}
		}

		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.Shapefile; }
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
		/// Returns if two TableInfo object are equal
		/// </summary>
		/// <param name="info">TableInfo object to compare to</param>
		/// <returns></returns>
		public override bool Equals(TableInfo info)
		{
			// The base check must reject other types first; the cast below is not null-tested.
			if(!base.Equals(info))
			{
				return false;
			}

			TableInfoShapefile TableInfoShapefile = info as TableInfoShapefile;

            //Compare the DataPath
            //

            string thisDataPath = DataPath == null ? "" : DataPath;

            // Null paths count as empty, and the compare ignores case after normalization.
            string infoDataPath = TableInfoShapefile.DataPath == null ? "" : TableInfoShapefile.DataPath;

            if (!String.Equals(SearchPath.NormalizedPath(thisDataPath).ToUpper(), SearchPath.NormalizedPath(infoDataPath).ToUpper()))
                return false;
            
            //tests passed
            //

			return true;
		}

        /// <summary>
        /// Gets/Sets whether the shapefile geometry Data should be cached in memory after the shapefile has been read the first time. 
        /// </summary>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
        public bool PersistentCache 
        {
            // Unlike the other getters this reads m_tmd with no deleted-object check.
            get { return m_tmd.GetShapefilePersistentCache(); }
            set
            {
                // Caching cannot be switched once the definition is in a TableCollection.
                CheckAllowSetOperation();
                m_tmd.SetShapefilePersistentCache(value);
            }
        }
	}
}
