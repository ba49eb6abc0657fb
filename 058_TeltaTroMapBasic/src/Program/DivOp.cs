/*
 * Division operator node: declares float as the only legal type for both operands, always reports
 * a float result, and hands code generation to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	using Targets;
	using Symbols;

	public class DivOp : BinaryOp
	{
		/// <summary>
		/// One shared array backs both sides, so editing it changes left and right operand types
		/// together.
		/// </summary>
		static DataType [] legalTypes = new DataType [] {FloatType.Ref};
		override protected DataType [] TypesForLHS {get {return legalTypes;}}
		override protected DataType [] TypesForRHS {get {return legalTypes;}}
		public override string Name {get {return "/";}}

		public DivOp (Expression lhs) : base (lhs) { }
		public DivOp (Expression lhs, Expression rhs) : base (lhs, rhs) { }

		public override void Gen (Target target) {target.Gen (this);}

		public override DataType ResultDataType () {return TeltaTro.MapBasic.Symbols.FloatType.Ref;}
	}
}
