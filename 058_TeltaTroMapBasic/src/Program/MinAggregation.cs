/*
 * Aggregation node named "Min" over one column expression; Gen passes it to the target's matching
 * overload.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for MinAggregation.
	/// </summary>
	public class MinAggregation: Aggregation
	{
		private Expression _column;
		public Expression Column { get { return _column; } }

		public MinAggregation(Expression column): base("Min")
		{
			_column = column;
		}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
