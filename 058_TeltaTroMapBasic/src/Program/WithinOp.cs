/*
 * Models the WITHIN operator over one or two operand expressions and passes its code generation to
 * a target.
 */
using TeltaTro;
using TeltaTro.MapBasic.Targets;



namespace TeltaTro.MapBasic.Program
{
	public class WithinOp : GeoOp
	{
		public override string Name
		{
			get
			{
				return "WITHIN";
			}
		}
		public WithinOp(Expression lhs) : base(lhs)
		{}
		public WithinOp(Expression lhs, Expression rhs) : base(lhs, rhs)
		{}
		/// <summary>
		/// Passing this as a WithinOp lets overload resolution choose the most specific Gen that
		/// Target offers.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
