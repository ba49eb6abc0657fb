/*
 * Comparison node for less-than-or-equal, taking one or two operands and dispatching to the
 * target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
  public class LseOp : CompareOp
  {
    public override string Name { get { return "<="; } }

    public LseOp(Expression operand1)
      : base(operand1) { }

    public LseOp(Expression operand1, Expression operand2)
      : base(operand1, operand2) { }

    public override void Gen(Targets.Target target) { target.Gen(this); }
  }
}
