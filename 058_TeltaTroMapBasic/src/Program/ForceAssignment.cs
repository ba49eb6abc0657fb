/*
 * Assignment node passing itself as ForceAssignment, so overload resolution picks the target's
 * most specific Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	using Symbols;

	public class ForceAssignment : Assignment
	{
		public ForceAssignment (VariableRef lhs, Expression rhs) : base (lhs, rhs) { }
		
		public override void Gen(Targets.Target target)
		{
			target.Gen (this);
		}
	}
}
