using System;
using TeltaTro.Engine;
using Features = TeltaTro.Geometry;
using AttributeProvider = TeltaTro.Data.IFeatureCollection;

namespace TeltaTro.Data
{
	/// <summary>
	/// A factory class for the creation of temporary tables.
	/// </summary>
	public sealed class TableInfoFactory
	{
		/// <summary>
		/// The private constructor leaves only the static creation methods.
		/// </summary>
		private TableInfoFactory() {}

		#region Creation methods


		/// <summary>
		/// Create a <see cref="TableInfo"/> object and a <see cref="TableType.MemTable"/> table in 
		/// memory with associated columns given a table alias and a <see cref="Features.CoordSys"/>.
		/// If coordSys is null, the system uses LongLat, WGS 84.
		/// </summary>
		public static TableInfo CreateTemp(String tableAlias)
		{
			return CreateTemp(tableAlias, TableType.MemTable, null);
		}

		/// <summary>
		/// Create a <see cref="TableInfo"/> object and a <see cref="TableType.MemTable"/> table in 
		/// memory with associated columns given a table alias and a <see cref="Features.CoordSys"/>.
		/// If coordSys is null, the system uses LongLat, WGS 84.
		/// </summary>
		public static TableInfo CreateTemp(String tableAlias, Features.CoordSys coordSys)
		{
			return CreateTemp(tableAlias, TableType.MemTable, coordSys);
		}

		/// <summary>
		/// Create a <see cref="TableInfo"/> object and a table in 
		/// memory with associated columns given a table alias and a <see cref="Features.CoordSys"/>.
		/// If coordSys is null, the system uses LongLat, WGS 84.
		/// </summary>
		/// <example>
		/// This example creates a temporary memory table with alias "tmp".
		/// <code>
		/// TableInfo ti = TableInfoFactory.CreateTemp("tmp", TableType.MemTable, null);
		/// Table tbl = (MemTable)Session.Current.Catalog.CreateTable(ti);
		/// </code>
		/// </example>
		public static TableInfo CreateTemp(String tableAlias, TableType type, Features.CoordSys coordSys)
		{
			// Geometry is added first and style second, so these are always the first two columns
			// of the result.
			TableInfo	ti = null;
			ti = TableInfo.Create(type, tableAlias);
			ti.Temporary = true;
			Column c;
			if(coordSys != null)
				c =	new GeometryColumn(coordSys);
			else
				c = new GeometryColumn(Session.Current.CoordSysFactory.CreateLongLat(Features.DatumID.WGS84));
			// Overrides GeometryColumn's default alias. Lookups by "obj" or "MI_GEOMETRY" still
			// find this column through its type.
			c.Alias = "MI_Geometry";
			ti.Columns.Add(c);
			c = new Column();
			c.Alias = "MI_Style";
			c.DataType = MIDbType.Style;
			ti.Columns.Add(c);
			// The extra String column of width 10 is appended third, and only for types other than
			// MemTable.
			if(type != TableType.MemTable)
			{	//	These are columns we won't end up including in the memtable
				//	Need column for INFO_TABLE_AsStructInCols
				c = new Column();
				c.Alias = "col_1";
				c.DataType = MIDbType.String;
				c.Width = 10;
				ti.Columns.Add(c);
			}
			return ti;
		}

		/// <summary>
		/// Create a <see cref="TableInfo"/> object and a <see cref="TableType.MemTable"/> table in 
		/// memory with associated columns given a <see cref="AttributeProvider"/>.
		/// Column types are copied from the columns of the attribute provider.
		/// </summary>
		/// <example>This example creates a temporary memory table adding it to the <see cref="Catalog"/>. The example uses
		/// a open <see cref="Table"/> to create the memory table.
		///<code>
		///TableInfo tableInfo = TableInfoFactory.CreateFromFeatureCollection(TableType.MemTable, myOpenTable);
		///MemTable myTempTable = myOpenTable.CloneStructure(tableInfo);
		///
		///or you could use Catalog.CreateTable()
		///Session.Current.Catalog.CreateTable(tableInfo)
		///</code>
		///</example>
		public static TableInfo CreateFromFeatureCollection(TableType type, AttributeProvider features)
		{
			return CreateFromFeatureCollection(null, type, features);
		}
		/// <summary>
		/// Create a <see cref="TableInfo"/> object and a <see cref="TableType.MemTable"/> table in 
		/// memory with associated columns given a <see cref="AttributeProvider"/>.
		/// Column types are copied from the columns of the attribute provider.
		/// </summary>
		public static TableInfo CreateFromFeatureCollection(string tableAlias, TableType type, AttributeProvider features)
		{
			TableInfo ti = null;
			string alias = tableAlias;
			// If the table alias is not specified, generate a unique name
			if(alias == null)
			{
				alias = features.Alias;
				// Candidates are tried in the order alias, alias_1, alias_2, up to alias_9999 at
				// most. The loop stops at the first name the Catalog does not return.
				for(int i = 1; Session.Current.Catalog.GetTable(alias) != null && i < 10000; alias = features.Alias + "_" + i.ToString().Trim(), i++)
					;
			}
			ti = TableInfo.Create(type, alias);
			foreach(Column c in features.Columns)
			{	// Need to clone - otherwise ti.Columns.Add causes an error - we don't want a tableInfo object back-pointer
				// The source column already has a TableInfo, which Add would reject. The clone
				// starts without one.
				Column col = c.Clone();
				// ColumnExpression and ColumnType can only be reset while the clone is unattached,
				// so this must happen before Add. The result is a plain, writable physical column.
				col.ColumnExpression = null;
				col.TempColumnInfo = null;
				col.ColumnType = ColumnType.Physical;
				col.ReadOnly = false;
				ti.Columns.Add(col);
			}
		
			return ti;
		}
		#endregion
	}
}
