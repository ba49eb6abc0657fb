/*
 * Holds the parts of a select query: column entries, source tables, a star flag, where and into
 * expressions, a NoSelect flag, and group-by and order-by lists. Each list grows in call order
 * through its Add method. OrderByExpression pairs one sort column with a descending flag, and Gen
 * hands the whole clause to a Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// One order-by item: a column expression and whether it sorts descending, both fixed at
	/// construction.
	/// </summary>
	public class OrderByExpression
	{
		private Expression _column = null;
		public Expression Column { get { return _column; } }
		
		private bool _desc = false;
		public bool Desc{ get { return _desc; } }

		public OrderByExpression(Expression column, bool desc)
		{
			_column = column;
			_desc = desc;
		}

	}

	/// <summary>
	/// Summary description for SelectClause.
	/// </summary>
	/// 
	public class SelectClause
	{
		private ArrayList _columnExpressions = new ArrayList();
		private ArrayList _fromList = new ArrayList();

		/// <summary>
		/// Star and the column list are kept apart, so setting Star neither clears nor checks
		/// ColumnExpressions.
		/// </summary>
		private bool _star = false;
		private Expression _where = null;
		private Expression _into = null;
		private bool _noSelect = false;
		private ArrayList _groupBy = new ArrayList();
		private ArrayList _orderBy = new ArrayList();
		/// <summary>
		/// The lists have no setters and are created with the object, so they are never null and
		/// are never replaced, only added to.
		/// </summary>
		public ArrayList ColumnExpressions  { get { return _columnExpressions;} }

		public bool Star
		{
			get { return _star; }
			set { _star = value; }
		}

		public ArrayList FromList {get { return _fromList;} }

		public Expression Where
		{
			get { return _where; }
			set { _where = value; }
		}

		public Expression Into
		{
			get { return _into; }
			set { _into = value; }
		}

		public bool NoSelect
		{
			get { return _noSelect;}
			set { _noSelect = value;}
		}

		public ArrayList GroupBy
		{
			get	{ return _groupBy; }
		}

		public ArrayList OrderBy
		{
			get	{ return _orderBy; }
		}

		public SelectClause()
		{
		}

		public void AddColumnExpression(Expression column, Expression alias)
		{
			_columnExpressions.Add(new ColumnExpression(column, alias));
		}

		public void AddFromTable(Expression table)
		{
			_fromList.Add(table);
		}

		public void AddOrderByExpression(Expression column, bool desc)
		{
			_orderBy.Add(new OrderByExpression(column, desc));
		}

		/// <summary>
		/// Group-by entries are stored as bare expressions, unlike order-by entries, which are
		/// wrapped together with their direction.
		/// </summary>
		public void AddGroupByExpression(Expression column)
		{
			_groupBy.Add(column);
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
