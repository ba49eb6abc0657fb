/*
 * Strict greater-than comparison node named ">"; Gen passes itself to the target's matching
 * overload for emission.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class GtrOp : CompareOp
	{
		public override string Name { get { return ">"; } }

		public GtrOp(Expression lhs) : base(lhs) { }
		public GtrOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }

		public override void Gen(Target target) { target.Gen(this); }
	}
}
