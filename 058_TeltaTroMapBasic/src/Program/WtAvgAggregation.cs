/*
 * Aggregation node registered with the base under the string WtAvg. It keeps a column expression
 * and a weight column expression, and Gen passes the node to the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class WtAvgAggregation : Aggregation
	{
		private Expression _column;
		public Expression Column
		{
			get
			{
				return _column;
			}
		}

		private Expression _weightColumn;
		public Expression WeightColumn
		{
			get
			{
				return _weightColumn;
			}
		}

		public WtAvgAggregation(Expression column, Expression weightColumn) : base("WtAvg")
		{
			_column = column;
			_weightColumn = weightColumn;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
