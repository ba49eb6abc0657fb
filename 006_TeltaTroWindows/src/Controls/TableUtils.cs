using System.Collections;
using TeltaTro.Data;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Column lookups over a table, for the theme dialogs and controls.
	/// </summary>
	internal static class TableUtils
	{
		/// <summary>The first geometry column of the table, or null.</summary>
		public static GeometryColumn FindFirstGeometryColumn(Table table)
		{
			foreach (Column column in table.TableInfo.Columns)
				if (column is GeometryColumn)
					return (GeometryColumn)column;
			return null;
		}

		/// <summary>The aliases of the table's columns that the filter accepts, in table order.</summary>
		public static ArrayList GetTableColumns(Table table, ColumnTypeFilter filter)
		{
			ArrayList columns = new ArrayList();
			foreach (Column column in table.TableInfo.Columns)
				if (Accepts(filter, column.DataType))
					columns.Add(column.Alias);
			return columns;
		}

		/// <summary>
		/// Whether a column of this type can be themed under the filter: numbers always, dates
		/// unless only numbers are wanted, text and logical values for alphanumeric themes.
		/// </summary>
		public static bool Accepts(ColumnTypeFilter filter, MIDbType type)
		{
			switch (type)
			{
				case MIDbType.SmallInt:
				case MIDbType.Int:
				case MIDbType.Int64:
				case MIDbType.Float:
				case MIDbType.Double:
				case MIDbType.DecimalFloat:
				case MIDbType.dBaseDecimal:
				case MIDbType.Byte:
					return true;
				case MIDbType.Date:
				case MIDbType.Time:
				case MIDbType.DateTime:
					return filter != ColumnTypeFilter.Numeric;
				case MIDbType.String:
				case MIDbType.Boolean:
					return filter == ColumnTypeFilter.Alphanumeric;
				default:
					return false;
			}
		}
	}
}
