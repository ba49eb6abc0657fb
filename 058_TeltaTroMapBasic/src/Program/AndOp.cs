using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// The AND operation on boolean expressions or conditions
	/// </summary>
    public class AndOp : BoolOp
	{
		public override string Name
		{
			get { return "AND"; }
		}

		public AndOp(Expression lhs) : base(lhs) { }
		public AndOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }

        /// <summary>
        /// Each concrete operator needs its own Gen so the target receives the AndOp overload;
        /// BoolOp supplies only the type rules.
        /// </summary>
        public override void Gen(Target target)
        {
			target.Gen(this);
        }
	}
}
