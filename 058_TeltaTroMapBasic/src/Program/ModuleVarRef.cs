using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// A subclass of a VariableRef that references a module-level variable.
/// </summary>
public class ModuleVarRef : VariableRef
{
	#region ModuleVarRef -- Constructors

	public ModuleVarRef(ModuleVar var, bool isByVal) : base(var, isByVal)
	{
	}

	#endregion
	#region ModuleVarRef -- Code Generation

	/// <summary>
	/// Overridden so the target's ModuleVarRef overload is chosen instead of the VariableRef one.
	/// </summary>
	public override void					Gen(Target target)
	{
		target.Gen(this);
	}

	#endregion
}
}
