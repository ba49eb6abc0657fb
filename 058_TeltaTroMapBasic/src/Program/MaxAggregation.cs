/*
 * Aggregation named "Max" over one column expression, passed to the target's overload for this
 * type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class MaxAggregation:Aggregation
	{
		public MaxAggregation(Expression column):base("Max")
		{
			_column = column;
		}
		private Expression _column;

		public Expression Column
		{
			get {return _column;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
