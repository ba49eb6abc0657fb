/*
 * Exponentiation operator node that always reports a float result and, unlike division, offers
 * only the two-operand constructor.
 */
namespace TeltaTro.MapBasic.Program
{
	using Targets;
	using Symbols;

	public class ExpOp : BinaryOp
	{
		public override string Name {get {return "^";}}

		public ExpOp (Expression lhs, Expression rhs) : base (lhs, rhs) { }

		public override void Gen (Target target) {target.Gen (this);}

		public override DataType ResultDataType () { return TeltaTro.MapBasic.Symbols.FloatType.Ref; }
	}
}
