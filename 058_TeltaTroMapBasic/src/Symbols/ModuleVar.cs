using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Module level variable.
	/// Source for ModuleVarRef.
	/// </summary>
	public class ModuleVar: Variable
	{
		public ModuleVar(string name): base(name)
		{
		}

		/// <summary>
		/// The new reference carries this variable's by-value flag.
		/// </summary>
		public override VariableRef NewReference() { return new ModuleVarRef(this, IsByVal); }
	}
}
