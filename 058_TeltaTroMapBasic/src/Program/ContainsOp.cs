using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// CONTAINS operator
	/// </summary>
	public class ContainsOp : GeoOp {
		/// <summary>
		/// Plain CONTAINS, distinct from the ENTIRE and PART forms.
		/// </summary>
		public override string Name { get { return "CONTAINS"; } }
		/// <summary>
		/// Create a CONTAINS operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public ContainsOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a CONTAINS operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public ContainsOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// Repeated in each subclass so that the ContainsOp overload of Target.Gen is selected.
		/// </summary>
		public override void Gen(Target target) { target.Gen(this); }
	}
}
