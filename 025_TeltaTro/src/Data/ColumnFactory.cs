using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// A factory class used to create columns.
	/// </summary>
	public sealed class ColumnFactory
	{
		/// <summary>
		/// The private constructor leaves only the static creation methods.
		/// </summary>
		private ColumnFactory() {}

		#region Not indexed column creation methods
		/// <summary>
		/// Creates a <see cref="MIDbType.String"/> type column for a given column alias and width.
		/// </summary>
		public static Column CreateStringColumn(string columnAlias, int width)
		{
			// Decimals is passed as 0 for strings. Width is stored as given, without validation.
			return new Column(columnAlias, MIDbType.String, width, 0);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Boolean"/> type column for a given column alias.
		/// </summary>
		public static Column CreateBooleanColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Boolean);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Date"/> type column for a given column alias.
		/// </summary>
		public static Column CreateDateColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Date);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.DateTime"/> type column for a given column alias.
		/// </summary>
		public static Column CreateDateTimeColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.DateTime);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Time"/> type column for a given column alias.
		/// </summary>
		public static Column CreateTimeColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Time);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.dBaseDecimal"/> type column for a given column alias, width and decimals.
		/// </summary>
		public static Column CreateDecimalColumn(string columnAlias, int width, int decimals)
		{
			// Width and decimals are stored as given. Column does no range checking on either.
			return new Column(columnAlias, MIDbType.dBaseDecimal, width, decimals);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Double"/> type column for a given column alias.
		/// </summary>
		public static Column CreateDoubleColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Double);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.SmallInt"/> type column for a given column alias.
		/// </summary>
		public static Column CreateSmallIntColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.SmallInt);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Int"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIntColumn(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Int);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Int64"/> type column for a given column alias.
		/// </summary>
		public static Column CreateInt64Column(string columnAlias)
		{
			return new Column(columnAlias, MIDbType.Int64);
		}
		#endregion
		#region Indexed column creation methods
		/// <summary>
		/// Creates a <see cref="MIDbType.String"/> type column for a given column alias and width.
		/// </summary>
		public static Column CreateIndexedStringColumn(string columnAlias, int width)
		{
			// Indexed can be set after construction because the column has no TableInfo yet, so
			// CheckAllowSetOperation passes.
			Column c = new Column(columnAlias, MIDbType.String, width, 0);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Boolean"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedBooleanColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Boolean);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Date"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedDateColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Date);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.DateTime"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedDateTimeColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.DateTime);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Time"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedTimeColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Time);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.dBaseDecimal"/> type column for a given column alias, width and decimals.
		/// </summary>
		public static Column CreateIndexedDecimalColumn(string columnAlias, int width, int decimals)
		{
			Column c = new Column(columnAlias, MIDbType.dBaseDecimal, width, decimals);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Double"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedDoubleColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Double);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.SmallInt"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedSmallIntColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.SmallInt);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Int"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedIntColumn(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Int);
			c.Indexed = true;
			return c;
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Int64"/> type column for a given column alias.
		/// </summary>
		public static Column CreateIndexedInt64Column(string columnAlias)
		{
			Column c = new Column(columnAlias, MIDbType.Int64);
			c.Indexed = true;
			return c;
		}
		#endregion
		#region Spatial column creation methods
		/// <summary>
		/// Creates a <see cref="MIDbType.FeatureGeometry"/> type column for a given column alias and <see cref="CoordSys"/>.
		/// </summary>
		public static GeometryColumn CreateFeatureGeometryColumn(string columnAlias, TeltaTro.Geometry.CoordSys coordSys)
		{
			// Returns a GeometryColumn because the Column.DataType setter rejects FeatureGeometry
			// on any other column class.
			return new GeometryColumn(columnAlias, coordSys);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.FeatureGeometry"/> type column and a default alias for a given <see cref="CoordSys"/>.
		/// The default alias is "Geometry" for native tables or "MI_GEOMETRY" for imported non-native tables. 
		/// A table can have only one column of type FeatureGeometry.
		/// </summary>
		public static GeometryColumn CreateFeatureGeometryColumn(TeltaTro.Geometry.CoordSys coordSys)
		{
			return new GeometryColumn(coordSys);
		}

		/// <summary>
		/// Creates a <see cref="MIDbType.Style"/> type column with a default alias "MI_Style".
		/// A table can have only one column of type Style.
		/// </summary>
		public static Column CreateStyleColumn()
		{
			// A plain Column is enough for Style. A lookup by "MI_STYLE" matches this alias
			// case-insensitively, and also falls back to the first Style column.
			return new Column("MI_Style", MIDbType.Style);
		}
		#endregion
	}

}
