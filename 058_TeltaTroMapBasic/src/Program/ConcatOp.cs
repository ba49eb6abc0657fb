using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Concatenation operator, i.e. &amp;
	/// </summary>
	public class ConcatOp : BinaryOp {
		/// <summary>
		/// Name is the operator symbol as written in source.
		/// </summary>
		public override string Name { get { return "&"; } }
		/// <summary>
		/// Create a concatenation operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public ConcatOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a concatenation operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public ConcatOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// Overload resolution on Target.Gen uses the static type of this, so this override picks
		/// the ConcatOp overload.
		/// </summary>
		public override void Gen(Target target) { target.Gen(this); }
		/// <summary>
		/// Always string, whatever the operand types.
		/// </summary>
		public override DataType ResultDataType() { return StringType.Ref; }
	}
}
