/*
 * Integer-division node named by a backslash, taking float operands and yielding integer; Gen
 * hands itself to the target.
 */
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class IntDivOp : BinaryOp
	{
		/// <summary>
		/// Shared by both sides, so the left and right operand lists are identical.
		/// </summary>
		static DataType[] legalTypes = new DataType[] {FloatType.Ref};

		protected override DataType[] TypesForLHS { get { return legalTypes; } }
		protected override DataType[] TypesForRHS { get { return legalTypes; } }
		public override string Name { get { return "\\"; } }

		public IntDivOp(Expression lhs) : base(lhs) { }
		public IntDivOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }

		public override void Gen(Target target) { target.Gen(this); }

		public override DataType ResultDataType()
		{
			return IntegerType.Ref;
		}
	}
}
