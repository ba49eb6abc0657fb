/*
 * Aggregation node that passes the name "Proportion" to its base constructor, holds the column
 * expression it applies to, and dispatches itself to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ProportionDisaggregation.
	/// </summary>

	public class ProportionDisaggregation : Aggregation
	{
		private Expression _column;
	
		public Expression Column { get {return _column;} }

		public ProportionDisaggregation(Expression column) : base("Proportion")
		{
			_column = column;
		}
	
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	} // end class
}
