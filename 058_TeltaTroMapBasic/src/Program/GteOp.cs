/*
 * Greater-or-equal comparison node named ">="; Gen passes itself to the target's matching overload
 * for emission.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class GteOp : CompareOp
	{
		public override string Name { get { return ">="; } }

		public GteOp(Expression lhs) : base(lhs) { }
		public GteOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }

		public override void Gen(Target target) { target.Gen(this); }
	}
}
