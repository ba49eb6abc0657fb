/*
 * Models the PARTLY WITHIN geographic operator as an expression node with one or two operands, and
 * leaves its code generation to a target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
    public class PartlyWithinOp : GeoOp
    {
        public override string Name { get { return "PARTLY WITHIN"; } }
        public PartlyWithinOp(Expression lhs) :base(lhs){}
        public PartlyWithinOp(Expression lhs, Expression rhs) :base(lhs, rhs) {}
        public override void Gen(Target target)
        {
            // Passes itself to the target, so the target decides what output this operator
            // produces.
            target.Gen(this);
        }
    }
}
