/*
 * Reference node shared by local variables, parameters and type fields, each keeping its by-value
 * flag and emitted through the target's own Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
  using TeltaTro.MapBasic.Symbols;
  using TeltaTro.MapBasic.Targets;

  public class LocalVarRef : VariableRef
  {
    public LocalVarRef(LocalVar var, bool isByVal)
      : base(var, isByVal) { }
    public LocalVarRef(Parameter var, bool isByVal)
      : base(var, isByVal) { }
    public LocalVarRef(TypeField var, bool isByVal)
      : base(var, isByVal) { }

    public override void Gen(Target target) { target.Gen(this); }
  }
}
