using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// CONTAINS PART operator
	/// </summary>
	public class ContainsPartOp : GeoOp {
		/// <summary>
		/// Two-word name with one space, matching the keyword pair in source.
		/// </summary>
		public override string Name { get { return "CONTAINS PART"; } }
		/// <summary>
		/// Create a CONTAINS PART operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public ContainsPartOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a CONTAINS PART operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public ContainsPartOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// The static type of this selects the ContainsPartOp overload of Target.Gen, so this
		/// override is kept here.
		/// </summary>
		public override void Gen(Target target) { target.Gen(this); }
	}
}
