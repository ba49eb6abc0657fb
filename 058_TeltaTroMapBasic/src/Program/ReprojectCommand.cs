/*
 * Statement node with a settable table expression and an ordered list of column entries, read by a
 * Target through Gen.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ReprojectCommand.
	/// </summary>
	public class ReprojectCommand : Statement
	{
		private Expression _table;
		private ArrayList _columnExpressions = new ArrayList();

		public Expression Table
		{
			get { return _table; }
			set { _table = value; }
		}

		public ArrayList ColumnExpressions
		{
			get { return _columnExpressions; }
		}

		public ReprojectCommand()
		{
		}

		/// <summary>
		/// Each call wraps a column and its alias into one ColumnExpression, so the list holds
		/// pairs rather than bare expressions.
		/// </summary>
		public void AddColumnExpression(Expression column, Expression alias)
		{
			_columnExpressions.Add(new ColumnExpression(column, alias));
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
