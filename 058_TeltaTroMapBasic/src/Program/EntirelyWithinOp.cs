/*
 * Geometric ENTIRELY WITHIN operator node whose Gen dispatches to the target's overload for this
 * exact type.
 */
namespace TeltaTro.MapBasic.Program
{
	using Targets;

	public class EntirelyWithinOp : GeoOp
	{
		public override string Name {get {return "ENTIRELY WITHIN";}}

		public EntirelyWithinOp (Expression lhs) : base (lhs) { }
		public EntirelyWithinOp (Expression lhs, Expression rhs) : base (lhs, rhs) { }

		public override void Gen (Target target) {target.Gen (this);}
	}
}
