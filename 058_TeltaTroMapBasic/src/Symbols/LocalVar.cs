/*
 * Local variable symbol whose NewReference creates a LocalVarRef that carries the variable's own
 * by-value flag for use in expressions.
 */
namespace TeltaTro.MapBasic.Symbols
{
  using TeltaTro.MapBasic.Program;

  public class LocalVar : Variable
  {
    public LocalVar(string name)
      : base(name) { }

    public LocalVar(string name, bool byVal)
      : base(name, byVal) { }

    public override VariableRef NewReference()
    {
      return new LocalVarRef(this, IsByVal);
    }
  }
}
