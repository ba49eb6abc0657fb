using TeltaTro.DBMSWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Describes a DBMS column (similar to a Catalog Table object)
	/// </summary>
	public sealed class DbmsColumnDesc
	{
		private string _tableName;
		private string _columnName;

		/// <summary>
		/// Constructor
		/// </summary>		
		public DbmsColumnDesc()
		{
			// Empty strings rather than null, so ToString never returns null.
			_tableName		= "";
			_columnName		= "";
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tableName">table name</param>
		/// <param name="columnName">column name</param>
		public DbmsColumnDesc(string tableName,  string columnName)
		{
			_tableName = tableName;
			_columnName = columnName;
		}
		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="column">column to copy</param>
		public DbmsColumnDesc(DbmsColumnDesc column)
		{
			// Takes both names from the public properties of the source column.
			this._tableName = column.TableName;
			this._columnName = column.ColumnName;
		}
		/// <summary>
		/// Used by internal code
		/// </summary>
		internal DbmsColumnDesc(mDBMSColumnDesc column)
		{
			this._tableName		= column.TableName();
			this._columnName	= column.ColumnName();
		}

		/// <summary> Returns the name of the column.</summary>
		public override string ToString()
		{
			return _columnName;
		}
		/// <summary>
		/// TableName
		/// </summary>
		public string TableName
		{
			get
			{
				return _tableName;
			}
		}
		/// <summary>
		/// ColumnName
		/// </summary>
		public string ColumnName
		{
			get
			{
				return _columnName;
			}
		}
	}
}
