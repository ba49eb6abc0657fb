using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// CONTAINS ENTIRE operator
	/// </summary>
	public class ContainsEntireOp : GeoOp {
		/// <summary>
		/// The name is two words with a single space, matching the keyword pair in source.
		/// </summary>
		public override string Name { get { return "CONTAINS ENTIRE"; } }
		/// <summary>
		/// Create a CONTAINS ENTIRE operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public ContainsEntireOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a CONTAINS ENTIRE operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public ContainsEntireOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// Target.Gen is chosen at compile time from the static type of this, so this override
		/// cannot be inherited from GeoOp.
		/// </summary>
		public override void Gen(Target target) { target.Gen(this); }
	}
}
