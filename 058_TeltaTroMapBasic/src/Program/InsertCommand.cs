using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Insert Statement.
	/// </summary>
	public class InsertCommand: Statement
	{
		/// <summary>
		/// Columns and ColumnValues are separate lists that nothing here keeps the same length; a
		/// select clause can be set in place of values.
		/// </summary>
		private Expression _table;
		private SelectClause _select;
		private ArrayList _columns = new ArrayList();
		private ArrayList _columnValues = new ArrayList();

		/// <summary>
		/// Table expression.
		/// </summary>
		public Expression Table{get{return _table;}}
		/// <summary>
		/// Select clause.
		/// </summary>
		public SelectClause Select{get{return _select;} set{_select = value;}}
		/// <summary>
		/// Array of other columns.
		/// </summary>
		public ArrayList Columns{get{return _columns;}}
		/// <summary>
		/// Array of other column values.
		/// </summary>
		public ArrayList ColumnValues{get{return _columnValues;}}

		public InsertCommand(Expression table)
		{
			// The target table cannot be replaced after construction.
			_table = table;
		}

		/// <summary>
		/// Generate this statement.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}

		/// <summary>
		/// Add a column to the list of columns.
		/// </summary>
		/// <param name="column"></param>
		public void AddColumn(Expression column)
		{
			// Appends to the column list in source order.
			_columns.Add(column);
		}

		/// <summary>
		/// Add to the list of column values.
		/// </summary>
		/// <param name="columnValue"></param>
		public void AddColumnValue(Expression columnValue)
		{
			// Appends to the value list in source order.
			_columnValues.Add(columnValue);
		}
	}
} 
