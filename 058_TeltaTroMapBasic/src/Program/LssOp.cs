/*
 * Comparison node for strict less-than, built from one or two operands and emitted through the
 * target's Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
  public class LssOp : CompareOp
  {
    public override string Name { get { return "<"; } }

    public LssOp(Expression lhs)
      : base(lhs) { }

    public LssOp(Expression lhs, Expression rhs)
      : base(lhs, rhs) { }

    public override void Gen(Targets.Target target) { target.Gen(this); }
  }
}
