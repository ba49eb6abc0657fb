/*
 * Expression node for the INTERSECTS operator, built from one or two operands and emitted by
 * handing itself to the target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
  using TeltaTro.MapBasic.Symbols;

  public class IntersectsOp : GeoOp
  {
    public override string Name { get { return "INTERSECTS"; } }

    public IntersectsOp(Expression lhs)
      : base(lhs) { }

    public IntersectsOp(Expression lhs, Expression rhs)
      : base(lhs, rhs) { }

    public override void Gen(Targets.Target target) { target.Gen(this); }
  }
}
