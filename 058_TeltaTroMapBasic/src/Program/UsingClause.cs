/*
 * Clause node holding a column expression, a label expression and an OnOffClause, all fixed at
 * construction. Its Gen is not an override, since the class derives only from object.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class UsingClause
	{
		private Expression _column;
		public Expression Column
		{
			get
			{
				return _column;
			}
		}

		private Expression _label;
		public Expression Label
		{
			get
			{
				return _label;
			}
		}

		private OnOffClause _fromMapCatalog;
		public OnOffClause FromMapCatalog
		{
			get
			{
				return _fromMapCatalog;
			}
		}

		public UsingClause(Expression column, Expression label, OnOffClause fromMapCatalog) 
		{
			_column = column;
			_label = label;
			_fromMapCatalog = fromMapCatalog;
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
