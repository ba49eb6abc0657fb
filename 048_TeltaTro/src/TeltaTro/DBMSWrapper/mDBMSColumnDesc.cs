using System.Web;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Data;
using TeltaTro.MetadataWrapper;
using TeltaTro.Styles;
using TeltaTro.Wms.Client;
using TeltaTro.AllTypeWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.RasterWrapper.Processing;
using TeltaTro.RegionWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.TextStyleWrapper;
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.GeoObjectWrapper;





namespace TeltaTro.DBMSWrapper
{
#if DUPLICATE_COPY // built from the copy in 008_TeltaTro/src/Engine/CoreEngineException.cs
	/// <summary>
	/// Value holder that pairs a column name with its table.
	/// </summary>
	public class mDBMSColumnDesc
	{ 
		private string m_TableName;
		private string m_ColumnName;
        internal mDBMSColumnDesc(string tableName, string columnName)
		{
			m_TableName = tableName;
			m_ColumnName = columnName;
		}
		public string TableName()
		{
			return m_TableName;
		}
		
		public string ColumnName()
		{
			return m_ColumnName;
		}
		
	
	}
#endif


#if DUPLICATE_COPY // built from the copy in 008_TeltaTro/src/Engine/CoreEngineException.cs
	/// <summary>
	/// Value holder for an owner and table name.
	/// </summary>
	public class mDBMSTableDesc
	{ 
		private string m_OwnerName;
		private string m_TableName;
		private string m_FullTableName;

        /// <summary>
        /// The full table name is not set by this constructor.
        /// </summary>
        internal mDBMSTableDesc(string ownerName, string tableName)
		{
			m_OwnerName = ownerName;
			m_TableName = tableName;
		}
	
		public string Owner()
		{
			return m_OwnerName;
		}
		
		public string Name()
		{
			return m_TableName;
		}

		public string FullTableName()
		{
			return m_FullTableName;
		}

		
	}
#endif
	
}
