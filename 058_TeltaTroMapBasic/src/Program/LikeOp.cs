/*
 * Expression node for LIKE with an optional Escape operand: it checks that the operand types can
 * become strings, always yields a logical result, and prints itself back as source text.
 */
namespace TeltaTro.MapBasic.Program
{
  using System.Text;
  using TeltaTro.MapBasic.Symbols;

  public class LikeOp : TernaryOp
  {
    public override string Name { get { return "LIKE"; } }

    public LikeOp(Expression operand1, Expression operand2, Expression operand3)
      : base(operand1, operand2, operand3) { }

    public override void Gen(Targets.Target target) { target.Gen(this); }

    public override void CheckTypes(IParser parser)
    {
      DataType type1 = (this.Operand1) == null ? null : this.Operand1.Type;
      DataType type2 = (this.Operand2) == null ? null : this.Operand2.Type;
      DataType type3 = (this.Operand3) == null ? null : this.Operand3.Type;
      // If any operand is missing or has no type yet, the check is skipped and no error is
      // reported.
      if (type1 != null && type2 != null && type3 != null)
      {
        // A single operand that cannot become a string is enough to report all three types
        // together.
        if (!type1.CanBecome(StringType.Ref) || !type2.CanBecome(StringType.Ref) || !type3.CanBecome(StringType.Ref))
          TypeError(parser, type1, type2, type3);
      }
    }

    public override DataType ResultDataType()
    {
      return LogicalType.Ref;
    }

    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      s.Append(this.Operand1);
      s.Append(" Like ");
      s.Append(this.Operand2);
      // Without a third operand the Escape clause is left out, so the text reads like "name Like
      // pattern".
      if ((this.Operand3) != null)
      {
        s.Append(" Escape ");
        s.Append(this.Operand3);
      }
      return s.ToString();
    }
  }
}
