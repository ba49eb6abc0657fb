/*
 * Equality comparison operator node named "="; Gen double-dispatches so the target picks code for
 * this operator.
 */
namespace TeltaTro.MapBasic.Program
{
	using Targets;

	public class EquOp : CompareOp
	{
		public override string Name {get {return "=";}}

		public EquOp (Expression lhs) : base (lhs) { }
		public EquOp (Expression lhs, Expression rhs) : base (lhs, rhs) { }

		public override void Gen (Target target) {target.Gen (this);}
	}
}
