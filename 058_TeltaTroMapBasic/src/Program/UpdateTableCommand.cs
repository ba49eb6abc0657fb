/*
 * Statement node for a table update. The table, Idnum and Rowid expressions can be set after
 * construction, while column/value pairs are appended through AddColumnExpression.
 */
using System.Collections;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// UpdateTable command 
	/// </summary>
	public class UpdateTableCommand :  Statement
	{
		private Expression _table;
		public Expression Table
		{
			get
			{
				return _table;
			}

			set
			{
				_table = value;
			}
		}
		private Expression _idnum; 	
		public Expression Idnum
		{
			get
			{
				return _idnum;
			}
			set
			{
				_idnum = value;
			}
		}
		private Expression _rowid;
		public Expression Rowid
		{
			get
			{
				return _rowid;
			}
			set
			{
				_rowid = value;
			}
		}
		
		private ArrayList _columns = new ArrayList();
		public ArrayList Columns
		{
			get
			{
				return _columns;
			}
		}
		private ArrayList _exprs = new ArrayList();
		public ArrayList Exprs
		{
			get
			{
				return _exprs;
			}
		}
		
		public UpdateTableCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Adding to both lists in one call keeps Columns[i] paired with Exprs[i]. Adding directly
		/// to either list through its getter would shift the pairing.
		/// </summary>
		public void AddColumnExpression(Expression column, Expression expr) 
		{
			_columns.Add(column);
			_exprs.Add(expr);
		}
	}
}
